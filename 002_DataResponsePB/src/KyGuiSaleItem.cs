/*
 * One row of the player's own consignment listings. SetupData shows the name, count and price,
 * restarts the row's countdown and sets the status markers. The buttons ask for confirmation
 * before renewing or withdrawing the listing. Both actions send the listing id to the game server
 * only when the same diamond-or-item-type check passes; otherwise a not-enough-diamonds notice
 * appears. UpdateTime separately recomputes the remaining time text from timeRemain and decides
 * whether the renew button shows.
 */
using Cysharp.Threading.Tasks;
using DataResponsePB;
using ProtoBuf;
using System;
using Task = System.Threading.Tasks.Task;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class KyGuiSaleItem : MonoBehaviour
{
    public long id;
    [SerializeField] private ItemSlotUI itemSlotUI;
    [SerializeField] private TextMeshProUGUI itemName;
    [SerializeField] private TextMeshProUGUI number;
    [SerializeField] private TextMeshProUGUI price;
    [SerializeField] private TextMeshProUGUI time;
    [SerializeField] private Button btnSale;
    [SerializeField] private Button btnUnSale;
    
    DataResponsePB.ItemKiGuiPB itemKiGuiPB;
    private float timeCount;
    // Start is called before the first frame update
    void Start()
    {
        this.btnSale.onClick.AddListener(() => Onclick_ContinueSale());
        this.btnUnSale.onClick.AddListener(() => Onclick_UnSale());
        // Added with +=, so earlier slot handlers stay. A slot click opens the info popup and the
        // withdraw confirmation together.
        itemSlotUI.OnClickSlot += _ =>
        {
            var item = this.itemSlotUI._struct_InfoItemSlot;
            UiManager.Instance.ShowPopupShowInfoItem(item.IdInfo, item.Value, ItemState.SALE_KY_GUI);
            this.Onclick_UnSale();
        };
    }
    /// <summary>
    /// Treats timeRemain as an end time in Unix milliseconds and changes the text only when 24
    /// hours or less remain.
    /// </summary>
    public void UpdateTime()
    {

        var isbreak = true;
        var datetimeEnd = this.itemKiGuiPB.timeRemain;
        // The end time and the current time are taken from the same epoch, so the remaining span
        // is their difference.
        DateTime _Enddate = new DateTime(1970, 1, 1).AddMilliseconds(datetimeEnd);
        DateTime _DateStart = new DateTime(1970, 1, 1).AddMilliseconds(Utilities.getTimeNow(0));
        TimeSpan _span = _Enddate - _DateStart;
        // Example: with 50000 s left, the text is set to "12" and the countdown branch is skipped.
        // At exactly 86400 s, "12" is set and then "24". At 3600 s, the formatted time is shown.
        if (_span.TotalSeconds <= 86400)
        {
            if (_span.TotalSeconds >= 43200)
            {
                isbreak = false;
                time.text = "12";
            }
            if (_span.TotalSeconds >= 86400)
            {
                time.text = "24";
            }
            if (_span.TotalSeconds >= 172800)
            {
                time.text = "48";
               
            }
            // Under 12 hours the exact time is shown. The renew button and the CheckBox beside the
            // time both follow StatusUpdate and are shown only for UPDATE.
            if (isbreak == true)
            {
                time.text =Utilities.ConvertIntToTimeStringTimeOnl((int)_span.TotalSeconds);
                var obj = this.time.transform.parent.Find("CheckBox");
                Debug.Log("StatusUpdate:" + this.itemKiGuiPB.StatusUpdate);
                if (this.itemKiGuiPB.StatusUpdate == Status_Update.UPDATE)
                {
                    btnSale.gameObject.SetActive(true);
                    obj.gameObject.SetActive(true);
                }
                else
                {
                    btnSale.gameObject.SetActive(false);
                    obj.gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Renewal behind a confirm dialog: the same check and request as GiaHan, with a different
    /// prompt.
    /// </summary>
    void Onclick_ContinueSale()
    {
        CanvasNotice.Instance.ShowNoticeYesNo(
                    "Bạn có muốn gia hạn giỏ hàng này?", () => 
                    {
                        var playerpb = GameManager.Instance._myInventory;
                        // Because && binds tighter than ||, the request goes out when any one of
                        // these holds. The item is CUONG_HOA or one of the five nang_pham_chat
                        // types. Or VIP is 0 and diamonds plus KimCuongDo reach diamondLessVip10.
                        // Or VIP is anything else and that sum reaches diamondLessVip11. Or
                        // diamonds alone reach Price/200, for example 5 for a price of 1000.
                        if (this.itemKiGuiPB.itemType == (int)ItemType.CUONG_HOA||
                        this.itemKiGuiPB.itemType == (int)ItemType.nang_pham_chat_tim||
                        this.itemKiGuiPB.itemType == (int)ItemType.nang_pham_chat_cam||
                        this.itemKiGuiPB.itemType == (int)ItemType.nang_pham_chat_xanh_lam||
                        this.itemKiGuiPB.itemType == (int)ItemType.nang_pham_chat_vang||
                        this.itemKiGuiPB.itemType == (int)ItemType.nang_pham_chat_xanh_luc||
                        GameManager.Instance.VipMain.Vip == 0 && (playerpb.MoneyDiamond + playerpb.KimCuongDo >= GameConfigs.Instance.diamondLessVip10)||
                        GameManager.Instance.VipMain.Vip != 0 && (playerpb.MoneyDiamond + playerpb.KimCuongDo >= GameConfigs.Instance.diamondLessVip11)||
                                (GameManager.Instance._myInventory.MoneyDiamond >= this.itemKiGuiPB.Price/200)
                        )
                        {
                            NetworkManager.Instance.SendOut(new PBLong { Value = this.itemKiGuiPB.Id }, NetworkManager.GameServerTarget, CMDClient.KY_GUI_GIA_HAN_REQUEST);
                        }
                        else
                        {
                            CanvasNotice.Instance.ShowTextNotice("Bạn không đủ kim cương");
                        }
                    });
            
    }
    //Onclick lay lai do ki gui
    void Onclick_UnSale()
    {
       
        // Withdrawal uses the same confirm flow and the same check as renewal.
        CanvasNotice.Instance.ShowNoticeYesNo(
                    "Bạn có muốn lấy lại giỏ hàng này?", () => 
                    {
                        var playerpb = GameManager.Instance._myInventory;
                       
                        if (this.itemKiGuiPB.itemType == (int)ItemType.CUONG_HOA||
                        this.itemKiGuiPB.itemType == (int)ItemType.nang_pham_chat_tim||
                        this.itemKiGuiPB.itemType == (int)ItemType.nang_pham_chat_cam||
                        this.itemKiGuiPB.itemType == (int)ItemType.nang_pham_chat_xanh_lam||
                        this.itemKiGuiPB.itemType == (int)ItemType.nang_pham_chat_vang||
                        this.itemKiGuiPB.itemType == (int)ItemType.nang_pham_chat_xanh_luc||
                        GameManager.Instance.VipMain.Vip == 0 && (playerpb.MoneyDiamond + playerpb.KimCuongDo >= GameConfigs.Instance.diamondLessVip10)||
                        GameManager.Instance.VipMain.Vip != 0 && (playerpb.MoneyDiamond + playerpb.KimCuongDo >= GameConfigs.Instance.diamondLessVip11)||
                                (GameManager.Instance._myInventory.MoneyDiamond >= this.itemKiGuiPB.Price/200)
                        )
                        {
                            // Withdrawal goes to the game server with the listing id.
                            NetworkManager.Instance.SendOut(new PBLong { Value = this.itemKiGuiPB.Id }, NetworkManager.GameServerTarget, CMDClient.KY_GUI_LAY_LAI_RESPONSE);
                        }
                        else
                        {
                            CanvasNotice.Instance.ShowTextNotice("Bạn không đủ kim cương");
                        }
                    });

    }

    /// <summary>
    /// Shows a server record on this row; it may be called again on a row that is already in use.
    /// </summary>
    public void SetupData(DataResponsePB.ItemKiGuiPB data)
    {
        itemKiGuiPB = data;
        id = data.Id;

        itemName.text = data.Name;
        number.text = "x" + data.Number;
        price.text = data.Price.ToString();
        // Any countdown already tied to this text is dropped first, so a reused row does not keep
        // the previous listing's timer. A new countdown starts only when timeRemain is positive.
        CountDown.Instance.Remove(this.time);
        if (this.itemKiGuiPB.timeRemain > 0)
            CountDown.Instance.Add(this.time, this.itemKiGuiPB.timeRemain, CountDown.CountDownType.Hour24);
        Debug.Log("type="+data.typeShop);
        //Type=1 do van phong kigui
        if (data.typeShop != (int)TypeItemKiGuiType.Subtitutive)
        {
            // The withdraw button is switched on here for every shop type except Subtitutive;
            // SetupData never switches it off.
            this.btnUnSale.gameObject.SetActive(true);
        }
        //Nếu trạng thái của vật phẩm là đang bán hoặc là đã bán
        var useAgain = this.transform.Find("UseAgain");
        var sold = this.transform.Find("Sold");
        // UseAgain shows for listings that are being sold or sold, and Sold shows only for sold
        // ones; any other status hides both. Both objects are looked up directly under the row's
        // root.
        if (data.Statuss == (int)StatusKyGui.BEING_SELL || data.Statuss == (int)StatusKyGui.SELLED)
        {
            useAgain.gameObject.SetActive(true);
            sold.gameObject.SetActive(data.Statuss == (int)StatusKyGui.SELLED);
        }
        else
        {
            useAgain.gameObject.SetActive(false);
            sold.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Public renewal entry with its own prompt; the check and the request match the renew button.
    /// </summary>
    public void GiaHan()
    {
        CanvasNotice.Instance.ShowNoticeYesNo(
            "Bạn có muốn gia hạn thời gian kỳ giử?", () =>
            {
                var playerpb = GameManager.Instance._myInventory;
                if (this.itemKiGuiPB.itemType == (int) ItemType.CUONG_HOA ||
                    this.itemKiGuiPB.itemType == (int) ItemType.nang_pham_chat_tim ||
                    this.itemKiGuiPB.itemType == (int) ItemType.nang_pham_chat_cam ||
                    this.itemKiGuiPB.itemType == (int) ItemType.nang_pham_chat_xanh_lam ||
                    this.itemKiGuiPB.itemType == (int) ItemType.nang_pham_chat_vang ||
                    this.itemKiGuiPB.itemType == (int) ItemType.nang_pham_chat_xanh_luc ||
                    GameManager.Instance.VipMain.Vip == 0 &&
                    (playerpb.MoneyDiamond + playerpb.KimCuongDo >= GameConfigs.Instance.diamondLessVip10) ||
                    GameManager.Instance.VipMain.Vip != 0 && (playerpb.MoneyDiamond + playerpb.KimCuongDo >=
                        GameConfigs.Instance.diamondLessVip11) ||
                    (GameManager.Instance._myInventory.MoneyDiamond >= this.itemKiGuiPB.Price / 200)
                )
                {
                    NetworkManager.Instance.SendOut(new PBLong { Value = this.itemKiGuiPB.Id }, NetworkManager.GameServerTarget,
                        CMDClient.KY_GUI_GIA_HAN_REQUEST);
                }
                else
                {
                    CanvasNotice.Instance.ShowTextNotice("Bạn không đủ kim cương");
                }
            });
    }

    /// <summary>
    /// Editor menu helper that binds the slot and text fields by fixed child paths.
    /// </summary>
    [ContextMenu("AssignTexts")]
    private void AssignTexts()
    {
        itemSlotUI = transform.Find("ItemSlotBase").GetComponent<ItemSlotUI>();
        var name = transform.Find("Panel/ItemName");
        itemName = name.Find("ItemSlotName").GetComponent<TextMeshProUGUI>();
        number = name.Find("ItemSlotNumber").GetComponent<TextMeshProUGUI>();

        price = transform.Find("Panel/ItemSlotPrice/MoneyCount").GetComponent<TextMeshProUGUI>();
        time = transform.Find("Panel/Time/Text (TMP)").GetComponent<TextMeshProUGUI>();
    }

    /// <summary>
    /// Editor menu helper that binds both buttons by fixed child paths; a missing child makes
    /// GetComponent throw.
    /// </summary>
    [ContextMenu("AssignButtons")]
    private void AssignButtons()
    {
        btnSale = transform.Find("Panel/Button/UseAgain/0 - Length 213 - Width 116").GetComponent<Button>();
        btnUnSale = transform.Find("Panel/Button/Sold/0 - Length 213 - Width 116").GetComponent<Button>();
    }
}
