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
    [SerializeField] private TMP_Text Number;
    [SerializeField] private SkeletonGraphic bgSpine;
    [SerializeField] private Button thisBtn;
    [SerializeField] private ItemState itemState;
    [SerializeField] private GameObject _bgItemNew;
    [SerializeField] private GameObject _collected;

    public long valueCount;
    public Struct_InfoItemSlot _struct_InfoItemSlot;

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
