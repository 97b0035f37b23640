using System.Collections.Generic;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using JalnoVia.DesignPattern;
using Vector3 = UnityEngine.Vector3;

public partial class GameManager : Singleton<GameManager>
{
    /// <summary>
    /// Unity serializes this field, so the inspector value saved on the scene or prefab replaces
    /// the true default here.
    /// </summary>
    [SerializeField] private bool _debugFacingLogs = true;
    [SerializeField] CameraFollow _cameraMain;
    [SerializeField] HpBar _hpBar;
    bool _readyToPlay;
    DataResponsePB.BattleStatePB _pendingBattleStatePB;
    [SerializeField] PlayerInput _playerInput;
    [SerializeField] public MyInventory _myInventory;
    /// <summary>
    /// Public and serialized, so both other scripts and the inspector can set it; the inspector
    /// value is loaded when the object is created.
    /// </summary>
    [SerializeField] public UiManager uiManager;
    /// <summary>
    /// Public and not serialized by attribute, but Unity serializes public bool fields, so its
    /// value can also be saved with the scene.
    /// </summary>
    public bool SocketDisconnect;
    TypeBattle _typeMapCurrent;
    TypeBattle _prevTypeMapCurrent;
    [SerializeField] Transform _petHolder;
    bool _helloWorld;
    bool lienKetTaiKhoan;
    CheckVar _checkVar;
    Auto_NVHN _autoNvhn;
    Auto_NVC _autoNvc;
    bool _isAutoMissionDaily;
    bool _isAutoMissionMain;
    public bool ShowBangTen, OpenAuto, OpenCuongHoa, OpenCuaHang, OpenSuKien, OpenPhoBan;
    long currentIdDeTu;

    [SerializeField]
    public Sprite _iconsDmg;

    [SerializeField]
    public Sprite _iconsCrit;

    [SerializeField]
    public Sprite _iconsExp;

    [SerializeField]
    public Sprite _iconsMiss;

    [SerializeField]
    public Sprite _iconsCounter;

    [SerializeField]
    public Sprite _iconsRecovery;

    [SerializeField]
    public Sprite _iconsChakra;

    [Header("Gradient font")]
    [SerializeField]
    public TMP_ColorGradient _gradientDmg;

    [SerializeField]
    public TMP_ColorGradient _gradientCritDmg;

    [SerializeField]
    public TMP_ColorGradient _gradientHoiMana;

    [SerializeField]
    public TMP_ColorGradient _gradientHoiMau;

    [SerializeField]
    public TMP_ColorGradient _gradientExp;

    [SerializeField]
    public TMP_ColorGradient _gradientPhanDmg;

    [Header("Material font")]
    [SerializeField]
    public Material _materialTextDefault;

    [SerializeField]
    public Material _materialTextDefaultOutline;

    [SerializeField]
    public Material _materialDmg;

    [SerializeField]
    public Material _materialDmgOutline;

    [SerializeField]
    public Material _materialCritDmg;

    [SerializeField]
    public Material _materialCritDmgOutline;

    [SerializeField]
    public Material _materialHoiMana;

    [SerializeField]
    public Material _materialHoiManaOutline;

    [SerializeField]
    public Material _materialHoiMau;

    [SerializeField]
    public Material _materialHoiMauOutline;

    [SerializeField]
    public Material _materialExp;

    [SerializeField]
    public Material _materialExpOutline;

    float TimeClearGc;

    long _cachedLongA;

    long _cachedLongB;

    long _cachedLongC;

    /// <summary>
    /// UnityAction delegates here are multicast. Handlers join with += and leave with -=, and
    /// invoking one that has no handlers is a null call, so callers must use ?.Invoke.
    /// </summary>
    UnityAction _eventFixUpdate;
    UnityAction _eventPlayerApplyMovement;
    UnityAction _eventPlayerHandleLogic;

    #region Player

    /// <summary>
    /// Like the other _sub callbacks, this stays null until something subscribes.
    /// </summary>
    UnityAction<Vector2Int> _subUpdateMyPos;
    int _cachedIntA;

    UnityAction<string> _warningTextCallback;

    #endregion

    internal UnityAction<PlayerAttributes> _subUpdateAttributes;

    internal UnityAction<MyPlayerProperties> _subUpdateMyProperties;
    public UnityAction UpdateInfoMe;

    UnityAction<long, long> _subUpdateMyHp;

    UnityAction<long, long> _subUpdateMyMana;

    UnityAction<Struct_UpdateExp> _subUpdateMyEXP;

    #region Skill

    UnityAction<TreeSkilData, SkillProperties> _subUpdateMyTreeSkill;


    internal UnityAction<Dictionary<int, SkillProperties>> _subChangeEquipBiThuat;
    internal UnityAction<SkillProperties, SkillProperties, SkillProperties, TypeCharacter> _subUpdateMyBiThuat;


    UnityAction _subNewBiThuatUnlocked;


    UnityAction<int, SkillProperties, Dictionary<int, SkillProperties>> _subEquipBiThuat;


    UnityAction<List<long>, SkillProperties, SkillProperties, SkillProperties> _subUpdateUeThoSkill;

    List<long> _listSkillDe;
    UnityAction<SkillProperties, SkillProperties> _subUpdateUeThoBiThuat;

    /// <summary>
    /// Unity serializes public List&lt;long&gt; fields, so an inspector-saved list may be present
    /// before any code fills it.
    /// </summary>
    public List<long> listSkill;

    #endregion

    #region Home

    internal UnityAction<List<long>, SkillProperties, SkillProperties, SkillProperties> _subUpdateMySkill;

    UnityAction<Dictionary<int, SkillProperties>> _subChangeEquipSkill;

    UnityAction<SkillProperties, Dictionary<int, SkillProperties>> _subEquipSkill;

    #endregion

    UnityAction _subMyPlayerDie;
    Coroutine _coroutineAutoHoiSinh;

    /// <summary>
    /// A const bool is fixed when compiling, so any branch that tests it is always taken and cannot
    /// be switched off at runtime.
    /// </summary>
    private const bool DebugServerSkillCooldown = true;
    /// <summary>
    /// Declared without an initializer, so this dictionary is null until it is assigned; reading it
    /// before that throws.
    /// </summary>
    Dictionary<int, int> _currentCooldown;

    Dictionary<int, int> _maxCooldown;

    Dictionary<int, int> _indexToIdSkill;

    UnityAction<float, float, int> _subUpdateCooldownSkill;


    /// <summary>
    /// Also null until assigned, just like the skill cooldown dictionaries above.
    /// </summary>
    Dictionary<int, int> _currentCooldownBiThuat;

    Dictionary<int, int> _maxCooldownBiThuat;

    UnityAction<float, float, int> _subUpdateCooldownBiThuat;

    UnityAction _subMyPlayerRevival;

    #region Friend

    internal UnityAction<DataResponsePB.MyFriendPB> _subUpdateListFriends;
    /// <summary>
    /// Null until assigned; a lookup such as Contains on it before then throws.
    /// </summary>
    List<long> _listIdFriends;

    internal UnityAction<DataResponsePB.ListCharacterPB> _subUpdateListFriendsRequest;

    /// <summary>The friend-request list that PopupBanbeReq shows (nothing fills it yet).</summary>
    internal DataResponsePB.ListCharacterPB FriendRequestPB;

    internal UnityAction<DataResponsePB.InfoCharacterPB> _subUpdateAddFriend;

    internal UnityAction<long> _subUpdateRemoveFriend;

    /// <summary>Whether the friend screen lists friends (false: enemies); UiBanBe sets it.</summary>
    internal bool isFriend;

    /// <summary>Player id of the friend UiBanBe marks in its list, 0 for none (nothing sets it yet).</summary>
    internal long indexfriend;


    internal UnityAction<DataResponsePB.ListCharacterPB> _subUpdateListPker;
    List<long> _listIdPKer;

    #endregion

    #region Party

    PartyInfo _partyInfo;

    UnityAction<PartyInfo, bool> _subInfoParty;

    UnityAction<long, string> _subInviteToParty;

    #endregion

    #region Map

    internal UnityAction<string, int> _subUpdateInfoMiniMap;

    UnityAction<MapInfo, PlayerProperties> _subUpdateWorldMap;

    #endregion

    #region Guild

    UnityAction<DataResponsePB.ListGuildInfoPB> _subShowListGuildSearch;

    UnityAction<DataResponsePB.GuildInfoPBResponse> _subShowGuildInfo;

    DataResponsePB.GuildInfoPBResponse _guildProperties;

    UnityAction<DataResponsePB.ListCharacterPB> _subShowMemberGuild;

    UnityAction<DataResponsePB.ListCharacterPB> _subShowMemberGuildWait;

    UnityAction<DataResponsePB.ListGuildLogInfoPB> _subShowLogGuild;

    #endregion

    #region Chat

    ChatSystem _chatSystem;

    /// <summary>
    /// The chat channel PanelMiniChat sends on, kept for the session (TypeChatSend value).
    /// </summary>
    int _typeChat;

    public int GetTypeChat() => _typeChat;

    public void SetTypeChat(int typeChat) => _typeChat = typeChat;

    #endregion

    #region Npc

    UnityAction<int, int, MissionInfo> _subNpcChat;

    #endregion

    UnityAction<Dictionary<int, long>> _subTimeItems;

    UnityAction<PlayerProperties[]> _subPlayerAcceptTrade;

    UnityAction<List<Struct_InfoItemSlot>, List<Struct_InfoItemSlot>, long[], bool[]> _subPlayerLockItemTrade;

    /// <summary>
    /// Both trade collections for the other side start null, so code that runs before a trade fills
    /// them must check for null.
    /// </summary>
    List<DataResponsePB.EquipPB> _listItemsTradeOther;
    Dictionary<int, long> _listResourcesTradeOther;

    public UnityAction<string, int> _subUpdateDescMission;

    #region Nvhn

    UnityAction<Struct_MissionInfo> _subUpdateInfoMission;

    #endregion

    #region HD

    Dictionary<int, NpcChatDataJson> _npcChats;
    public Dictionary<int, NpcChatDataJson> NpcChats => _npcChats;
    /// <summary>Missions offered by each NPC (by npc id) for PopupNpcChat; nothing fills it yet.</summary>
    public Dictionary<int, NpcMissionState> NpcMissions = new Dictionary<int, NpcMissionState>();

    #endregion

    #region Tái vip

    DataResponsePB.VipDataPB _vipMain;
    public DataResponsePB.VipDataPB VipMain => _vipMain;

    UnityAction<DataResponsePB.VipDataPB> _subVIP;
    /// <summary>End times (Unix seconds) of the weekly top-up gifts the top-up tabs count down to; nothing fills them yet.</summary>
    public Dictionary<int, long> TimeGiftTuan = new Dictionary<int, long>();
    /// <summary>Whether the player's first day is over; the weekly top-up tabs wait for it. Nothing sets it yet.</summary>
    public bool IsCompleteFirstDay;

    public void AddSub_VIP(UnityAction<DataResponsePB.VipDataPB> callback)
    {
        _subVIP += callback;
    }
    public void RemoveSub_VIP(UnityAction<DataResponsePB.VipDataPB> callback)
    {
        _subVIP -= callback;
    }
    public void AddSub_PlayerAcceptTrade(UnityAction<PlayerProperties[]> callback)
    {
        _subPlayerAcceptTrade += callback;
    }
    public void RemoveSub_PlayerAcceptTrade(UnityAction<PlayerProperties[]> callback)
    {
        _subPlayerAcceptTrade -= callback;
    }

    #endregion

    #region Change Skin

    UnityAction<TypeCharacter, int> _subUpdateSkinPlayer;

    UnityAction<long, int> _subUpdateSkinDe;

    bool _isChangeSkin;

    #endregion

    #region Flag

    UnityAction<int> _subSetFlag;

    int _myFlagPk;

    #endregion

    #region Quan hệ Manager

    #region Player

    [SerializeField] PlayerManager _playerManager;

    MyPlayer _myPlayer;

    Dictionary<long, PlayerProperties> _dicPlayer;

    long PlayerId => GetMyId();

    bool _isFlipVisual;

    Dictionary<int, long> timeItemUsedsTemp;

    [SerializeField] Transform _playersHolder;

    public Transform PlayersHolder => _playersHolder;

    #endregion

    #region Enemy

    EnemyManager _enemyManager;

    /// <summary>The enemy prefab EnemyManager instantiates when its pool has none, and the holder its bullets go under.</summary>
    [SerializeField] public Enemy EnemyPrefab;

    [SerializeField] public Transform BulletHolder;

    /// <summary>How many enemies the map has (EnemyManager.RenewEnemy reads it; nothing fills it yet).</summary>
    public static int NumberEnemy;

    /// <summary>Trimmed-build mode: PanelBtnFunction then shows a fixed top-up label and asks for no top-up data (nothing sets it yet).</summary>
    public static bool OnCatBot;

    List<DataResponsePB.EnemyInfoPB> _listeneEnemyInfoPb;

    [SerializeField] Transform _enemiesHolder;

    UnityAction<float> _subUpdateHpThanThu;

    #endregion

    #region Skill Bút pháp

    SkillsManager _skillsManager;

    EffectsManager _effectsManager;

    [SerializeField]
    Transform _skillHolder;

    public Transform SkillHolder => _skillHolder;
    int _lastCastBiThuatRecordId;
    int _lastCastNhanThuatRecordId;

    /// <summary>
    /// Declared readonly and built here, so the list itself is never null and never replaced; only
    /// its contents change.
    /// </summary>
    readonly List<OutboundSkillRecordHint> _outboundSkillRecords = new List<OutboundSkillRecordHint>();

    /// <summary>
    /// Kept as a float constant so it can be compared directly with Unity's float time values; the
    /// value is ten.
    /// </summary>
    private const float OutboundSkillRecordTtlSec = 10f;

    #endregion

    #region  Cục tẩy trắng unity

    /// <summary>
    /// Holds the running coroutine so it can be passed to StopCoroutine; it is null until one is
    /// started.
    /// </summary>
    Coroutine _efxBlind;

    /// <summary>
    /// White with alpha zero draws fully transparent. Fading a sprite's colour to or from this
    /// keeps the hue white while only the opacity changes.
    /// </summary>
    Color _colorWhite = new Color(1, 1, 1, 0f);

    /// <summary>
    /// Alpha is zero, so this colour never shows, whatever its RGB part.
    /// </summary>
    Color _colorHide = new Color(0, 1, 0, 0f);

    /// <summary>
    /// Starts at zero, so no special background effect time is pending until one is set.
    /// </summary>
    int _durationTimeLeftEfxSpecialBg = 0;

    bool _runningEfxSpecialBg;

    /// <summary>
    /// This is the tweener type DOTween returns for a colour tween. Holding it lets a running fade
    /// be killed or checked before another one starts on the same renderer.
    /// </summary>
    TweenerCore<Color, Color, ColorOptions> _runColor;
    [SerializeField] Color _colorDark;
    [SerializeField] Color _colorNor;
    [SerializeField] SpriteRenderer _efxDarkSky;
    [SerializeField] SpriteRenderer _efxFlashBlind;
    [SerializeField] SpriteRenderer _efxDarkSky2;
    [SerializeField] SpriteRenderer _efxSpecialBG;

    #endregion

    #endregion

    #region Ue tho update

    Vector2 posUeThoStart;

    long idUeThoTarget;

    Transform posUeThoTarget;

    TypeTarget typeUeThoTarget;

    Vector2 posStart;

    Dictionary<long, DataResponsePB.InfoTypePB> pbListTargetCharacters;
    Dictionary<int, DataResponsePB.InfoTypePB> pbListTargetEnemies;
    Dictionary<long, DataResponsePB.InfoTypePB> pbListTargetDeTU;

    long idSkinMaster;

    Transform mainTrans;

    RectTransform _rectTransformCanvasFreeze;

    RongThanVisual _rongThanVisual;

    Dictionary<long, UeTho> _listUeTho;

    Dictionary<int, SkillProperties> _dicSkillUeThoProperties;

    long _idTargetDeTuAtk;

    bool ueThoImpact;

    /// <summary>
    /// Null until a list is created. Stopping the coroutines stored here needs the same
    /// MonoBehaviour that started them.
    /// </summary>
    List<Coroutine> runningBulletEnemyCoroutines;

    #endregion

    #region Item

    bool _pendingHoLoReward;

    UnityAction<int, int> _subUpdateNumberSlotBag;

    #endregion

    #region Map

    MapManager _mapManager;

    Dictionary<int, MapInfo> _mapInfo;

    int _idMapCurrent;

    int _channelMapCurrent;

    public int IdMapCurrent => _idMapCurrent;

    public TypeBattle TypeMapCurrent => _typeMapCurrent;

    public Dictionary<int, MapInfo> MapInfos => _mapInfo;

    /// <summary>The scene's warp gates; MapManager binds those of the open map to its edges. Set on the scene's GameManager.</summary>
    [SerializeField] public EdgeOutSide[] Gates;

    /// <summary>The day/night lighting; MapManager turns it on for maps that use day and night.</summary>
    [SerializeField] public LightController LightController;

    /// <summary>The intensity the map light goes to: the night or the day value (MapManager.Init; nothing reads it yet).</summary>
    public float targetLight2D;

    [SerializeField] public float nightLightIntensity;

    [SerializeField] public float dayLightIntensity;

    /// <summary>Parallel-for job list: its length and how many jobs were added to it (MapManager's layers; nothing reads them yet).</summary>
    public int JobListLength, JobCount;

    public void RunJobListParallelFor(int length)
    {
        JobListLength = length;
        JobCount = 0;
    }

    bool _openAuto;

    [SerializeField]
    Transform _mapHolder;

    NpcVisual _npcEvent;

    HandleJoinMap _handleJoinMap;

    int _countEnemyInChienDich;

    bool _showBoss;

    #endregion

    #region Target

    Dictionary<EffectType, int> _idSkillEfx;

    OnClickManager _onClickManager;

    float _radiusCheckTarget;

    long _lastFrameCheckTarget;

    long _lastFrameCheckTargetPk;

    bool _isPlayer;

    bool _isEnemy;

    bool _isDetu;

    #endregion

    long _lastTickTeleport;

    #region Inventory

    ItemManager _itemManager;

    UnityAction<EquipData, ItemState, long, long> _subUpdateShowInfoItem;

    [SerializeField]
    Transform _holderItemDrop;

    ItemDropManager _itemDropManager;

    /// <summary>
    /// The ground drops by server item id, as the item-drop manager tracks them.
    /// </summary>
    public Dictionary<long, ItemDropOnGround> dropItems => _itemDropManager.DropItems;

    /// <summary>
    /// Sorting layer index handed to the next ground drop; ItemDropManager cycles it through 20..31.
    /// </summary>
    public int IndexlayerItemDrop = 20;

    #endregion

    #region Cài đặt

    [SerializeField]
    SettingManager _setting;

    UnityAction<bool> _subStopAuto;
    UnityAction<bool> _subShowPetGlobal;

    #endregion

    #region Mission

    MissionData _missionMain;

    MissionHiddenData _missionHiddenData;

    MissionDailyData _missionDaily;

    int _slNVDaXong;

    #endregion

    #region Pet

    PetManager _petManager;

    #endregion

    #region Setting

    UnityAction<float> _subCdBtnUseHp;

    UnityAction<int> _subUpdateDanhHieu;

    UnityAction<List<int>> _subReceiveDanhHieuList;

    string _nameServerCurrent;
    UnityAction<bool> _subShowBieuTuongGiaToc;
    UnityAction<bool> _subShowBangten;
    UnityAction<bool> _subShowAura;
    UnityAction<bool> _subShowDiChuyenAnalog;
    UnityAction<bool> _subShowDanhHieu;

    #endregion

    #region Kim Lân Cảnh

    /// <summary>
    /// Keyed by long, so each key maps to at most one visual; adding a key a second time with Add
    /// throws.
    /// </summary>
    Dictionary<long, RongThanVisual> _mapRong;

    List<RongThanVisual> _listRong;

    #endregion

    #region Ue Tho

    UeThoManager _ueThoManager;

    UnityAction<Dictionary<int, long>> _subUpdateSkillEquipUeTho;

    long _idTargetDe;

    UnityAction<TreeSkilData, SkillProperties> _subUpdateUeThoTreeSkill;

    UnityAction<Dictionary<int, long>> _subUpdateSkillEquipMain;

    #endregion

    #region Vật thể diệt hồn trong map

    List<VeTinhObj> _veTinhObjInMap;

    #endregion

    #region Sưu Tầm

    UnityAction<int[]> _subSuuTam;

    /// <summary>
    /// Array is null until assigned; its length is not fixed by this declaration.
    /// </summary>
    int[] _suuTam;

    #endregion

    #region Đấu thần

    DataResponsePB.DauThanPB _dauThan;

    UnityAction<DataResponsePB.DauThanPB> _subDauThan;

    int _matDiCuoi;

    UnityAction<int> _subLvDauThan;

    #endregion

    UnityAction<string> subNamePlayer;
    UnityAction<DataResponsePB.HoaHongDataPB> _hoaHongData;

    UnityAction<long> _valueCurHoaHong;

    #region Warning

    List<GameObject> _listWarning;

    #endregion

    #region Bộ sưu tập

    UnityAction<DataResponsePB.GalleryPB> _subInfoBSTSuphu;

    DataResponsePB.GalleryPB _galleryPbSP;

    UnityAction<DataResponsePB.GalleryPB> _subInfoBSTDeTu;
    DataResponsePB.GalleryPB _galleryPbDT;
    #endregion

    #region Mở hòm đá vỡ lên

    List<FxDatDaBayLen> _listFxDatDa;

    #endregion

    int _khoBauBiThuatRollCount;

    // Added for BossTgFideThongTin, PopupDauThan, PopupNangCapDauThan
    /// <summary>
    /// The phó bản reward table the boss info tabs list their rewards from.
    /// </summary>
    public PhoBanConfig PhoBanConfig { get; } = new PhoBanConfig();

    /// <summary>
    /// Asks to enter the event battle of that type (the boss info tabs' join button).
    /// </summary>
    public void DoStarProcedureGame(TypeBattle typeBattle)
    {
        NetworkManager.Instance.SendOut(new DataResponsePB.PBInt { Value = (int)typeBattle }, NetworkManager.GameServerTarget, CMDClient.JOIN_EVENT_BATTLE);
    }

    // Added for ChienDichInfo
    public const int MaxMasterLevel = -1; // No value in the sources.

    /// <summary>
    /// The player's cultivation (reincarnation) level, which the campaign maps require; no message
    /// of this version carries it, so it stays 0.
    /// </summary>
    private int levelReincarnate;

    public int GetLevelReincarnate()
    {
        return levelReincarnate;
    }

    // Added for PopupDauThan, PopupNangCapDauThan
    /// <summary>
    /// The guild's members (their GuildPosition and ids), for the screens that check the player's
    /// own position; nothing of this version stores the member list yet.
    /// </summary>
    public List<DataResponsePB.InfoCharacterPB> GuildMembers { get; } = new List<DataResponsePB.InfoCharacterPB>();

    /// <summary>
    /// The tree-upgrade boosts already paid for this level (b: silver, g: gold; 1 = active); null
    /// until a reply sets it, and nothing of this version sets it yet.
    /// </summary>
    public DauNangThan dauNangThan;

    /// <summary>
    /// Asks how many trees can be harvested with that harvest type (0 normal, 1 quick); onReply gets
    /// the tree count, the harvestable count and the diamond cost from the reply.
    /// </summary>
    public void SendHarvestStateRequest(int type, System.Action<int, int, int> onReply)
    {
        System.Action<object> once = null;
        once = (object resp) =>
        {
            MessageCenter.Instance.RemoveHandler(CMDClient.DAU_THAN_HARVEST_STATE, once);
            var pb = (DataResponsePB.PBIntIntIntInt)resp;
            onReply(pb.Value1, pb.Value2, pb.Value3);
        };
        MessageCenter.Instance.AddHandler(CMDClient.DAU_THAN_HARVEST_STATE, once);
        NetworkManager.Instance.SendOut(new DataResponsePB.PBInt { Value = type }, NetworkManager.GameServerTarget, CMDClient.DAU_THAN_HARVEST_STATE);
    }

    /// <summary>
    /// Harvests the trees with that harvest type; onDone runs on the server's reply.
    /// </summary>
    public void SendHarvestRequest(int type, System.Action onDone)
    {
        System.Action<object> once = null;
        once = (object resp) =>
        {
            MessageCenter.Instance.RemoveHandler(CMDClient.DAU_THAN_HARVEST, once);
            onDone();
        };
        MessageCenter.Instance.AddHandler(CMDClient.DAU_THAN_HARVEST, once);
        NetworkManager.Instance.SendOut(new DataResponsePB.PBInt { Value = type }, NetworkManager.GameServerTarget, CMDClient.DAU_THAN_HARVEST);
    }

    /// <summary>
    /// Upgrades the tree: the costs are the level row's (the server holds the same table), so only
    /// the chosen boosts and the lucky-seed count go out.
    /// </summary>
    public void SendUpgradeTreeRequest(long idTree, int kcThuHoach, long vangThuHoach, long numberBac, bool useBac, bool useVang, long luckySeeds, bool useCoMayMan)
    {
        NetworkManager.Instance.SendOut(new DataResponsePB.PBIntIntIntInt { Value1 = useBac ? 1 : 0, Value2 = useVang ? 1 : 0, Value3 = useCoMayMan ? 1 : 0, Value4 = (int)luckySeeds }, NetworkManager.GameServerTarget, CMDClient.DAU_THAN_UPGRADE);
    }
}
