using System;
using Cysharp.Threading.Tasks;
using Newtonsoft.Json;
using I2.Loc;
using TMPro;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

/// <summary>
/// One row of the item exchange list: slot 1 shows the fragment with the owned count, slot 2 the
/// resulting item with quantity 1.
/// </summary>
public class ItemPopupDoiVp : MonoBehaviour
{
    private int idManh;
    private int idVp;
    private string nameVP;
    [SerializeField] private ItemSlotUI itemSlotUI1;
    [SerializeField] private ItemSlotUI itemSlotUI2;
    [SerializeField] private Button btnTrade;

    [SerializeField] private TextMeshProUGUI txtName;

    void Start()
    {
        btnTrade.onClick.AddListener(this.Onclick_Trade);
    }
    public void InitData(int _idManh, long valueManh, int _idVp)
    {
        this.idManh = _idManh;
        this.idVp = _idVp;
        this.itemSlotUI1.InitShowSmallInfo(idManh, (int)valueManh);
        this.itemSlotUI2.InitShowSmallInfo(_idVp, 1);
        this.txtName.text = ItemManager.GetItemInfo(_idVp).name;
    }
    private void Onclick_Trade()
    {
        CanvasNotice.Instance.OpenLoad();
        // Value3 = 1 selects the item conversion on the same code used for halos.
        var obj = new DataResponsePB.PBIntIntIntInt
        {
            Value1 = idManh,
            Value2 = idVp,
            Value3 = 1,
        };
        Action<object> once = null;
        once = (object resp) =>
        {
            MessageCenter.Instance.RemoveHandler(CMDClient.CONVERT_SUB_ITEM, once);
            CanvasNotice.Instance.CloseLoad();
            // The reply: Key 0 for success (else an error code), Value the server's text.
            DataResponsePB.PBIntString jsonMsg = resp as DataResponsePB.PBIntString;

            // Null means no readable response, shown as maintenance.
            if (jsonMsg == null)
            {
                CanvasNotice.Instance.ShowTextThongBao(LocalizationManager.GetTranslation("BeginMaintenance"));
            }
            else
            {
                if (jsonMsg.Key == 0)
                {
                    // On success the new Xu balance arrives with the inventory's money update; the
                    // exchange popup is refreshed.
                    CanvasNotice.Instance.ShowTextThongBao("" + jsonMsg.Value);
                    GetComponentInParent<PopupDoiVp>()?.UpdateData();
                }
                else
                {
                    CanvasNotice.Instance.ShowTextThongBao(jsonMsg.Value);
                }
            }
        };
        MessageCenter.Instance.AddHandler(CMDClient.CONVERT_SUB_ITEM, once);
        NetworkManager.Instance.SendOut(obj, NetworkManager.GameServerTarget, CMDClient.CONVERT_SUB_ITEM);
    }
}
