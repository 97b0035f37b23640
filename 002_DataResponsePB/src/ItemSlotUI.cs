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
    /// <summary>
    /// The slot's count label (the one SetRequireCountText writes), for cells that colour it.
    /// </summary>
    public TMP_Text itemValueContext => Number;
    [SerializeField] private SkeletonGraphic bgSpine;
    [SerializeField] public Button thisBtn;
    [SerializeField] private ItemState itemState;
    // The gear kind an equip slot stands for (set in the inspector; TabUeTho picks the disciple's
    // gear by it).
    [SerializeField] public ProtoBuf.ItemType _itemType;
    [SerializeField] private GameObject _bgItemNew;
    [SerializeField] private GameObject _collected;
    /// <summary>
    /// Frame parts and labels the upgrade tabs (TabGhepNgoc, TabDotPha) copy and toggle on their
    /// slots.
    /// </summary>
    [SerializeField] public Image top;
    [SerializeField] public Image bottom;
    [SerializeField] public Image frontShadow;
    [SerializeField] public Image badgeTopLeft;
    [SerializeField] public Image badgeTopRight;
    [SerializeField] public TMP_Text txtLevelNgoc;
    [SerializeField] public TMP_Text cc_level_text;
    [SerializeField] public TMP_Text txtCuongHoa;
    [SerializeField] public TMP_Text txtEvolveLevel;
    [SerializeField] public LayoutElement LayoutElement;

    public long valueCount;
    /// <summary>
    /// The slot's own diamond and silver costs, shown by TabKhamNgoc as its requirements (nothing
    /// fills them yet).
    /// </summary>
    public long amountKC;
    public long amountXu;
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
    private UiManager uiManager;

    /// <summary>
    /// The equipment held by the slot; null for material slots and empty slots.
    /// </summary>
    public EquipData Data => _struct_InfoItemSlot.EquipData;

    /// <summary>
    /// Set by the tab that owns the slot: run when the slot is tapped / when its item is taken out.
    /// </summary>
    /// <summary>
    /// Set once an Init or InitShowSmallInfo has filled the slot (they fill it at once); reward
    /// popups wait on it before their show animation.
    /// </summary>
    public bool isLoaded { get; private set; }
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

    /// <summary>
    /// A worn item, or a bag slot TabGhepNgoc has marked as the picked one (the mark leaves the
    /// item's own state alone).
    /// </summary>
    public bool IsEquip { get => itemState == ItemState.TRANG_BI || isEquipMark; set => isEquipMark = value; }
    private bool isEquipMark;
    /// <summary>
    /// The slot's item kind, as the bag slot data holds it; NONE (0) for an empty slot.
    /// </summary>
    public ProtoBuf.ItemType itemType => (ProtoBuf.ItemType)(_struct_InfoItemSlot.ItemInfo?.itemType ?? 0);
    /// <summary>
    /// Whether the slot is in the gem tab's meltdown (merge) mode; nothing sets it yet.
    /// </summary>
    public bool IsMeltdownMode;
    public bool GetMeltdownMode()
    {
        return IsMeltdownMode;
    }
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
    /// Drops the slot's pick (TabDotPha's stone slot after its pick list is rebuilt).
    /// </summary>
    public void CancelSeclectItem()
    {
        isSelect = false;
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
    /// Empties the slot and keeps the bag state it belongs to (TabCuongHoaBST's stone and crystal
    /// slots when their item goes back to the bag).
    /// </summary>
    public void RemoveItemData()
    {
        SetDataNull(itemState);
    }

    /// <summary>
    /// Whether the slot shows its highlight (TabCuongHoaBST marks the item being upgraded).
    /// </summary>
    public bool _isHightLigh;
    [SerializeField] private GameObject _highLight;
    public void SetHighLight(bool on)
    {
        // Slots whose prefab has no highlight object skip this.
        if (_highLight == null) return;
        _highLight.SetActive(on);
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
        // A stack shows its count; equipment (count 0) shows none.
        if (Number != null) Number.text = valueCount > 0 ? valueCount.ToString() : "";
        isLoaded = true;
    }

    /// <summary>
    /// Shows an item of the inventory: its equipment data, item info and the state it is kept in
    /// (TabNangCap's equipment and material slots).
    /// </summary>
    public void UpdateData(EquipData item)
    {
        Init(new Struct_InfoItemSlot { EquipData = item, ItemInfo = item.ItemInfo, itemState = item.state }, item.state);
    }

    /// <summary>
    /// Shows the inventory's item with this id (TabKhamNgoc: a gem set in the equipment); an id the
    /// inventory does not hold leaves the slot empty.
    /// </summary>
    public void InitItem(long id)
    {
        EquipData item = GameManager.Instance._myInventory.GetEquipData(id);
        if (item == null)
        {
            SetDataNull(ItemState.None);
            return;
        }
        UpdateData(item);
    }

    /// <summary>
    /// Bật/tắt hiệu ứng vòng quay đặc biệt (Spine)
    /// </summary>
    public void DeactiveVongQuayDacBiet(bool active)
    {
    }


    public void Init(DataResponsePB.EquipPB equipPb, ItemState _itemState = ItemState.None)
    {
        isLoaded = true;
    }

    /// <summary>
    /// Gives the slot its UI root (CuaHangKhoBau does this once per slot before hiding it).
    /// </summary>
    public void OnInit(UiManager _uiManager)
    {
        uiManager = _uiManager;
    }

    /// <summary>
    /// Shows the slot again holding item id (CuaHangKhoBau's tabs list their items this way).
    /// </summary>
    public void OnActive(int id)
    {
        idInfoItem = id;
        isLoaded = true;
        gameObject.SetActive(true);
    }

    public void InitShowSmallInfo(int id, long value, ItemState _itemState)
    {
        InitShowSmallInfo(id, value, -1, "", _itemState);
    }

    /// <summary>
    /// Shows this many of the item table's item (a reward or a price): its info id, count and
    /// icon, with the level and description given (-1 and "" for the item's own).
    /// </summary>
    public void InitShowSmallInfo(int id, long value, int Level, string DesCript, ItemState _itemState)
    {
        ItemInfo info = ItemManager.GetItemInfo(id);
        Init(new Struct_InfoItemSlot { ItemInfo = info, itemState = _itemState, Value = value }, _itemState);
        idInfoItem = id;
        fakeCuongHoa = Level;
        fakeDesScipt = DesCript;
        if (Number != null) Number.text = value.ToString();
        if (IconItem != null && info != null) IconItem.sprite = _struct_InfoItemSlot.Icon;
        RefreshForge();
    }

    public void InitShowSmallInfo(int id, long value)
    {
        InitShowSmallInfo(id, value, ItemState.None);
    }

    public void InitShowSmallInfo(int id, long value, int Level, string DesCript)
    {
        InitShowSmallInfo(id, value, Level, DesCript, ItemState.None);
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

    /// <summary>
    /// Shows the slot's upgrade level as "+N" on txtCuongHoa (blank at 0), as TabGhepNgoc writes it;
    /// a set override level (fakeCuongHoa) is shown instead of the item's own.
    /// </summary>
    public void RefreshForge()
    {
        if (txtCuongHoa == null) return;
        int cuongHoa = fakeCuongHoa >= 0 ? fakeCuongHoa : level;
        txtCuongHoa.text = cuongHoa == 0 ? "" : "+" + cuongHoa;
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
        // In the bag's multi-drop mode a tap picks the slot's item, or lets it go.
        if (isMultiDropMode && IdItem != 0)
        {
            GetComponentInParent<UiHanhTrang>().ToggleSelectDropItem(IdItem);
            return;
        }
        // A slot that no screen handles (a bag slot, shown with IsClickSell.Show) shows its item.
        if (OnClickSlot != null || isClickSell != IsClickSell.Show)
            return;
        if (IdItem != 0)
        {
            GameManager.Instance.CallSubShowInfoItem(IdItem, itemState, valueCount);
        }
        // A material slot has no equipment id: it shows its item info id and count.
        else if (idInfoItem != 0)
        {
            UiManager.Instance.ShowPopupShowInfoItem(idInfoItem, valueCount, itemState);
        }
    }

    /// <summary>Shows the item info of the id given by SetId (the boss screens' reward slots).</summary>
    public void Setup()
    {
        Init(new Struct_InfoItemSlot { ItemInfo = ItemManager.GetItemInfo((int)idInfoItem) });
    }
    /// <summary>
    /// Shows the material with this item id and the count of it the bag holds.
    /// </summary>
    public void LoadItemData(int id)
    {
        InitShowSmallInfo(id, GameManager.Instance._myInventory.LaySoLuongVatPham(id));
    }

    /// <summary>
    /// The slot's item as the collection-upgrade tab reads it: its definition ids, category, count
    /// and level.
    /// </summary>
    public class ItemData
    {
        public int id;
        public int itemId;
        public int cateId;
        public int index;
        public long value;
        public int lv;
    }

    /// <summary>
    /// The item in the slot; null for an empty slot.
    /// </summary>
    public ItemData GetItemData()
    {
        ItemInfo info = _struct_InfoItemSlot.ItemInfo ?? _struct_InfoItemSlot.EquipData?.ItemInfo;
        if (info == null) return null;
        return new ItemData { id = info.id, itemId = info.itemId, cateId = info.cateId, index = info.index, value = valueCount, lv = level };
    }

    /// <summary>
    /// Puts this many of the item into the slot, shown in the given state.
    /// </summary>
    public void SetItemData(ItemInfo info, ItemState state, long value)
    {
        Init(new Struct_InfoItemSlot { ItemInfo = info, itemState = state, Value = value }, state);
    }

    /// <summary>
    /// The item the slot's entry in a bag list holds.
    /// </summary>
    public ItemData item => GetItemData();

    /// <summary>
    /// Puts the slot back to its resting look: normal size, no pick mark.
    /// </summary>
    public void ResetAnim()
    {
        transform.localScale = Vector3.one;
        IsEquip = false;
    }

    /// <summary>
    /// As ResetAnim, and takes the slot out of meltdown mode.
    /// </summary>
    public void AnimResetAll()
    {
        IsMeltdownMode = false;
        ResetAnim();
    }

    /// <summary>
    /// Shows the gem one level above the one the slot holds (merge mode).
    /// </summary>
    public void FindNextNgoc()
    {
        idInfoItem = EquipInfoManager.GetNgocNextLevelInfoId(idInfoItem);
    }

    /// <summary>
    /// Shows the gem one level above the one the slot holds (item-gem upgrade mode).
    /// </summary>
    public void FindNextNgocNangCap()
    {
        idInfoItem = EquipInfoManager.GetInfoNextLevelInfoId(EquipInfoManager.GetInfo(idInfoItem));
    }

    /// <summary>
    /// The info id of the item the slot shows.
    /// </summary>
    public int GetCharacterVisualId()
    {
        return (int)idInfoItem;
    }

    /// <summary>
    /// The equipment in the slot (null for a material or empty slot).
    /// </summary>
    public EquipData info => Data;
    /// <summary>
    /// The wheel slot's gift buttons: the first list for wheels of up to 9 gifts, the second for
    /// larger ones.
    /// </summary>
    [SerializeField] public System.Collections.Generic.List<Button> listButtonSlot1 = new System.Collections.Generic.List<Button>();
    [SerializeField] public System.Collections.Generic.List<Button> listButtonSlot2 = new System.Collections.Generic.List<Button>();
    /// <summary>The slots showing each gift of the wheel with its count.</summary>
    [SerializeField] public System.Collections.Generic.List<ItemSlotUI> ListImageValueRate = new System.Collections.Generic.List<ItemSlotUI>();
    /// <summary>The slots showing what a ten-roll gave in total.</summary>
    [SerializeField] public System.Collections.Generic.List<ItemSlotUI> listGiftInfosTotal = new System.Collections.Generic.List<ItemSlotUI>();

    /// <summary>
    /// Shows one wheel of the lucky-wheel screen: the wheel's id and the level shown on it.
    /// </summary>
    public void Init(GiftsVongQuay giftsVongQuay, VongQuay vongQuay, int index, int levelShow)
    {
        idInfoItem = giftsVongQuay.id;
        valueCount = levelShow;
        if (Number != null) Number.text = levelShow.ToString();
        isLoaded = true;
    }

    /// <summary>
    /// Refreshes the count of a slot that shows item id from the inventory; other slots stay as
    /// they are.
    /// </summary>
    public void UpdateValueItem(long id)
    {
        if (idInfoItem != id) return;
        valueCount = GameManager.Instance._myInventory.LaySoLuongVatPham(id);
        if (Number != null) Number.text = valueCount.ToString();
    }

    /// <summary>Shows a reward: its item and how many are given.</summary>
    public void Setup(PhoBanGif gift)
    {
        InitShowSmallInfo(gift.infoId, gift.number);
    }

    /// <summary>
    /// Shows one reward item of that id (SonThuyThongTin's win rewards).
    /// </summary>
    public void Addreward(int idItem)
    {
        InitShowSmallInfo(idItem, 1);
    }

    /// <summary>
    /// The bag slot whose item a tab's own slot holds once the player picked it (TabDotPha's
    /// equipment and stone slots), and the detail popup shown for it; null while nothing is picked.
    /// </summary>
    public class PickedItem
    {
        public ItemSlotUI itemSlotUI;
        public PopupShowInfoItem popup;
    }

    public PickedItem itemInfo;

    /// <summary>
    /// Whether a picked item has been entered into this slot.
    /// </summary>
    public bool isEnterItemSlot;

    /// <summary>
    /// The item's definition id (its ItemInfo id); 0 for an empty slot.
    /// </summary>
    public long protoId => _struct_InfoItemSlot.ItemInfo?.id ?? 0;

    /// <summary>
    /// The item's enhancement, as the slot data carries it.
    /// </summary>
    public int enhance => _struct_InfoItemSlot.Enchant;

    /// <summary>
    /// A tab's own slot (TabDotPha): it starts with nothing picked.
    /// </summary>
    public void Init(PopupBase owner)
    {
        uiManager = UiManager.Instance;
        itemInfo = null;
        isEnterItemSlot = false;
    }

    /// <summary>
    /// Takes the item of the bag slot source into this slot.
    /// </summary>
    public void CreatItemSlot(ItemSlotUI source)
    {
        itemInfo = new PickedItem { itemSlotUI = source, popup = itemInfo?.popup };
        Init(source._struct_InfoItemSlot, source.itemState);
        isEnterItemSlot = true;
    }

    /// <summary>
    /// Gives the picked item back to the bag: the slot is empty again.
    /// </summary>
    public void PushInBagItems()
    {
        if (itemInfo == null)
            return;
        itemInfo = null;
        isEnterItemSlot = false;
        RemoveItemData();
    }

    /// <summary>
    /// When the picked item is the bag item with that id, gives it back (and, with clearData, also
    /// empties the slot data, which PushInBagItems does).
    /// </summary>
    public void ClearItemInBag(long id, bool clearData)
    {
        if (itemInfo == null || itemInfo.itemSlotUI == null || itemInfo.itemSlotUI.IdItem != id)
            return;
        if (clearData)
        {
            PushInBagItems();
        }
        else
        {
            itemInfo = null;
        }
    }

    /// <summary>
    /// The item detail popup under the UI root (PopupShowInfoItem), for showing this slot's item.
    /// </summary>
    public GameObject GetPopupItemSlot()
    {
        return UiManager.Instance.GetComponentInChildren<PopupShowInfoItem>(true)?.gameObject;
    }

    /// <summary>
    /// Shows the slot's item in the detail popup.
    /// </summary>
    public void ShowItemSlotDetailBase(PopupShowInfoItem popup)
    {
        if (popup == null || _struct_InfoItemSlot.ItemInfo == null)
            return;
        popup.Show(IdItem, valueCount, _struct_InfoItemSlot.ItemInfo, itemState);
    }

    /// <summary>
    /// Shows the equipment's upgrade level on the slot after the detail popup was filled.
    /// </summary>
    public void EquipAttackInfo(PopupShowInfoItem popup)
    {
        RefreshForge();
    }
}
