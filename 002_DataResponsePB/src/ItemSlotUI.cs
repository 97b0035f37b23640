using System;
using Spine.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ItemSlotUI : MonoBehaviour
{
    public long IdItem;
    public long idInfoItem;
    [SerializeField] public Image BgItem;
    [SerializeField] public Image IconItem;
    [SerializeField] private Image BigIconItem;
    [SerializeField] public TMP_Text Number;
    [SerializeField] private SkeletonGraphic bgSpine;
    [SerializeField] private Button thisBtn;
    [SerializeField] private ItemState itemState;
    [SerializeField] private GameObject _bgItemNew;
    [SerializeField] private GameObject _collected;

    public long valueCount;
    /// <summary>
    /// Set by SonThuyThongTin on the slots that show its win reward (nothing reads it yet).
    /// </summary>
    public bool isinwin;
    public Struct_InfoItemSlot _struct_InfoItemSlot;

    public enum IsClickSell
    {
        Show
    }
    [SerializeField] public Button btnDiscard;
    /// <summary>
    /// 1 when the bag shows the book/event filters, 0 otherwise (set by UiHanhTrang).
    /// </summary>
    public int onBag;
    public IsClickSell isClickSell;
    private bool isSelect;
    private bool isMultiDropMode;

    /// <summary>
    /// The equipment held by the slot; null for material slots and empty slots.
    /// </summary>
    public EquipData Data => _struct_InfoItemSlot.EquipData;

    /// <summary>
    /// Set by the tab that owns the slot: run when the slot is tapped / when its item is taken out.
    /// </summary>
    public Action<ItemSlotUI> OnClickSlot;
    public Action<ItemSlotUI> OnClearItem;
    /// <summary>
    /// Set by TabNangCapNgocKham on its gem slots.
    /// </summary>
    public bool nangCap;

    /// <summary>
    /// The level of the equipment in the slot; 0 for a material slot.
    /// </summary>
    public int level => _struct_InfoItemSlot.EquipData?.level ?? 0;

    /// <summary>
    /// -1 means no override level; the item's own level is shown.
    /// </summary>
    private int fakeCuongHoa = -1;
    /// <summary>
    /// Empty means no override description; the item's own text is shown.
    /// </summary>
    private string fakeDesScipt = "";

    public bool IsEquip => itemState == ItemState.TRANG_BI;
    public bool IsNgocKham => itemState == ItemState.NGOC_KHAM_DA_SU_DUNG;
    /// <summary>
    /// Both ItemDacBiet and PhalTrang count as this category.
    /// </summary>
    public bool IsThanSyvaza => itemState == ItemState.ItemDacBiet || itemState == ItemState.PhalTrang;

    public void SetState(ItemState _itemState)
    {
    }

    /// <summary>
    /// Multi-drop selection of the bag: whether the slot is picked and whether the bag is in
    /// multi-drop mode.
    /// </summary>
    public void SetState(bool isSelect, bool isMultiDropMode)
    {
        this.isSelect = isSelect;
        this.isMultiDropMode = isMultiDropMode;
    }

    /// <summary>
    /// Empties the slot: no item data, only the bag state it belongs to.
    /// </summary>
    public void SetDataNull(ItemState _itemState)
    {
        _struct_InfoItemSlot = default;
        itemState = _itemState;
        IdItem = 0;
        idInfoItem = 0;
        valueCount = 0;
    }
    /// <summary>
    /// Gives the slot the item info id it shows (the boss screens' reward slots).
    /// </summary>
    public void SetId(int id)
    {
        idInfoItem = id;
    }
    public ItemState GetState()
    {
        // Returns None here regardless of the state set by SetState.
        return ItemState.None;
    }

    /// <summary>
    /// Default None leaves the state unclassified, so IsEquip, IsNgocKham and IsThanSyvaza are all
    /// false.
    /// </summary>
    public void Init(Struct_InfoItemSlot struct_InfoItemSlot, ItemState _itemState = ItemState.None)
    {
        _struct_InfoItemSlot = struct_InfoItemSlot;
        itemState = _itemState;
        IdItem = struct_InfoItemSlot.Id;
        idInfoItem = struct_InfoItemSlot.ItemInfo?.id ?? 0;
        valueCount = struct_InfoItemSlot.Value;
    }

    /// <summary>
    /// Bật/tắt hiệu ứng vòng quay đặc biệt (Spine)
    /// </summary>
    public void DeactiveVongQuayDacBiet(bool active)
    {
    }


    public void Init(DataResponsePB.EquipPB equipPb, ItemState _itemState = ItemState.None)
    {
    }

    public void InitShowSmallInfo(int id, long value, ItemState _itemState)
    {
    }

    public void InitShowSmallInfo(int id, long value, int Level, string DesCript, ItemState _itemState)
    {
    }

    public void InitShowSmallInfo(int id, long value)
    {
    }

    public void InitShowSmallInfo(int id, long value, int Level, string DesCript)
    {
    }


    public void SetRequireCountText(long current, long require)
    {
        // Slots without a count label skip this silently.
        if (Number == null) return;
    }

    public void SetQuality()
    {
    }


    public void SetQualityEquip(int level)
    {
    }

    public void Dispose()
    {
    }

    public void ActiveBgItemNew(bool set)
    {

    }
    public void onBtnClick()
    {
        OnClickSlot?.Invoke(this);
    }
}
