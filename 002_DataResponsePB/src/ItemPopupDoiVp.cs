using System;
using Cysharp.Threading.Tasks;
using Newtonsoft.Json;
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
    private async void Onclick_Trade()
    {
        var handleNetwork = ModalNetwork.Create();
        // Types = 1 selects the item conversion on the same endpoint used for halos.
        var obj = new
        {
            Token = PlayerInfo.MyAccountInfo.Token,
            ItemSub = idManh,
            ItemSubType = idVp,
            Types = 1,
            AccountId = PlayerInfo.AccountId
        };
        MessageSend messageSend = new MessageSend(WEB.itemUrl + "/MG/ConvertSubItemToHalo", true, obj, true);
        MessageClient jsonMsg = await NetworkManager.RequestAPI(messageSend);

        // Null means no response, shown as maintenance.
        if (jsonMsg == null)
        {
            Notification.instance.ShowAlert(EnumNotification.BeginMaintenance);
        }
        else
        {
            if (!jsonMsg.HasError())
            {
                // Success replaces the local Xu balance with the server value, then refreshes the
                // buy-item popup.
                PlayerInfo.MyAccountInfo.Xu = long.Parse(jsonMsg.value);
                CanvasNotice.Instance.ShowTextThongBao("" + jsonMsg.message);
                PopupInfo_BuyItem.instance.UpdateData();
            }
            else
            {
                CanvasNotice.Instance.ShowTextThongBao(jsonMsg.message);
            }
        }
    }
}
