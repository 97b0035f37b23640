using System;
using Cysharp.Threading.Tasks;
using Newtonsoft.Json;
using TMPro;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

/// <summary>
/// One row of the halo exchange list: slot 1 shows the target item with the owned fragment count,
/// slot 2 the fragment with the amount received.
/// </summary>
public class ItemPopupDoiHaoQuang : MonoBehaviour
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
    /// <summary>
    /// valueManh is cast to int for display; counts above int.MaxValue would wrap.
    /// </summary>
    public void InitData(int _idManh, long valueManh, int _idVp, int slManhNhanDc)
    {
        this.idManh = _idManh;
        this.idVp = _idVp;
        this.itemSlotUI1.InitShowSmallInfo(idVp, (int)valueManh);
        this.itemSlotUI2.InitShowSmallInfo(_idManh, slManhNhanDc);
        this.txtName.text = ItemManager.GetItemInfo(_idVp).name;
    }
    private async void Onclick_Trade()
    {
        var handleNetwork = ModalNetwork.Create();
        // Types = 0 selects the halo conversion on the shared ConvertSubItemToHalo endpoint;
        // ItemPopupDoiVp sends 1 to the same endpoint.
        var obj = new
        {
            Token = PlayerInfo.MyAccountInfo.Token,
            ItemSub = idManh,
            ItemSubType = idVp,
            Types = 0,
            AccountId = PlayerInfo.AccountId
        };
        MessageSend messageSend = new MessageSend(WEB.itemUrl + "/MG/ConvertSubItemToHalo", true, obj, true);
        MessageClient jsonMsg = await NetworkManager.RequestAPI(messageSend);

        // A null response is treated as the server being under maintenance rather than as a
        // request error.
        if (jsonMsg == null)
        {
            Notification.instance.ShowAlert(EnumNotification.BeginMaintenance);
        }
        else
        {
            if (!jsonMsg.HasError())
            {
                // jsonMsg.value must be a numeric string on success, otherwise long.Parse throws
                // and the refresh below is skipped.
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
