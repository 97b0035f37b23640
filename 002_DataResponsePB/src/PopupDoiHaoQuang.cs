/*
 * A popup that lists the halo exchange offers for one sub-item. ShowTrade loads a JSON text asset
 * named after the sub-item id and destroys the rows from any earlier call. It then instantiates
 * one ItemPopupDoiHaoQuang row per config entry under the scroll content, giving each the player's
 * owned count of that sub-item. Init must run first to hide the popup and wire the close button;
 * Show and Close only toggle the GameObject.
 */
using System.Collections.Generic;
using System;
using TMPro;
using UnityEngine;
using Cysharp.Threading.Tasks;
using Object = UnityEngine.Object;

public class PopupDoiHaoQuang : PopupBase
{
    [SerializeField] private UnityEngine.UI.Button btnClose;
    [SerializeField] private ItemPopupDoiHaoQuang itemPopupDoiHQPrefabs;
    [SerializeField] private List<ItemPopupDoiHaoQuang> itemPopupDoiHQs;
    [SerializeField] private Transform contentScroll;

    /// <summary>
    /// Set by ShowTrade and used for the inventory lookup behind every row.
    /// </summary>
    private int idSubItem;
    private string nameSubItem;

    [SerializeField] private TextMeshProUGUI txtCurentValue;
    [SerializeField] private TextMeshProUGUI txtTitle;
    public override void Close()
    {
        Debug.Log("x ✒️ close popup PopupDoiHaoQuang");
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
        Debug.Log("X ✒️ Show popup_Login !!!!!");
    }

    public async void ShowTrade(int id)
    {
        idSubItem = id;
        var itemName = ItemManager.GetItemInfo(id).name;
        nameSubItem = itemName;
        txtTitle.text = $"Đổi Khối {itemName}";
        // A missing asset gives null, and the existing rows are then left as they are.
        var configDoiHq = LoadPrefab.Instance.Load<TextAsset>($"DoiSubItemHalo_{id}")?.text;
        if (configDoiHq != null)
        {
            var listJsonConfig = Newtonsoft.Json.JsonConvert.DeserializeObject<jsonDoiHaoQuang[]>(configDoiHq);

            // Old rows are destroyed and the list cleared before rebuilding, so reopening for
            // another id does not append to the previous rows.
            for (int i = 0; i < this.itemPopupDoiHQs.Count; i++)
            {
                var item = itemPopupDoiHQs[i];
                Destroy(item.gameObject);
            }
            this.itemPopupDoiHQs.Clear();
            for (int i = 0; i < listJsonConfig.Length; i++)
            {
                var itemData = listJsonConfig[i];
                var itemConFig = Object.Instantiate(itemPopupDoiHQPrefabs);
                itemConFig.transform.parent = contentScroll;
                itemConFig.transform.localScale = Vector3.one;
                // The owned count starts at 1, so a player holding none of the sub-item (inventory
                // returns 0) still sees 1.
                int valueManh = 1;
                // With no inventory loaded, this returns from the whole method, not just from this
                // row.
                if (GameManager.Instance._myInventory == null)
                {
                    return;
                }
                // The same count is read for every row because it depends only on idSubItem. The
                // cast below truncates values beyond int range.
                long player = GameManager.Instance._myInventory.LaySoLuongVatPham(idSubItem);
                if (player > 0)
                {
                    valueManh = (int)player;
                }
                // Each row gets the entry's itemSub, itemType and numberReceive; numberRequire is
                // not passed on.
                itemConFig.InitData(itemData.itemSub, valueManh, itemData.itemType, itemData.numberReceive);
                this.itemPopupDoiHQs.Add(itemConFig);
            }
        }
    }
    private void UpdateSlConLai()
    {
    }
}
