/*
 * Renders one consignment market listing in the buy tab and handles its buy and detail actions.
 * SetupData stores the server record, builds an item slot, and fills in the name, quality colour,
 * seller, count and price. It also fills the main and secondary stat texts, which come from
 * CoverChiSoChinh and CoverChiSoPhu. Start marks a listing that already has a buyer as sold, wires
 * the slot click, and wires the buy button, which sends the listing id to the game server.
 * KyGuiTabBuy calls SetBuy to show the seller label and re-enable buying.
 */
using UnityEngine;
using UnityEngine.UI;
using Cysharp.Threading.Tasks;
using TMPro;
using System;
using System.Linq;

public class ItemKyGuiBuy : MonoBehaviour
{
    /// <summary>
    /// Listing id taken from the server record. KyGuiTabBuy matches rows by it to reuse them and to
    /// find the row for SetBuy, and the buy button sends it.
    /// </summary>
    public long id;
    [SerializeField] private ItemSlotUI itemSlotUI;
    [SerializeField] private TextMeshProUGUI itemName;
    [SerializeField] private TextMeshProUGUI salerName ;
    [SerializeField] private TextMeshProUGUI quality;
    [SerializeField] private TextMeshProUGUI number;
    [SerializeField] private TextMeshProUGUI buff;
    [SerializeField] private TextMeshProUGUI debuf;
    [SerializeField] private TextMeshProUGUI price;
    [SerializeField] private Button btnBuy;
    [SerializeField] private GameObject btnBuyed;

    /// <summary>
    /// Last record passed to SetupData. Onclick_Buys and SetBuy read its fields, so they throw if
    /// the row was never set up.
    /// </summary>
    DataResponsePB.ItemKiGuiPB itemKiGuiPB;

    // Start is called before the first frame update
    void Start()
    {
        // Sold state is read only here: a buyer id above zero shows the sold marker and hides the
        // buy button. SetupData never touches btnBuyed, so a reused row keeps whatever this set.
        if (itemKiGuiPB != null && itemKiGuiPB.Buyer.Id > 0)
        {
            btnBuyed.SetActive(true);
            btnBuy.gameObject.SetActive(false);
        }

        // Assignment replaces any earlier slot click handler rather than adding to it, so a slot
        // click runs only Onclick_Buys.
        this.itemSlotUI.OnClickSlot = _ => this.Onclick_Buys();
        // Buying the listing goes to the game server with its id.
        btnBuy.onClick.AddListener(() => NetworkManager.Instance.SendOut(new DataResponsePB.PBLong { Value = id }, NetworkManager.GameServerTarget, CMDClient.KY_GUI_BUY));
    }
    //Onclick kho bau
    void Onclick_Buys()
    {
        // For a listing being sold, PopupPhucLoi is loaded in its mode 6 and shown the seller.
        // typeShop 1 shows the raw seller id; any other type shows the prefix followed by the
        // seller name, or nothing after the prefix when Saler is null.
        if (itemKiGuiPB.isSell)
        {
            PopupPhucLoi.Instance.LoadData(6);
            if (itemKiGuiPB.typeShop == 1)
                PopupPhucLoi.Instance.SetLable2((itemKiGuiPB.idSaler.Id).ToString());
            else
                PopupPhucLoi.Instance.SetLable("Người bán: " + itemKiGuiPB.Saler?.Name);
        }
        else
        {
            // For a record with isSell false, the shared item info popup is prepared with the item
            // type and equipment. It is also given this record for its consignment button and the
            // inventory's special consignment items, then shown, and the buy button is enabled.
            var itemInfo = UiManager.Instance.ShowInfoItemPopup;
            itemInfo.Init(UiManager.Instance);
            itemInfo.OnShow(itemKiGuiPB.itemType);
            itemInfo.SetInfo(itemKiGuiPB.Equip);
            itemInfo.SetBtnKyKiGui(itemKiGuiPB);
            itemInfo.listSpecialItemKyGuis = GameManager.Instance._myInventory.specialItemKyGuis;
            itemInfo.Show();
            btnBuy.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Applies the same typeShop rule for the seller label as Onclick_Buys, but does not call
    /// LoadData on the popup first, then shows the buy button again.
    /// </summary>
    public void SetBuy()
    {
        if (itemKiGuiPB.typeShop == 1)
        {
            PopupPhucLoi.Instance.SetLable2((itemKiGuiPB.idSaler.Id).ToString());
        }
        else 
        {
            PopupPhucLoi.Instance.SetLable("Người bán: "+itemKiGuiPB.Saler?.Name);
        }
            
        btnBuy.gameObject.SetActive(true);
    }

    /// <summary>
    /// Fills the row from a server record inside one try. A failure part way, such as a missing
    /// item info, is only logged, and later fields keep their previous text.
    /// </summary>
    public void SetupData(DataResponsePB.ItemKiGuiPB data)
    {
        try
        {
            itemKiGuiPB = data;
            id = data.Id;
            // Records without Equip get a fresh EquipPB whose only set field is infoId, taken from
            // itemType, so the name, quality and stat lookups below still run; the slot itself
            // still receives the possibly null Equip.
            var _PlayerValueable = data.Equip ?? new DataResponsePB.EquipPB { infoId = data.itemType };
            var itemSlot = new Struct_InfoItemSlot();
            itemSlot.InfoSlot = (data.Equip);
            itemSlot.itemState = ItemState.SALE_KY_GUI;
            itemSlot.price = data.Price;
            this.itemSlotUI.Init(itemSlot);
            this.itemSlotUI.gameObject.SetActive(true);
            itemName.text = ItemHelper.GetQualityText((int)_PlayerValueable.Quality) + " " + ItemManager.GetItemInfo(_PlayerValueable.infoId).name;
            // The name colour comes from the QualityList entry whose quality equals the item's
            // Quality cast to int.
            var phamchat = ItemHelper.QualityList().Find(x => x.quality == (int)_PlayerValueable.Quality);
            itemName.color = ItemHelper.GetColorQuality(phamchat.colorCode);
            //don vi
            if (_PlayerValueable.Type == (long)TypeEquip.VU_KHI)
            {
                quality.text = "Trang bị";
            }
            else if (_PlayerValueable.Type == (long)TypeEquip.MANH_CHIEN)
            {
                quality.text = "Mảnh";
            }
            else
            {
                quality.text = ItemHelper.GetQualityText((int)_PlayerValueable.Quality);
            }
            Debug.Log("_PlayerValueable.postId:" + _PlayerValueable.Type);
            // For a sale listing this shows the seller name, or the shop label when Saler is null
            // or its name is empty; for any other record it shows a fixed text.
            salerName.text = data.isSell ? (data.Saler == null || string.IsNullOrEmpty(data.Saler.Name) ? "Kỳ giới shop": data.Saler.Name ): "Không có người tìm mua";
            number.text = "x" + data.Number;
            price.text = data.Price.ToString();
            //item nap
            if (data.Equip == null)
            {
                // Records without equipment get only the main stat block and an empty secondary
                // block; equipment gets both blocks.
                string coverbuff = CoverChiSoChinh(_PlayerValueable);
                Debug.Log("chiso chinh" + coverbuff);
                buff.text = "Chỉ số chính\n" + coverbuff;
                debuf.text = "";
            }
            else//item equip
            {
                string chisochinh = CoverChiSoChinh(_PlayerValueable);
                buff.text = "Chỉ số chính\n" + chisochinh;
                string chisophu = CoverChiSoPhu(_PlayerValueable);

                debuf.text = "Chỉ số phụ\n" + chisophu;
            }
            
            // Buy button visibility follows isSell each time the row is set up; Onclick_Buys and
            // SetBuy can turn it back on.
            if (itemKiGuiPB.isSell)
            {
                Debug.Log("itemKiGuiPB.playerValueableId:" + _PlayerValueable.Id);
                btnBuy.gameObject.SetActive(true);
            }
            else
            {
                btnBuy.gameObject.SetActive(false);
            }
        }
        catch (Exception e)
        {
            // The exception is logged and swallowed, so KyGuiTabBuy.UpdateData goes on to the next
            // record.
            Debug.LogError(e.Message + e.StackTrace);
        }
        
    }

    /// <summary>
    /// Builds the secondary stat text: all MinorStats first, then ExtraMinorStat. Each entry is
    /// wrapped in the same colour tag, with a newline between entries and none after the last. With
    /// 2 minor stats and 1 extra stat, total is 3, and i = 2 reads ExtraMinorStat[0] with no
    /// trailing newline.
    /// </summary>
    public string CoverChiSoPhu(DataResponsePB.EquipPB equipData) //chi so phu
    {
        Debug.Log("Process CoverChiSoPhu.");
        string csp = "";
        // Counted before the try, so a null stat list throws to the caller instead of being
        // swallowed below. An error inside the loop keeps the text built so far.
        int total = equipData.MinorStats.Count + equipData.ExtraMinorStat.Count;
        try
        {
            for (var i = 0; i < total; i++)
            {
                if (equipData.MinorStats.Count <= i)
                {
                    if (i + 1 == total) csp = csp + "<color=#d2d0c2>" + equipData.ExtraMinorStat[i - equipData.MinorStats.Count].Text + "</color>";
                    else
                        csp = csp + "<color=#d2d0c2>" + equipData.ExtraMinorStat[i - equipData.MinorStats.Count].Text + "</color>\n";
                }
                else
                {
                    if (i + 1 == total) csp = csp + "<color=#d2d0c2>" + equipData.MinorStats[i].Text + "</color>";
                    else
                        csp = csp + "<color=#d2d0c2>" + equipData.MinorStats[i].Text + "</color>\n";
                }
            }
        }
        catch (Exception)
        {
        }
        Debug.Log("=CoverChiSoPhu=" + csp + "=" + csp.Length);
        // No stats at all, or a failure on the very first one, gives the fallback text instead of
        // an empty string.
        if (csp.Length <= 0) csp = "Không có";
        return csp;
    }

    /// <summary>
    /// Same layout as CoverChiSoPhu, over MajorStats followed by ExtraMajorStat. SetupData uses it
    /// for both equipment and non-equipment records.
    /// </summary>
    public string CoverChiSoChinh(DataResponsePB.EquipPB equipData)
    {
        string csp = "";
        int total = equipData.MajorStats.Count + equipData.ExtraMajorStat.Count;
        try
        {
            for (var i = 0; i < total; i++)
            {
                if (equipData.MajorStats.Count <= i)
                {
                    if (i + 1 == total) csp = csp + "<color=#d2d0c2>" + equipData.ExtraMajorStat[i - equipData.MajorStats.Count].Text + "</color>";
                    else
                        csp = csp + "<color=#d2d0c2>" + equipData.ExtraMajorStat[i - equipData.MajorStats.Count].Text + "</color>\n";
                }
                else
                {
                    if (i + 1 == total) csp = csp + "<color=#d2d0c2>" + equipData.MajorStats[i].Text + "</color>";
                    else
                        csp = csp + "<color=#d2d0c2>" + equipData.MajorStats[i].Text + "</color>\n";
                }
            }
        }
        catch (Exception)
        {
        }

        Debug.Log("=CoverChiSoChinh=" + csp + "=" + csp.Length);
        if (csp.Length <= 0) csp = "Không có";
        return csp;
    }

    /// <summary>
    /// Editor menu helper that binds the serialized fields by fixed child paths. A renamed or moved
    /// child makes Find return null, and the following GetComponent throws.
    /// </summary>
    [ContextMenu("AssignReferences")]
    private void AssignReferences()
    {
        itemSlotUI = transform.Find("ItemSlotBase").GetComponent<ItemSlotUI>();        
        var name = transform.Find("Panel/ItemName");
        itemName = name.GetComponent<TextMeshProUGUI>();
        salerName = name.Find("Saler").GetComponent<TextMeshProUGUI>();
        quality = name.Find("quality").GetComponent<TextMeshProUGUI>();
        number = name.Find("quality/Number").GetComponent<TextMeshProUGUI>();

        var ditri = transform.Find("Panel/Detail/Scroll View/Viewport/Content");
        buff = ditri.Find("BuffInfo").GetComponent<TextMeshProUGUI>();
        debuf = ditri.Find("DeBuffInfo").GetComponent<TextMeshProUGUI>();

        price = transform.Find("Panel/Price").GetComponent<TextMeshProUGUI>();
        btnBuy = transform.Find("Panel/BtnBuy").GetComponent<Button>();
        btnBuyed = transform.Find("Panel/Sold").gameObject;
    }
}
