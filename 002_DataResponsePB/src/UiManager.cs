using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;
using Spine.Unity;
using UnityEngine.UI;
using Cysharp.Threading.Tasks;
using DG.Tweening;
using System;
using System.Numerics;


public partial class UiManager : MonoBehaviour
{
    /// <summary>
    /// This class is partial, so these fields are shared with every other file of UiManager.
    /// Anything declared here can be read or assigned from any of them.
    /// </summary>
    [SerializeField] CaptchaManager captchaManager;
    public ActionButtonManager actionButtonManager;
    [SerializeField] PanelCanvasInfoFreze panelCanvasInfoFreze;
    [SerializeField] PanelCanvasInfo canvasInfo;
    [SerializeField] PanelUiInGame panelUiInGame;
    /// <summary>
    /// Popup references below have no initializer and stay null until assigned, so check for null
    /// before touching one.
    /// </summary>
    PopupCharacter popupCharacter;
    /// <summary>
    /// These two flags start false. Each is raised only on the path that hides the character popup,
    /// so it can be reopened afterwards.
    /// </summary>
    bool _restoreCharacterAfterThucTinhEquip;
    bool _restoreCharacterAfterUeTho;
    UeThoPopup popupUeTho;
    TabTinhNang tabTinhNang;
    TabTinNhan tabTinNhan;
    UiCaiDat uiCaiDat;
    PopupNapLevel popupNapLevel;
    VongQuay popupVongQuay;
    PopupUpgradeSkill popupUpgradeSkill;
    PopupGanNhanThuat popupGanSkill;
    PopupGanBiThuat popupGanBiThuat;
    PopupUpgradeTiemNang popupUpgradeTiemNang;
    PopupShowInfoEquip popupShowInfoEquip;
    PopupShowInfoItem popupShowInfoItem;
    PopupCommunicate popupCommunicate;
    PopupBanbeReq uiBanbeReq;
    DiePopup diePopup;
    PopupNpcChat popupNpcChat;
    PopupNpcChat1 popupNpcChat1;
    PopupPk popupPk;
    PopupSearching popupSearching;
    PopupHuongDan popupHuongDan;
    PopupKyGui popupKyGui;
    popupChangeAtm popupChangeAtm;
    popupSendKc sendKc;
    Rigister popupRegister;
    PopupQuaTanThu popupQuaTanThu;
    DoiChucVuGiaToc doiChucVuGiaToc;
    PopupPhoBan popupPhoBan;
    PopupSuKien popupSuKien;
    PopupSuKien_DoiNguyenLieu popupDoiNguyenLieu;
    PopupNapTien popupNapTien;
    PopupGiftCode popupGiftCode;
    PhucLoi phucLoi;
    SieuKhuyenMai sieuKhuyenMai;
    PopupMoney popupMoney;
    PopupDoiMk popupDoiMk;
    PopupDoiMKLv2 popupDoiMkLv2;
    PopupDoiMKLv2 setPassLv2;
    PopupWorldMap popupWorldMap;
    PopupShop popupShop;
    PopupCuongHoa popupCuongHoa;
    /// <summary>
    /// Bag keys of what the upgrade tabs (TabNangCap) hold while open: the equipment, the tinh thach
    /// and up to six leftover gems; the tabs hand them back to the bag on Show. Shared by the tabs;
    /// nothing assigns them yet, so they stay 0.
    /// </summary>
    public long openingEquipId;
    public long openingTinhThachSlot;
    public long thuaGem1Id;
    public long thuaGem2Id;
    public long thuaGem3Id;
    public long thuaGem4Id;
    public long thuaGem5Id;
    public long thuaGem6Id;
    /// <summary>
    /// Loading effect played while an upgrade request runs (TabKhamNgoc starts and stops it).
    /// </summary>
    [SerializeField] public ParticleSystem particleLoadingNangCap;
    /// <summary>
    /// Which secret-skill assign page is showing: the standalone one or the one over the skill detail.
    /// </summary>
    public enum DissuadeType
    {
        BiQuyet,
        DetailBiQuyet
    }
    public DissuadeType currShowDissuadeType;
    /// <summary>
    /// Records which assign page PopupGanBiThuat is showing.
    /// </summary>
    public void SetCurrAssignManager(DissuadeType type)
    {
        currShowDissuadeType = type;
    }
    PopupThucTinhEquip popupThucTinhEquip;
    TabNhiemVu tabNhiemVu;
    PopupTaiKhoan popupTaiKhoan;
    TabGiaToc popupGiaToc;
    PopupMenu popupMenu;
    CreateGiaToc createGiaToc;
    PopupKhuVuc popupKhuVuc;
    PopupKhuVucDaiChien popupKhuVucDaiChien;
    PopupOtherCharacter popupOtherCharacter;
    PopupReward popupReward;
    PopupTrade popupTrade;
    PopupUocRongThan popupUocRongThan;
    PopupInfoDeTu popupOtherDetu;
    PopupRanking popupRanking;
    TabAuto tabAuto;
    PopupInfoDeTu popupInfoDeTu;
    PopupNangCapDauThan popupNangCapDauThan;
    PopupPhuPhepSaoDen popupPhuPhepSaoDen;
    PopupBST popuspBST;
    PopupTeleNRNamek popupTeleNRNamek;
    PopupDauThan popupDauThan;
    PopupDoiVp popupDoiVp;
    PopupTaoCode popupTaoCode;
    PopupDoiHaoQuang popupDoiHQ;
    UiToDoi uiToDoi;
    BattleUiPopup popupBattleUI;
    public UiHanhTrang uiHanhTrang;
    public PanelInfoCharacter panelInfoCharacter;
    /// <summary>The target board that OnClickManager fills.</summary>
    public PlayerTargetInfoUI PlayerTargetInfoUI;
    public PanelBtnFunction panelBtnFunction;
    public PanelNhiemVuVaToDoi nhiemVuVaToDoi;
    public PanelPbBoss panelPbBoss;
    public PanelActionBtn panelActionBtn;
    /// <summary>
    /// Sprites of a selected and an unselected header tab, shared by the tabbed screens.
    /// </summary>
    public Sprite onSpriteBtn;
    public Sprite offSpriteBtn;
    /// <summary>
    /// Starts empty rather than null, so it can be enumerated or cleared before the server sends
    /// any data.
    /// </summary>
    public List<int> listRedDoteNotice = new List<int>();
    /// <summary>
    /// Null until loaded. A null check tells whether loading has happened yet, and an empty list is
    /// a different state.
    /// </summary>
    private List<MotaSkillJson> listMotaSkill = null;
    public List<BiThuatInfoJson> biThuatInfoJson = null;
    public List<UnlockBiThuatJson> unlockBiThuatJson = null;
    /// <summary>
    /// The ranking reward lists are created empty, so ranking windows can iterate them before any
    /// data arrives.
    /// </summary>
    public List<ListPhoBanGif> RankThapVoTanGifs = new List<ListPhoBanGif>();
    public List<ListPhoBanGif> RankThapSuKienGifs = new List<ListPhoBanGif>();
    public List<ListPhoBanGif> RanKGiaTocChienTuanGifs = new List<ListPhoBanGif>();
    public List<ListPhoBanGif> RanKGiaTocChienThangGifs = new List<ListPhoBanGif>();
    public List<ListPhoBanGif> RanKDauTruongTuanGifs = new List<ListPhoBanGif>();
    public List<ListPhoBanGif> RanKDauTruongThangGifs = new List<ListPhoBanGif>();
    public List<ListPhoBanGif> RanKNhiDongTuanGifs = new List<ListPhoBanGif>();
    public List<ListPhoBanGif> RanKNhiDongThangGifs = new List<ListPhoBanGif>();
    public List<ListPhoBanGif> RanKNgoaiHangTuanGifs = new List<ListPhoBanGif>();
    public List<ListPhoBanGif> RanKNgoaiHangThangGifs = new List<ListPhoBanGif>();
    public List<ListPhoBanGif> RanKBossOmegaGifs = new List<ListPhoBanGif>();
    public List<ListPhoBanGif> RanKBossFideGifs = new List<ListPhoBanGif>();
    public List<ListPhoBanGif> RanKBossAdrGifs = new List<ListPhoBanGif>();
    List<HuongDanJson> huongDanJsonsALL = new List<HuongDanJson>();
    /// <summary>
    /// Unlike the lists above, these three start as null. Check them before enumerating.
    /// </summary>
    public List<DeTuData> deTuPBs;
    public List<jsonDoiVp> jsonDoiVps;
    public List<jsonDoiHaoQuang> jsonDoiHQs;
    /// <summary>
    /// The level-2 password check starts as not passed for each session of this component.
    /// </summary>
    bool _checkPassLv2 = false;
    /// <summary>
    /// Starts at -1 until a selection is assigned. Keep that initial value distinct from any real
    /// id stored here.
    /// </summary>
    public long lastDeTuSelected = -1;
    bool UeThoBaoVe;
    bool UeThoTanSat;
    bool UeThoFollow;
    /// <summary>
    /// Starts in VE_NHA (home), and the quest UI below starts in CloseAll. Code that compares against the
    /// current state relies on these starting values.
    /// </summary>
    Enum_StateDeTu _stateDeTu = Enum_StateDeTu.VE_NHA;
    long _LastDetuUsed;
    Enum_StateUINhiemVu _stateUINhiemVuNow = Enum_StateUINhiemVu.CloseAll;
    List<MotaSkillJson> listMotaSkillDeTu = null;
    public List<DataResponsePB.ChatPB> dataAll;
    PanelMoney _panelMoney;
    private List<TypeSpecialEquip> typeSpecialEquip;
    /// <summary>
    /// Null until loaded. Each colour has its own field, and UiItemBgSpine, keyed by int, is null
    /// until it is built, so lookups need it to exist and to contain the key.
    /// </summary>
    SkeletonDataAsset _White;
    SkeletonDataAsset _Green;
    SkeletonDataAsset _Blue;
    SkeletonDataAsset _Purple;
    SkeletonDataAsset _Red;
    SkeletonDataAsset _Yellow;
    Dictionary<int, SkeletonDataAsset> UiItemBgSpine;
    long myplayerId;
    #region actionClient;

    /// <summary>
    /// Callback fields are null until something subscribes. Use ?.Invoke, or check for null, before
    /// raising one. A single assignment replaces the previous handler, while += keeps every handler
    /// and each must later be removed with -=.
    /// </summary>
    System.Action<DataResponsePB.ListToDoiShortPB> _subUpdateInfoOtherToDoi;
    UnityEngine.Events.UnityAction<int> _subActionTrade;
    UnityEngine.Events.UnityAction<bool, long, long> _subActionItemInTrade;
    UnityEngine.Events.UnityAction<DataResponsePB.VongQuayDataPB> unityActionsDataVongQuay;
    UnityEngine.Events.UnityAction<long> unityActionsDiamondVongQuay;
    UnityEngine.Events.UnityAction<long, long> unityActionsPushBagToSlot;
    UnityEngine.Events.UnityAction<long, long> unityActionsPushSlotToBag;
    UnityEngine.Events.UnityAction<bool> unityActionsUpgradeResporn;
    UnityEngine.Events.UnityAction<DataResponsePB.LeaderBoardPB> unityActionsUpgradeRanking;
    UnityEngine.Events.UnityAction<object[]> unityActionsPhoBan;

    #endregion
    #region CallServerNotive
    /// <summary>
    /// These handlers receive server pushes. A window that sets one should clear it when it closes,
    /// so no update reaches a destroyed window.
    /// </summary>
    UnityEngine.Events.UnityAction<string> serverNotiveAction;
    UnityEngine.Events.UnityAction<DataResponsePB.ListAreaInfoPB> AreaInfoPBAction;
    UnityEngine.Events.UnityAction<DataResponsePB.ListPBLongString> listCode;
    UnityEngine.Events.UnityAction<DataResponsePB.PhucLoiDataPB> PhucLoiOnlData;
    UnityEngine.Events.UnityAction<DataResponsePB.SyvazaTuuPB> SyvazaTuuData;
    UnityEngine.Events.UnityAction<DataResponsePB.BossWordlInfoPB> InfoBossData;
    UnityEngine.Events.UnityAction<DataResponsePB.PBIntBool> diemdanhdata;
    UnityEngine.Events.UnityAction<DataResponsePB.PBInt> SoLuongPLayerVoDai;
    UnityEngine.Events.UnityAction<DataResponsePB.PBInt> SoLuongGiaTocChien;
    UnityEngine.Events.UnityAction callUpdateUiSoLuongVp;
    UnityEngine.Events.UnityAction<DataResponsePB.PBListIntInt> callUpdateNapTuan;
    UnityEngine.Events.UnityAction<DataResponsePB.PhucLoiDataPB> callUpdateGoiHoTro;
    UnityEngine.Events.UnityAction<DataResponsePB.PhucLoiDataPB> callUpdatekmTuan;
    UnityEngine.Events.UnityAction<DataResponsePB.PhucLoiDataPB> callUpdateGoiNangDong;
    UnityEngine.Events.UnityAction<DataResponsePB.BattlePassPB> callUpdateGoiNapTet;
    UnityEngine.Events.UnityAction<DataResponsePB.PBIntInt> callUpdateGoiHoanTra;
    UnityEngine.Events.UnityAction<DataResponsePB.PhucLoiDataPB> callUpdateInfoNapLevel;
    UnityEngine.Events.UnityAction<DataResponsePB.PBIntLong> callUpdateChucvugiatoc;
    UnityEngine.Events.UnityAction<DataResponsePB.ListPBLongString> topDameOmega;
    UnityEngine.Events.UnityAction<DataResponsePB.BattleStatePB> BattleStatePBAction;
    UnityEngine.Events.UnityAction<DataResponsePB.PBListIntInt> BattleStatePBDataGiaTocChien;
    UnityEngine.Events.UnityAction<DataResponsePB.PBInt> BattleStatePBDataThap;
    UnityEngine.Events.UnityAction<DataResponsePB.ListCharacterPB> PartyReqAction;
    UnityEngine.Events.UnityAction<DataResponsePB.PBBool> LockPartyAction;
    UnityEngine.Events.UnityAction<DataResponsePB.ListToDoiShortPB> OtherPartyAction;
    UnityEngine.Events.UnityAction<DataResponsePB.PBLong> DisbanPartyAction;
    UnityEngine.Events.UnityAction<List<int>> ReddotNoticeAction;
    #endregion
    TypeBST _stateBST;
    #region ActionClientLocal;
    /// <summary>
    /// These are local callbacks for updates raised on the client, as opposed to server notices.
    /// </summary>
    UnityEngine.Events.UnityAction<long> CallUpdateIdDetuUsed;
    UnityEngine.Events.UnityAction<long, long> DetuActionSUPdateHpMP;
    UnityEngine.Events.UnityAction<long, long> DetuUsedActionSUPdateHpMP;
    UnityEngine.Events.UnityAction<Dictionary<int, long>> CallUpdateTimeItemDeTu;
    UnityEngine.Events.UnityAction<DeTuData> DetuActionS;
    UnityEngine.Events.UnityAction<DeTuData> DetuActionU;
    UnityEngine.Events.UnityAction<List<DeTuData>, long> UeThoDetuActionS;
    UnityEngine.Events.UnityAction _checkKich;
    #endregion

    #region actionKyGui
    /// <summary>
    /// Buy, sale and setup callbacks for the KyGui window. The two setup callbacks share the
    /// signature long, int, string, so each must be assigned to the matching item or equipment
    /// handler.
    /// </summary>
    UnityEngine.Events.UnityAction<DataResponsePB.InfoShopKiGuiPB> KyGuiListBuy;
    UnityEngine.Events.UnityAction<DataResponsePB.InfoShopKiGuiPB> KyGuiListSale;
    UnityEngine.Events.UnityAction<KyGuiState, long> IDKyGuiBuyssuccess;
    UnityEngine.Events.UnityAction<long, int, string> KyGuiItemSetup;
    UnityEngine.Events.UnityAction<long, int, string> KyGuiEquipSetup;
    #endregion


    /// <summary>
    /// Breaks text into lines of at most lineLength characters and keeps at most maxLines of them,
    /// ending with "..." when something was cut (guild slogans in TabGiaToc).
    /// </summary>
    public string SubstringName(string text, int lineLength, int maxLines)
    {
        var lines = new System.Collections.Generic.List<string>();
        for (int i = 0; i < text.Length && lines.Count < maxLines; i += lineLength)
        {
            lines.Add(text.Substring(i, System.Math.Min(lineLength, text.Length - i)));
        }
        string result = string.Join("\n", lines);
        return lineLength * maxLines < text.Length ? result + "..." : result;
    }

    /// <summary>Hides the target board (OnClickManager, when the target is cleared).</summary>
    public void OffTargetInfo()
    {
        PlayerTargetInfoUI?.Hide();
    }

    /// <summary>
    /// The dialog-style popups (guild info dialogs) that asked to be tracked while one of their
    /// dialogs is up, in the order they asked; addRect keeps their rects beside them.
    /// </summary>
    public class PopupQueue : List<GameObject>
    {
        public void Enqueue(GameObject popup)
        {
            Add(popup);
        }
    }

    public PopupQueue Queue { get; } = new PopupQueue();

    public readonly List<RectTransform> listRectQueue = new List<RectTransform>();

    public void addRect(RectTransform rect)
    {
        if (!listRectQueue.Contains(rect))
        {
            listRectQueue.Add(rect);
        }
    }

    /// <summary>
    /// Closes the queued dialog popups (GiaTocThongTin after its input dialog is answered).
    /// </summary>
    public void CloseDiaLog()
    {
        foreach (var popup in Queue)
        {
            if (popup != null)
            {
                popup.SetActive(false);
            }
        }
        Queue.Clear();
        listRectQueue.Clear();
    }

    /// <summary>
    /// Takes the last queued dialog popup off the queue and hides it.
    /// </summary>
    public void DismissLastState()
    {
        if (Queue.Count == 0)
            return;
        var last = Queue[Queue.Count - 1];
        Queue.RemoveAt(Queue.Count - 1);
        if (last != null)
        {
            var rect = last.GetComponent<RectTransform>();
            listRectQueue.Remove(rect);
            last.SetActive(false);
        }
    }

    /// <summary>
    /// Asks to join the guild with that id (ItemScollTimKiemGiaToc).
    /// </summary>
    public void SendRequestGuildJoin(int id)
    {
        NetworkManager.Instance.SendOut(new DataResponsePB.PBInt { Value = id }, NetworkManager.GameServerTarget, CMDClient.REQUEST_JOIN_GUILD);
    }

    /// <summary>
    /// Shows the item received (DiemDanh's check-in result): item id and count; onClose runs when
    /// it is shown.
    /// </summary>
    public void OpenPopUpGetIp(int id, int value, Action onClose)
    {
        ShowPopupReward(id, value);
        onClose?.Invoke();
    }

    /// <summary>
    /// The canvas in front of the world view that keeps the boss-event popups on top (BossTg*).
    /// </summary>
    [SerializeField] public CanvasWorldForefront CanvasWorldForefront;

    /// <summary>
    /// The popups opened on top of each other, newest on top, and the one the header shows
    /// (nothing pushes onto the stack yet).
    /// </summary>
    public Stack<PopupBase> popupStack = new Stack<PopupBase>();
    public PopupBase popupCurrent;

    /// <summary>Shows the loaded popup of type T (nothing when none is loaded).</summary>
    public void OpenPopup<T>() where T : PopupBase
    {
        GetPopup<T>()?.Show();
    }

    /// <summary>Tells the player that a cost cannot be paid with what they hold.</summary>
    public void CheckResource(string resourceName, long price)
    {
        CanvasNotice.Instance.ShowTextNotice("Không đủ " + resourceName + " (" + price + ")");
    }

    /// <summary>Opens a private chat with a friend or guild member.</summary>
    public void ChatWithFriend(string name, string avatar, string title, int playerId)
    {
        SenChatRieng(new DataResponsePB.RankPB { playerId = playerId, Name = name, Avatar = Utilities.ParseInt(avatar) });
    }

    /// <summary>Opens the card of a guild member; its promote button is wired by the caller.</summary>
    public PopupCommunicate OpenPopupInfoUser_GiaToc(DataResponsePB.InfoCharacterPB info)
    {
        return LoadPopup<PopupCommunicate>(StringConfig.Popup_Communicate, (npc) => npc.ShowInfoRank(new DataResponsePB.RankPB { playerId = info.playerId, Name = info.Name, Avatar = info.Avatar }));
    }

    /// <summary>The promote button of a member card: closes the card and opens the rank change.</summary>
    public void onClickChooseAction(DataResponsePB.InfoCharacterPB info, ChucVuGiaToc my, PopupCommunicate popup)
    {
        popup.Close();
        GetPopup<DoiChucVuGiaToc>()?.Show(info.playerId);
    }

    /// <summary>Leaves the request list and goes back to the friend list.</summary>
    public void OpenPopupFriend(DataResponsePB.InfoCharacterPB info, int tab)
    {
        GetUiBanBeReq()?.gameObject.SetActive(false);
        GetPopup<UiBanBe>()?.Show();
    }

    /// <summary>
    /// Raised when a dungeon info tab's join button asks for the dungeon screen, and when the tab
    /// goes away.
    /// </summary>
    UnityEngine.Events.UnityAction _dungeonUIEnableFromDungeon;
    UnityEngine.Events.UnityAction _dungeonDellOpenFromDungeon;

    public void AddHandleDungeonUIEnableFromDungeon(UnityEngine.Events.UnityAction action) { _dungeonUIEnableFromDungeon += action; }
    public void RemoveHandleDungeonUIEnableFromDungeon(UnityEngine.Events.UnityAction action) { _dungeonUIEnableFromDungeon -= action; }
    public void CallDungeonUIEnableFromDungeon() { _dungeonUIEnableFromDungeon?.Invoke(); }

    public void AddHandleDungeonDellOpenFromDungeon(UnityEngine.Events.UnityAction action) { _dungeonDellOpenFromDungeon += action; }
    public void RemoveHandleDungeonDellOpenFromDungeon(UnityEngine.Events.UnityAction action) { _dungeonDellOpenFromDungeon -= action; }
    public void CallDungeonDellOpenFromDungeon() { _dungeonDellOpenFromDungeon?.Invoke(); }

    /// <summary>The advanced level-up map against an NPC; this version has no window for it, so it opens nothing.</summary>
    [HideMono]
    public void ShowMapNangCaoCapDo(NpcCardInfo npcCardInfo)
    {
    }

    /// <summary>The capsule (CSB) form by number; this version has no window for it, so it opens nothing.</summary>
    [HideMono]
    public void ShowCsbForm(int form)
    {
    }

    /// <summary>
    /// Shows a help entry (HuongDanClickableText). This game's help screen is PopupHuongDan, which
    /// has no place for a single entry's text, so the guide is opened.
    /// </summary>
    public void ShowPopupHelp(PopupHelpData data)
    {
        ShowPopupHuongDan();
    }

    /// <summary>Opens a help or web page; the game opens links in the browser (as StartMenuManager's support link).</summary>
    public void ShowPopupWebView(string url, string title)
    {
        Application.OpenURL(url);
    }

    /// <summary>
    /// The item info popup (the consignment rows fill and show it themselves).
    /// </summary>
    public PopupShowInfoItem ShowInfoItemPopup => GetPopupShowInfoItem();

    /// <summary>
    /// The bag popup of ordinary items under this manager, null when it has not been built.
    /// </summary>
    public ItemInventoryloaiThuongPopup bagInventoryPopup => TryGetPopup(out ItemInventoryloaiThuongPopup popup) ? popup : null;

    /// <summary>
    /// 1 while the secret-skill assign page is open (PopupGanBiThuat then closes back to the skill
    /// chooser); nothing sets it yet.
    /// </summary>
    public int dissuadeShow;
    public int getDissuadeShow()
    {
        return dissuadeShow;
    }

    /// <summary>
    /// The assign state of the page holding PopupGanBiThuat.
    /// </summary>
    public UiAssignManager currAssignManager;

    /// <summary>
    /// Records the assign page; keepReady marks a page kept ready for the next assign in a row.
    /// </summary>
    public void SetCurrAssignManager(DissuadeType type, bool keepReady)
    {
        SetCurrAssignManager(type);
    }

    UnityEngine.Events.UnityAction<object> _subInESCPopup;
    public void AddHandleInESCPopup(UnityEngine.Events.UnityAction<object> action)
    {
        _subInESCPopup += action;
    }
    public void RemoveHandleInESCPopup(UnityEngine.Events.UnityAction<object> action)
    {
        _subInESCPopup -= action;
    }
    /// <summary>
    /// Escape pressed on the popup with this name.
    /// </summary>
    public void CallInESCPopup(object popupName)
    {
        _subInESCPopup?.Invoke(popupName);
    }

    /// <summary>
    /// The popup under this manager (open or hidden) whose object carries the given name, or null.
    /// </summary>
    public PopupBase getPopupShow(UiName uiName)
    {
        foreach (PopupBase popup in GetComponentsInChildren<PopupBase>(true))
        {
            if (IsNamed(popup, uiName))
            {
                return popup;
            }
        }
        return null;
    }

    /// <summary>Shows the item info popup for a gift of the lucky wheel.</summary>
    public void ShowFloatingItemPopUp(ItemViewInfo itemViewInfo)
    {
        ShowPopupShowInfoItem(itemViewInfo.id, itemViewInfo.numberValue, ItemState.None);
    }


    /// <summary>
    /// The rank title after the given level. This version holds no title table (the next title
    /// comes only with an exp update's TitleNext), so it reads as the top level's "max_level".
    /// </summary>
    public string GetTitleNext(int level)
    {
        return StringConfig.GetString("max_level");
    }
    /// <summary>
    /// Bag grids of the upgrade popup for the upgrade (nang cap) and enhance (cuong hoa) tabs.
    /// </summary>
    [SerializeField] public GameObject grid_box_item_strengthen_nangcap;
    [SerializeField] public GameObject grid_box_item_strengthen_cuongHoa;

    /// <summary>
    /// Target levels at which an upgrade takes a ComaGem along (TabNangCap); nothing fills it yet.
    /// </summary>
    public List<int> listComamGemRegister = new List<int>();

    public void OpenPopupUi(GameObject popup, bool closeOthers)
    {
        if (closeOthers) CloseAllPopup();
        if (popup != null) popup.SetActive(true);
    }

    public void ClosePopupUi(GameObject popup)
    {
        if (popup != null) popup.SetActive(false);
    }

    // (TabKhamNgoc.cs)
    /// <summary>
    /// Bag container of the upgrade popup that the gem tab takes the chosen gem from.
    /// </summary>
    [SerializeField] public Transform containerBag;
    /// Handlers of the ranking replies (LeaderBoardPB), as RequestHandler registers them.
    /// </summary>
    public void AddHandleUpgradeRanking(UnityEngine.Events.UnityAction<DataResponsePB.LeaderBoardPB> unityAction)
    {
        unityActionsUpgradeRanking += unityAction;
    }

    public void RemoveHandleUpgradeRanking(UnityEngine.Events.UnityAction<DataResponsePB.LeaderBoardPB> unityAction)
    {
        unityActionsUpgradeRanking -= unityAction;
    }

    public void CallUpgradeRanking(DataResponsePB.LeaderBoardPB pb)
    {
        unityActionsUpgradeRanking?.Invoke(pb);
    }

    /// <summary>
    /// The popup types that asked to be hidden with the others when the screen is cleared
    /// (DhvtNgoaiHangBxh once its board is shown).
    /// </summary>
    public readonly List<Type> listDisablePopup = new List<Type>();

    public void AddDisablePopup(Type popupType)
    {
        if (!listDisablePopup.Contains(popupType))
        {
            listDisablePopup.Add(popupType);
        }
    }

    /// <summary>
    /// The UI's vertical scale (this root's), by which rows sized in design units are multiplied.
    /// </summary>
    public float setSizeScaleY()
    {
        return transform.localScale.y;
    }

    /// <summary>
    /// The gacha popup, whose rank buttons the market filter binds (set in the scene).
    /// </summary>
    [SerializeField] public UiPopupGacha uiPopupGacha;

    /// <summary>
    /// The item last sent for an upgrade (TabDotPha's breakthrough).
    /// </summary>
    public ItemSlotUI itemShort;

    /// <summary>
    /// Shows a popup object as it is, with no notice buttons around it (TabDotPha's item popup).
    /// </summary>
    public void ShowPopupNoButton(GameObject popup)
    {
        if (popup != null)
        {
            popup.SetActive(true);
        }
    }
}
