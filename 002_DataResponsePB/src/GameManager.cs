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
    Auto_NVHN _autoNvhn = new Auto_NVHN();
    Auto_NVC _autoNvc = new Auto_NVC();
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

    /// <summary>The friend-request list that PopupBanbeReq shows (LIST_INVITE_FRIEND fills it; empty until then).</summary>
    internal DataResponsePB.ListCharacterPB FriendRequestPB = new DataResponsePB.ListCharacterPB();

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

    ChatSystem _chatSystem = new ChatSystem();

    /// <summary>The chat kept this session: the mini chat subscribes to it, the chat handlers add to it.</summary>
    public ChatSystem ChatSystemRef => _chatSystem;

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

    // The NPC chat table ("NpcChats"), by chat id.
    Dictionary<int, NpcChatDataJson> _npcChats = ConfigJson.Get<Dictionary<int, NpcChatDataJson>>("NpcChats");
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
    /// <summary>The server's VIP and top-up state (VIP_DATA): kept, and handed to the top-up screens.</summary>
    public void CallSub_VIP(DataResponsePB.VipDataPB pb)
    {
        _vipMain = pb;
        _subVIP?.Invoke(pb);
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

    // The map table ("MapInfos"), by map id.
    Dictionary<int, MapInfo> _mapInfo = ConfigJson.Get<Dictionary<int, MapInfo>>("MapInfos");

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

    // Gallery state MyInventory.UpdateInfoBSTSuPhu / UpdateInfoBSTDT copy from the GalleryPB.
    public int idGroup3;
    public int idGroup4;
    public int champion;
    public int elite;
    public int NienVatDaiSyvaza;
    public List<int> DsNienVatDaiSyvaza;
    public int starVoCuc;

    // The pickup effect of a rare ground item: the item-pickup sound.
    public void ShowPickupItemEffect(Enum_ItemEquipQuality quality)
    {
        AudioManager.Instance.PlayNhatDo();
    }

    /// <summary>
    /// Guild and party join requests, each a JSON ListCharacterPB (GUILD_MEMBER_WAIT and
    /// PLAYER_GET_DON_XIN_TO_DOI fill them).
    /// </summary>
    public string DataPlayerRequestGiaTocJson;
    public string DataPlayerRequestPartyJson;

    /// <summary>
    /// The guild flags a new guild can pick (price and buff of each), from the table "ListGuildFlagInfoCfg".
    /// </summary>
    public List<JsonGuildFlagInfo> ListGuildFlagInfoCfg = ConfigJson.Get<List<JsonGuildFlagInfo>>("ListGuildFlagInfoCfg");

    /// <summary>The campaign's phó bản maps, one status per map (nothing fills it yet).</summary>
    public List<DataResponsePB.InfoPhoBanPB> ListMapLevel = new List<DataResponsePB.InfoPhoBanPB>();

    /// <summary>
    /// Minutes before a campaign dungeon's end from which joining opens, first entry first
    /// (nothing fills it yet).
    /// </summary>
    public List<int> TimeActiveListChienDichDungeon = new List<int>();

    /// <summary>Reward tables of the phó bản and boss events.</summary>
    public PhoBanConfig PhoBanConfig = new PhoBanConfig();

    /// <summary>Asks the server to enter a battle of the given kind.</summary>
    public void DoStarProcedureGame(TypeBattle typeBattle)
    {
        NetworkManager.Instance.SendOut(new DataResponsePB.PBInt { Value = (int)typeBattle }, NetworkManager.GameServerTarget, CMDClient.JOIN_BATTLE);
    }

    /// <summary>
    /// Sends one trade action (step: 4 puts a bag item in, 5 takes it back out, 7 accepts) with
    /// both players and the item ids concerned; the step is not carried by TradeDataPB.
    /// </summary>
    public void Action_Trade(int step, long[] myIds, long[] targetIds, int[] itemIds, long[] golds)
    {
        var pb = new DataResponsePB.TradeDataPB { Player1 = myIds[0], Player2 = targetIds[0] };
        foreach (var itemId in itemIds) pb.mapVatPham1s[itemId] = 1;
        // The gold put in, as the ProtoBuf.ItemType.VANG entry.
        if (golds.Length > 0) pb.mapVatPham1s[(int)ProtoBuf.ItemType.VANG] = golds[0];
        NetworkManager.Instance.SendOut(pb, NetworkManager.GameServerTarget, CMDClient.ACTION_TRADE);
    }

    /// <summary>NPC whose map detail marks a kick; PopupNpcChat resets it to -1 when a chat opens.</summary>
    public int npcIdShowMapDetailKick = -1;
    /// <summary>Set while moving into the clan scene; talking to NPC 1 clears it.</summary>
    public bool _IsMoveSceneIsClan;
    /// <summary>1 while auto-training is on (PopupNpcChat's start/cancel training label); nothing fills it yet.</summary>
    public int IS_AUTO_TRAIN;
    /// <summary>The own pet's caption and absorb value that PopupNpcChat's action 7 shows; nothing fills them yet.</summary>
    public string MyPetCaption;
    public long MyPetAbsorp;
    /// <summary>Daily-quest reset state; TabNhiemVu sets 3 when a quest is skipped.</summary>
    public int ResetNvHangngay;
    /// <summary>True while the player moves to the quest target (Onclick_DiChuyen).</summary>
    public bool isMove;

    /// <summary>Moves the player to the map of the current main quest (TabNhiemVu's go button).</summary>
    public void Onclick_DiChuyen()
    {
        int idMap = MissionData?.GetIdMapMissionCurrent() ?? 0;
        if (idMap > 0)
        {
            isMove = true;
            SendJoinMapById(idMap);
        }
    }

    /// <summary>Stops the move to the quest target.</summary>
    public void Dungtung_DichChuyenBot()
    {
        isMove = false;
    }
    public int ChannelMapCurrent => _channelMapCurrent;
    /// <summary>World-map pictures by map Z_Key; nothing fills the table yet.</summary>
    public readonly Dictionary<string, MapWorldAsset> MapWorldAssets = new Dictionary<string, MapWorldAsset>();

    public MapWorldAsset Get_MapWorldAsset(string z_key)
    {
        return z_key != null && MapWorldAssets.TryGetValue(z_key, out MapWorldAsset asset) ? asset : null;
    }

    /// <summary>The dialogue record of an NPC (its id and name), or null when none is loaded.</summary>
    public NpcChatDataJson GetNpcCardInfoById(int npcId)
    {
        if (_npcChats == null) return null;
        foreach (NpcChatDataJson chat in _npcChats.Values)
        {
            if (chat.npcId == npcId) return chat;
        }
        return null;
    }

    /// <summary>Asks for the own senzu-tree (đậu thần) info again (INFO_DAU_THAN).</summary>
    public void GetMyDauThanInfo()
    {
        NetworkManager.Instance.SendOut(NetworkManager.GameServerTarget, CMDClient.INFO_DAU_THAN);
    }

    /// <summary>Asks for the own card info (GET_MY_CARD_INFO).</summary>
    public void GetMyCardInfo()
    {
        NetworkManager.Instance.SendOut(NetworkManager.GameServerTarget, CMDClient.GET_MY_CARD_INFO);
    }

    UnityAction<SubMenuType> _subOpenSubMenu;

    public void AddSub_OpenSubMenu(UnityAction<SubMenuType> callback)
    {
        _subOpenSubMenu += callback;
    }

    public void RemoveSub_OpenSubMenu(UnityAction<SubMenuType> callback)
    {
        _subOpenSubMenu -= callback;
    }

    public void CallSub_OpenSubMenu(SubMenuType type)
    {
        _subOpenSubMenu?.Invoke(type);
    }

    /// <summary>Horizontal shift of the game's world; the sources give none, so nothing is shifted.</summary>
    public const float HorizontalGame = 0f;

    /// <summary>Kind of the dragon forest (2 blue, 3 gold, else red). Nothing fills it in this version yet.</summary>
    public int forestType;

    /// <summary>Dragon colour of the next map ("RED", "BLUE", "GOLD"), set as the dragon flies off.</summary>
    public string TypeMapRong;

    public void SetTypeMap(string typeRong)
    {
        TypeMapRong = typeRong;
    }

    /// <summary>The own player's skills by id. Nothing fills it in this version yet.</summary>
    Dictionary<int, SkillProperties> _dicMySkillProperties = new Dictionary<int, SkillProperties>();

    /// <summary>The own player's skill of that id, or null.</summary>
    public SkillProperties GetSkillAttackDataById(int idSkill)
    {
        return _dicMySkillProperties.TryGetValue(idSkill, out SkillProperties p) ? p : null;
    }

    /// <summary>The world-boss data the boss screens show, as INFO_WORLDBOSS last brought it.</summary>
    public DataResponsePB.BossWordlInfoPB BossData;

    /// <summary>Which boss lives on which map, with its skin. Nothing fills it in this version yet.</summary>
    public MapBossData MapBoss = new MapBossData();

    /// <summary>The monster table (ids, skins, names).</summary>
    public List<DataResponsePB.EnemyInfoPB> GetEnemyInfos()
    {
        return _enemyManager.GetEnemyInfos();
    }

    /// <summary>Joins the map of that boss; a boss on no known map sends nothing.</summary>
    public void SendTeleMapBoss(int bossId)
    {
        MapBossInfo info = MapBoss.listMap.Find(m => m.bossId == bossId);
        if (info != null)
        {
            SendJoinMapById(info.mapId);
        }
    }

    /// <summary>Distance from the own player to the player with that id.</summary>
    public float DistanceBetweenMe2Player(long playerId)
    {
        return Vector2.Distance(GetMyPosPlayer(), (Vector2)GetPosPlayerById(playerId));
    }

    /// <summary>Removes the other players and the current map.</summary>
    public void ClearMap()
    {
        _playerManager.RemoveAllPlayer();
        if (_mapManager != null)
        {
            Destroy(_mapManager.gameObject);
            _mapManager = null;
        }
    }
    /// <summary>The home map PopupTeleNRNamek's Namek dragon-ball rooms are joined on. No id in the sources.</summary>
    public const int HOME_MAP = -1;

    /// <summary>
    /// Asks to be revived (REVIVAL) from DiePopup: vip spends the revive item (value 1 with the x2
    /// item), otherwise the free revival. The request's body is not in the sources, so only the
    /// code is sent.
    /// </summary>
    public void SendRevival(bool vip, long idPlayer, int value)
    {
        NetworkManager.Instance.SendOut(NetworkManager.GameServerTarget, CMDClient.REVIVAL);
    }

    /// <summary>
    /// The other client's string command (DiePopup sends "FW" when the death screen opens). This
    /// game's protocol has no string commands and no code for it, so nothing is sent.
    /// </summary>
    public void SendDataGame(string command)
    {
    }

    /// <summary>The friend last dealt with, named in ItemDropManager's drop notice; nothing sets it in this version.</summary>
    public DataResponsePB.InfoCharacterPB lastPlayerFriend;

    /// <summary>The live enemies' objects, in the enemy manager's order.</summary>
    public List<GameObject> MyEnemyObjects => _enemyManager == null ? new List<GameObject>() : _enemyManager.ConvertAll(e => e.gameObject);

    /// <summary>The enemy at that place in the enemy manager, or null past its end.</summary>
    public Enemy GetEnemyFromIndex(int index) => _enemyManager != null && index >= 0 && index < _enemyManager.Count ? _enemyManager[index] : null;

    /// <summary>The local player's open eye frames (ItemDropManager.CheckEnemyShowSpineNear).</summary>
    public VisionPlayer VisionPlayer { get; } = new VisionPlayer();

    /// <summary>The current map's eye frames, one per eye; nothing fills them in this version.</summary>
    public List<VisionEyeData> eyeFramesMyMap = new List<VisionEyeData>();

    /// <summary>The first mission the NPC offers (MapManager.UpdateMarkNpc), from NpcMissions.</summary>
    public bool GetNPCByID(int idNpc, out NpcMissionJson npc)
    {
        npc = null;
        if (NpcMissions.TryGetValue(idNpc, out NpcMissionState state))
        {
            foreach (NpcMissionJson mission in state.missions.Values)
            {
                npc = mission;
                break;
            }
        }
        return npc != null;
    }

    /// <summary>Whether the main camera is there and drawing (MapManager strips the map only then).</summary>
    public bool IsScreenCenterCameraAllowedToDraw() => Camera.main != null && Camera.main.enabled;

    /// <summary>Start value of EnemyManager's tick counter, which nothing reads. No value in the sources.</summary>
    public const int TIME_MAX_ENEMY_TICK_UPDATE = 0;

    /// <summary>Holder of the target marks EnemyManager's teleport effect pools; set in the scene.</summary>
    public Transform POOL_TRANSFROM_AVATAR;

    /// <summary>The enemy last selected (EnemyManager.OnEnemySelected; cleared by OffEnemySelected).</summary>
    public Enemy TargetEnemy;

    /// <summary>Set when an enemy attacks or casts (EnemyManager); nothing reads it in this version.</summary>
    public static bool TurnEnemy;

    /// <summary>Whether the player turned / moved to another grid cell since the last frame, and that cell (EnemyManager.CheckEnemyShowSpineNear); nothing sets them in this version.</summary>
    public bool IsChangeDirectionItem;
    public bool IsChangePlayerOnGrid;
    public Vector2 MyPosOnGrid;

    /// <summary>The current map's info (NpcVisual.UpdateMark), or null before a map is joined.</summary>
    public MapInfo MapProperties => MapInfos != null && MapInfos.TryGetValue(IdMapCurrent, out MapInfo info) ? info : null;

    /// <summary>A mission step's info by its id, from the current mission's steps.</summary>
    public ChildMissionInfo GetChildMissionInfo(int childMissionId) => GetMissionInfoCurrent()?.listChildMission?.Find(x => x.id == childMissionId);

    /// <summary>How many areas (channels) the current map has, for TabAuto's channel picker; nothing fills it in this version.</summary>
    public int MAP_COUNT;

    /// <summary>Whether the player is on the world map (TabAuto); nothing sets it in this version.</summary>
    public bool WorldMap;
    /// <summary>
    /// Run with the support item's new count after a KhoBauBiThuat roll (the open popup sets it).
    /// </summary>
    public System.Action<long> UPdateAfterVequay;

    /// <summary>
    /// Sends a request whose body is a JSON text (KhoBauBiThuat's roll).
    /// </summary>
    public void SendServerByNamekeyNew(int cmd, string json)
    {
        NetworkManager.Instance.SendOut(new DataResponsePB.PBString { Value = json }, NetworkManager.GameServerTarget, cmd);
    }

    /// <summary>
    /// Sends a command whose body is a list of ints (PopupPhuPhepSaoDen's buff choice).
    /// </summary>
    public void SendCommon(int cmd, List<int> values)
    {
        NetworkManager.Instance.SendOut(new DataResponsePB.ListLongPB { Lists = values.ConvertAll(v => (long)v).ToArray() }, NetworkManager.GameServerTarget, cmd);
    }

    /// <summary>
    /// Every item definition of the item table.
    /// </summary>
    public IEnumerable<ItemInfo> AllItemInGame => ItemManager.itemInfos.Values;

    public const int DalenhID = -1; // No id in the sources.

    /// <summary>
    /// Sends the gems (equipment ids) to merge.
    /// </summary>
    public void SendMeltdownEquipment(List<long> ids)
    {
        NetworkManager.Instance.SendOut(new DataResponsePB.ListLongPB { Lists = ids.ToArray() }, NetworkManager.GameServerTarget, CMDClient.GHEP_NGOC);
    }

    /// <summary>
    /// Secret skills chosen for the slots, sent together by SendSkill.
    /// </summary>
    readonly List<SkillProperties> _pendingSkills = new List<SkillProperties>();

    /// <summary>
    /// Each hero's secret skills by slot; nothing fills it yet.
    /// </summary>
    public Dictionary<TypeCharacter, SkillProperties[]> _skillCharacters = new Dictionary<TypeCharacter, SkillProperties[]>();

    public void ResetSkillState()
    {
        _pendingSkills.Clear();
    }

    public void SetSkill(SkillProperties skill)
    {
        _pendingSkills.Add(skill);
    }

    /// <summary>
    /// Sends the chosen secret skills (their types).
    /// </summary>
    public void SendSkill()
    {
        NetworkManager.Instance.SendOut(new DataResponsePB.ListLongPB { Lists = _pendingSkills.ConvertAll(s => (long)s.TypeSkill).ToArray() }, NetworkManager.GameServerTarget, CMDClient.SET_BI_THUAT);
    }

    public void ReSetLevelSkill(int idSkill)
    {
        NetworkManager.Instance.SendOut(new DataResponsePB.PBInt { Value = idSkill }, NetworkManager.GameServerTarget, CMDClient.RESET_LEVEL_BI_THUAT);
    }

    public SkillProperties[] GetSkillCharacter(TypeCharacter typeCharacter)
    {
        return _skillCharacters.TryGetValue(typeCharacter, out SkillProperties[] skills) ? skills : new SkillProperties[0];
    }
    /// <summary>
    /// The lucky wheel's last data from the server (VONG_QUAY_DATA, GameSocketHandler.VongQuayData).
    /// </summary>
    public DataResponsePB.VongQuayDataPB VongQuayData;

    /// <summary>
    /// Art of the wheel's gift sets, one entry per element (nothing fills it yet).
    /// </summary>
    public List<GiffTypeConfig> giffType = new List<GiffTypeConfig>();

    // No id in the sources.
    public const int ID_VE_QUAY = -1;

    /// <summary>Item id of the wheel's roll ticket.</summary>
    public int GetGiftId()
    {
        return ID_VE_QUAY;
    }

    /// <summary>The event bosses' rewards and the event boss ids (nothing fills them yet).</summary>
    public GifOfOrderData gifOfOrderData = new GifOfOrderData();
    public List<int> eventBossId = new List<int>();
    // Key of the advent boss's art among the local images (the sources hold no other name).
    public const string KEY_BOSS_AD_VENT = "KEY_BOSS_AD_VENT";
    /// <summary>
    /// Sends a chat line on a channel (CHAT); ChatPB carries sender, channel and text only.
    /// </summary>
    public Cysharp.Threading.Tasks.UniTask SendChat(long playerId, string nameChat, string content, int type)
    {
        NetworkManager.Instance.SendOut(new DataResponsePB.ChatPB { playerId = playerId, nameChat = nameChat, Content = content, Type = type }, NetworkManager.GameServerTarget, CMDClient.CHAT);
        return Cysharp.Threading.Tasks.UniTask.CompletedTask;
    }

    /// <summary>
    /// The logged-in account (user name, id); no message of this version fills it yet.
    /// </summary>
    public static DataResponsePB.PlayerInfoPB PlayerDataPB = new DataResponsePB.PlayerInfoPB();

    /// <summary>
    /// Where the account logs in from; nothing sets it in this version, so it stays None.
    /// </summary>
    public static Platform_online Platform;
    /// <summary>
    /// Exchange of fragments (itemSub) for a halo or item (itemSubType); types 0 = halo, 1 = item.
    /// No message or command code in the sources carries this exchange, so nothing is sent yet.
    /// </summary>
    public void ConvertSubItemToHalo(int itemSub, int itemSubType, int types)
    {
    }

    // (TabNangCap.cs)
    /// <summary>
    /// Raised when an upgrade tab offers its material (tinh thach) slot; the argument names the tab.
    /// </summary>
    public event System.Action<string> OnOpenTabTinhThach;

    public void OnOpenTabTinhThachEvent(string tab)
    {
        OnOpenTabTinhThach?.Invoke(tab);
    }

    /// <summary>
    /// Equipment upgrade request of TabNangCap (EQUIP_UPGRADE; the reply is UpgradeEquipResponsePB).
    /// No request message in the sources carries all its fields: it goes as a PBLongBoolInt of the
    /// item id, the luck-charm flag and the current level; the price and gems are not carried.
    /// </summary>
    public void SendCuongHoaEquip(CuongHoaEquipReq req)
    {
        NetworkManager.Instance.SendOut(new DataResponsePB.PBLongBoolInt { Value1 = req.itemID, Value2 = req.isBgCoHoi, Value3 = req.currenLevel }, NetworkManager.GameServerTarget, CMDClient.EQUIP_UPGRADE);
    }

    // (TabUeTho.cs)
    /// <summary>
    /// The player's disciple; UeThoManager holds only one, so it is also the highest.
    /// </summary>
    public DeTuData GetMaxHighestScoreDetu()
    {
        return _ueThoManager?.MyDeTuData;
    }

    /// <summary>
    /// Kind of scene the player is in; nothing sets it yet, so it stays None.
    /// </summary>
    public SceneType CurrentSceneType;

    public void LeaveCurrentScene()
    {
        CurrentSceneType = SceneType.None;
    }

    /// <summary>
    /// Takes the player's disciple off the map.
    /// </summary>
    public void UnsetDeTu()
    {
        _ueThoManager?.RemoveUeTho(GetMyId());
    }

    int _previewSwordSkin;
    int _previewBodySkin;

    /// <summary>
    /// Preview of a sword / body skin (disciple tab) on the player's equipment visual; the other
    /// part keeps its last preview.
    /// </summary>
    public void ChangeSkinSword(int skinKey, int classId, int level, int aniView)
    {
        _previewSwordSkin = skinKey;
        MyPlayerRef?.UpdateEquipVisual(_previewSwordSkin, _previewBodySkin);
    }

    public void ChangeSkinBody(int skinKey, int classId, int level, int aniView)
    {
        _previewBodySkin = skinKey;
        MyPlayerRef?.UpdateEquipVisual(_previewSwordSkin, _previewBodySkin);
    }

    /// <summary>
    /// The animation view of the given index on the player; the player has one view, so the index.
    /// </summary>
    public int GetAniView(int index)
    {
        return index;
    }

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

    /// <summary>
    /// The satellite table and the satellite icon table (config rows); nothing of this version fills
    /// them yet.
    /// </summary>
    public List<VeTinhMap> VE_TINH { get; } = new List<VeTinhMap>();
    public List<IconVeTinhInfo> ICON_VE_TINH { get; } = new List<IconVeTinhInfo>();

    /// <summary>The satellite row of that id; false when the table has none.</summary>
    public bool GetVeTinhByID(int id, out VeTinhMap veTinh)
    {
        veTinh = VE_TINH.Find(v => v.id == id);
        return veTinh != null;
    }

    /// <summary>The satellite icon row of that id; false when the table has none.</summary>
    public bool GetIconVeTinhByID(int id, out IconVeTinhInfo icon)
    {
        icon = ICON_VE_TINH.Find(v => v.id == id);
        return icon != null;
    }

    /// <summary>Loads the satellite sprite of that name from Resources and hands it to onLoaded.</summary>
    public System.Collections.IEnumerator LoadIconVeTinh(string icon, UnityAction<Sprite> onLoaded)
    {
        onLoaded(LoadPrefab.Instance.Load<Sprite>(icon));
        yield break;
    }

    /// <summary>The item-use action an achievement row fills before collecting (its items and count).</summary>
    public DataResponsePB.UseItemActionPB useItemActionPB;

    /// <summary>Collects the reward of the achievement of that id (COLLECT_SYVAZA_TUU).</summary>
    public void CollectAchievementRequest(int id)
    {
        NetworkManager.Instance.SendOut(new DataResponsePB.PBInt { Value = id }, NetworkManager.GameServerTarget, CMDClient.COLLECT_SYVAZA_TUU);
    }
    /// <summary>Whether a boss hit from the local player is waiting for its reply; a rock platform resists knockback meanwhile (nothing sets it in this version).</summary>
    public bool _bossHitFromPlayerPending;
}
