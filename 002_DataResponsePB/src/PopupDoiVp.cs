/*
 * A popup that lists item exchanges for one halo sub-item, built the same way as the halo popup.
 * ShowTrade reads the asset named DoiHaoQuangQuaVP_ plus the id and clears the old rows. It then
 * creates one ItemPopupDoiVp row per config entry, passing the owned count. After a successful
 * exchange, a row finds this popup among its parents and calls UpdateData.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using Cysharp.Threading.Tasks;
using Object = UnityEngine.Object;

public class PopupDoiVp : PopupBase
{
    [SerializeField] private UnityEngine.UI.Button btnClose;
    [SerializeField] private ItemPopupDoiVp itemPopupDoiVpPrefabs;
    [SerializeField] private List<ItemPopupDoiVp> itemPopupDoiVps;
    [SerializeField] private Transform contentScroll;

    /// <summary>
    /// Set by ShowTrade; every row shows the owned count of this id.
    /// </summary>
    private int idSubItem;
    private string nameSubItem;

    [SerializeField] private TextMeshProUGUI txtCurentValue;
    public override void Close()
    {
        Debug.Log("x ✒️ close popup_DoiVp");
        this.gameObject.SetActive(false);
    }
    public override void Dispose()
    {

    }
    public override void Init(UiManager _uiManager)
    {
        uiManager = _uiManager;
        this.gameObject.SetActive(false);
        this.btnClose.onClick.AddListener(() =>
        {
            this.Close();
        });
        this.UpdateSlConLai();
    }

    public override void Show()
    {
        this.gameObject.SetActive(true);
        Debug.Log("X ✒️ Show popup_DoiVp !!!!!");
    }

    public async void ShowTrade(int id)
    {
        idSubItem = id;
        var itemName = ItemManager.GetItemInfo(id).name;
        nameSubItem = itemName;
        // A null asset leaves the current rows untouched.
        var configDoiHq = LoadPrefab.Instance.Load<TextAsset>($"DoiHaoQuangQuaVP_{id}")?.text;
        if (configDoiHq != null)
        {
            var listJsonConfig = Newtonsoft.Json.JsonConvert.DeserializeObject<jsonDoiVp[]>(configDoiHq);

            // Destroying and clearing first keeps repeated calls from stacking rows.
            for (int i = 0; i < this.itemPopupDoiVps.Count; i++)
            {
                var item = itemPopupDoiVps[i];
                Destroy(item.gameObject);
            }
            this.itemPopupDoiVps.Clear();
            for (int i = 0; i < listJsonConfig.Length; i++)
            {
                var itemData = listJsonConfig[i];
                var itemConFig = Object.Instantiate(itemPopupDoiVpPrefabs);
                // Assigning parent keeps the world transform, so localScale is then reset to one
                // to stop rows taking on the content's scale.
                itemConFig.transform.parent = contentScroll;
                itemConFig.transform.localScale = Vector3.one;
                // Owned count defaults to 0 if the fragment is absent from the inventory.
                int valueManh = 0;
                // Unlike the halo popup there is no inventory null check here.
                long player = GameManager.Instance._myInventory.LaySoLuongVatPham(idSubItem);
                if (player > 0)
                {
                    // The cast truncates counts beyond int range.
                    valueManh = (int)player;
                }
                // The config's numberRequire and numberReceive are not passed on; the row always
                // shows 1 as the reward count.
                itemConFig.InitData(itemData.itemSub, valueManh, itemData.itemType);
                this.itemPopupDoiVps.Add(itemConFig);
            }
        }
    }
    private void UpdateSlConLai()
    {
    }

    /// <summary>
    /// Refreshes the rows after an exchange (the remaining counts).
    /// </summary>
    public void UpdateData()
    {
        UpdateSlConLai();
    }
}
