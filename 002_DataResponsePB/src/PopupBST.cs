/*
 * Drives a popup that hosts three child tabs, TabThongTinBST (info), TabCuongHoaBST (enhancement)
 * and TabKhamNgocBST, and switches between them. Each tab is looked up lazily among the popup's
 * children, inactive ones included, and cached in a field the first time it is needed. Every
 * ShowTab method calls CloseAlltab before opening its own tab, so only the requested tab is left
 * open. Close does the same cleanup before handing off to the base popup. Init must run before the
 * close button does anything, because that is where its listener is attached.
 */
using ProtoBuf;
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PopupBST : PopupBase
{
    [SerializeField]
    private Button btnClose;

    [SerializeField]
    private Button btnHanhtrang;

    [SerializeField]
    private List<Button> listBtnHeader;

    private Button lastbtnHeader;

    private Button lastbtnSw;


    [SerializeField]
    private Spine.Unity.SkeletonGraphic characterSpine;

    [SerializeField]
    private Button btnSuPhu;

    [SerializeField]
    private Button btnDeTu;

    [SerializeField]
    private Button btnThuCuoi;

    [SerializeField]
    private Button btnCaiTrang;

    [SerializeField]
    private Button btnPet;

    [SerializeField]
    private Button btnDanhHieu;

    public SwipeScollView scollView;

    /// <summary>
    /// Passed by reference to the enhancement tab in ShowTabCuongHoa, so that tab works on the same
    /// list object the popup holds.
    /// </summary>
    public List<ItemSlotUI> ListItemSlot;

    private GameObject objectPage;

    private int bag;

    /// <summary>
    /// Passed as it stands to the enhancement tab each time ShowTabCuongHoa runs, so whatever value
    /// it has at that call decides what the tab is given.
    /// </summary>
    private TypeBST stateBST;

    [SerializeField]
    private ItemSlotUI slotSkinUse;

    private long lastUsed
    {
        get
        {
            return 0L;
        }
        set
        {
        }
    }

    private TabThongTinBST tabThongTinBST;

    private TabCuongHoaBST tabCuongHoaBST;

    /// <summary>
    /// Guaranteed-success mode of the enhancement tab: TabCuongHoaBST then shows a 100 % rate.
    /// Nothing sets it yet.
    /// </summary>
    public bool isDaberQuai;

    /// <summary>
    /// Not 0 when the popup was opened with an item: TabCuongHoaBST then picks its cost row from the
    /// items' indexes. Nothing sets it yet.
    /// </summary>
    public int isOpenWithItem;

    /// <summary>
    /// Rate modifiers the enhancement tab applies: a success bonus, the lose flag (1) and the silver
    /// and gold surcharges. Nothing fills them yet.
    /// </summary>
    public GlobalRate globalRate = new GlobalRate();

    public class GlobalRate
    {
        public int rateSuccess;
        public int rateLose;
        public int additionSilver;
        public int additionGold;
    }

    private TabKhamNgocBST tabKhamNgocBST;

    public Transform tabHolder;

    [SerializeField]
    private GameObject objSelectDT;

    [SerializeField]
    private Transform ContentListDetu;

    [SerializeField]
    private ItemSelectUeTho ItemSelectUeThoPrefabs;

    [SerializeField]
    private List<ItemSelectUeTho> ListItemSelectUeTho;

    private DeTuData currentDetuData;

    private long LastUsed1;

    [SerializeField]
    private Button btnNextPage;

    [SerializeField]
    private Button btnPrepPage;

    private long? idSkinCaiTrang;

    private int idHead;

    private int idSword;

    private int idCloth;

    private int? currentCaiTrangId;

    private string pathChar;

    private string basePath;

    /// <summary>
    /// Closes all three child tabs first, so none is left open after the base class closes the
    /// popup.
    /// </summary>
    public override void Close()
    {
        CloseAlltab();
        base.Close();
    }

    public override void Dispose()
    {
    }

    public void ClearHandleBag()
    {
    }

    /// <summary>
    /// Runs the base setup, then hooks the close button to Close. Calling Init a second time would
    /// add the listener again, and Close would then run twice per click.
    /// </summary>
    public override void Init(UiManager _uiManager)
    {
        base.Init(_uiManager);
        btnClose.onClick.AddListener(Close);
    }

    /// <summary>
    /// Opens on the info tab.
    /// </summary>
    public override void Show()
    {
        base.Show();
        // Goes through ShowTabThongTin rather than showing the tab directly, so any tab left open
        // from an earlier visit is closed first.
        ShowTabThongTin();
    }

    public void ShowSpine()
    {
    }

    public void ShowThongTin()
    {
    }

    public void ShowCuongHoa()
    {
    }

    public void ShowKhamNgoc()
    {
    }

    private void SetupThuCuoi(long id)
    {
    }

    private void SetupPet(long id)
    {
    }

    private void SetupCaiTrang(int? id)
    {
    }

    private void SetupDanhHieu(long id)
    {
    }

    private void SetUpBagThongTin(Dictionary<ItemState, Dictionary<long, Struct_InfoItemSlot>> Data)
    {
    }

    private void LogTabDataSource(Dictionary<ItemState, Dictionary<long, Struct_InfoItemSlot>> Data)
    {
    }

    private void SetUpBagSuPhu(Dictionary<ItemState, Dictionary<long, Struct_InfoItemSlot>> Data)
    {
    }

    private void SetUpBagDeTu(Dictionary<ItemState, Dictionary<long, Struct_InfoItemSlot>> Data)
    {
    }

    private void ApplyDeTuEquipSkinsFromBag(Dictionary<ItemState, Dictionary<long, Struct_InfoItemSlot>> Data)
    {
    }

    public void SetupInfoUeTho(DeTuData deTuPB)
    {
    }

    private void SetUpBagSuuTapByType(Dictionary<ItemState, Dictionary<long, Struct_InfoItemSlot>> Data, ItemType targetType)
    {
    }

    private void CollectSubBuff(Dictionary<long, EquipData> bestByInfoId, Struct_InfoItemSlot item)
    {
    }

    private long GetWornEquipIdByType(ItemType targetType)
    {
        return 0L;
    }

    private void SetUpBagCaiTrang(Dictionary<ItemState, Dictionary<long, Struct_InfoItemSlot>> Data)
    {
    }

    private void SetupSpineForSuuTapType(ItemType targetType, long idInfo)
    {
    }

    public void SetUpBagCuongHoa(Dictionary<ItemState, Dictionary<long, Struct_InfoItemSlot>> Data)
    {
    }

    public void SetUpBagKhamNgoc(Dictionary<ItemState, Dictionary<long, Struct_InfoItemSlot>> Data)
    {
    }

    public ItemSlotUI FinEmptySlot()
    {
        return default;
    }

    public void UpdateListAllBtnSelectDeTu(List<DeTuData> deTuPBs)
    {
    }

    public void SetupDataDeTuPb(List<DeTuData> deTuPBs, long _lastUsed)
    {
    }

    public void SetlectIconUeTho(ItemSelectUeTho itemSelectUeTho, int a)
    {
    }

    public void UpdateInfoPlayerProperty(PlayerProperties playerProperties)
    {
    }

    private void ChangeType(TypeCharacter typeCharacter, int idSkin)
    {
    }

    private void ReloadSkin(int? caiTrangId)
    {
    }

    private void UpdateNumberSlotBag(int sizeBag, int sizeKhoDo)
    {
    }

    public void NextPage()
    {
    }

    public void PrepPage()
    {
    }

    public void SetAvtiveBtnSw(Button btn)
    {
    }

    public void SetAvtiveBtnHead(Button btn)
    {
    }

    public List<ItemSlotUI> SetAllItemSlot()
    {
        return default;
    }

    private GameObject GetPageObj()
    {
        return default;
    }

    /// <summary>
    /// Finds the tab on the first call with GetComponentInChildren(true), which also searches
    /// inactive children, and stores it in the field. When no such child exists, the result is null
    /// and the search runs again on every call.
    /// </summary>
    public TabKhamNgocBST GetTabKhamNgocBST()
    {
        return tabKhamNgocBST ?? (tabKhamNgocBST = GetComponentInChildren<TabKhamNgocBST>(true));
    }

    /// <summary>
    /// Uses the same lazy lookup and cache as GetTabKhamNgocBST, here for the enhancement tab.
    /// </summary>
    public TabCuongHoaBST GetTabCuongHoaBST()
    {
        return tabCuongHoaBST ?? (tabCuongHoaBST = GetComponentInChildren<TabCuongHoaBST>(true));
    }

    /// <summary>
    /// Uses the same lazy lookup and cache as GetTabKhamNgocBST, here for the info tab.
    /// </summary>
    public TabThongTinBST GetTabThongTinBST()
    {
        return tabThongTinBST ?? (tabThongTinBST = GetComponentInChildren<TabThongTinBST>(true));
    }

    /// <summary>
    /// Closes every tab whether or not it is open. Each close goes through its lazy getter, so this
    /// call also finds and caches any tab not looked up yet.
    /// </summary>
    public void CloseAlltab()
    {
        CloseTabThongTin();
        CloseTabCuongHoa();
        CloseTabKhamNgoc();
    }

    /// <summary>
    /// Closing all tabs before showing this one keeps a single tab visible. The ?. skips Show when
    /// no info tab exists among the children.
    /// </summary>
    public void ShowTabThongTin()
    {
        CloseAlltab();
        GetTabThongTinBST()?.Show();
    }

    /// <summary>
    /// Each CloseTab method does nothing when its tab cannot be found, because of the ?. on the
    /// getter's result.
    /// </summary>
    public void CloseTabThongTin()
    {
        GetTabThongTinBST()?.Close();
    }

    /// <summary>
    /// Unlike the other two tabs, this one receives the slot list, the popup itself and stateBST.
    /// Passing the popup lets the tab read isDaberQuai, isOpenWithItem and globalRate from this
    /// instance.
    /// </summary>
    public void ShowTabCuongHoa()
    {
        CloseAlltab();
        GetTabCuongHoaBST()?.Show(ListItemSlot, this, stateBST);
    }

    public void CloseTabCuongHoa()
    {
        GetTabCuongHoaBST()?.Close();
    }

    /// <summary>
    /// Follows the same close-then-show order as the other two ShowTab methods.
    /// </summary>
    public void ShowTabKhamNgoc()
    {
        CloseAlltab();
        GetTabKhamNgocBST()?.Show();
    }

    public void CloseTabKhamNgoc()
    {
        GetTabKhamNgocBST()?.Close();
    }

    /// <summary>
    /// The state the enhancement tab's stone and crystal slots show their item in.
    /// </summary>
    public const ItemState TabCuongHoa = ItemState.Slot_CUONGHOA;
}
