/*
 * Shared client-side enums and small input and movement structs. The enums cover character states,
 * mission tutorial steps, error message kinds, bag display and sort modes, debug channel keys and
 * guild log types. FrameInput holds one frame of player input. GOMoveState stamps a position and
 * velocity with a tick. HandleInputRemote pairs a FrameInput with a tick of its own, since
 * FrameInput has no tick field.
 */
using UnityEngine;
using UnityEngine.UI;

public enum Enum_StateUeTho 
{
    None,
    Dispose,
    Idle,
    Flow,
    Run,
    Attack,
    Die,
    Hit,
    Stun,
    Fly
}
/// <summary>
/// Numbering starts at 1, so default(Enum_Step_Mission_1), which is 0, matches no named member.
/// </summary>
public enum Enum_Step_Mission_1
{
    INFO_MISSION = 1,
    TAB_AUTO = 2,
    MENU_NHAN_VAT = 3,
    TAB_NHIEM_VU = 4,
    TAB_TIN_NHAN = 5,
    TAB_TINH_NANG = 6,
}

/// <summary>
/// Value 8 is skipped, so casting 8 to this enum gives an unnamed value.
/// </summary>
public enum Enum_TypeMsgError
{
    UNKNOW = 0,
    LOGIN_FAIL = 1,
    CREATE_CHARACTER_FAIL = 2,
    JOIN_MAP_FAIL = 3,
    LOG_OUT = 4,
    REVIVAL_FAIL = 5,
    UP_DIEM_TIEM_NANG_FAIL = 6,
    ATTACK_FAIL = 7,
    TO_DOI = 9,
    MISSION = 10,
    BI_THUAT = 11,
    BATTLE_MAP = 12,
    GUILD_REPORT = 13,
    NANG_NGOC_RESULT = 14
}

public enum Enum_TypeShowHanhTrang
{
    TuiDoNhanVat_SortAll = 0,
    TuiDoNhanVat_SortEquip = 1,
    TuiDoNhanVat_SortItem = 2,
    TuiDoNhanVat_SortBook = 3,
    TuiDoNhanVat_SortEvent = 4,

    /// <summary>
    /// Each TuiDoDeTu member equals the TuiDoNhanVat member with the same suffix plus 100; for
    /// example, SortBook is 3 in one group and 103 in the other.
    /// </summary>
    TuiDoDeTu_SortAll = 100,
    TuiDoDeTu_SortEquip = 101,
    TuiDoDeTu_SortItem = 102,
    TuiDoDeTu_SortBook = 103,
    TuiDoDeTu_SortEvent = 104,
}

public enum Enum_TypeSortHuongDan
{
    All = 0,
    TrangBi = 1,
    SuKien = 2,
    Thuoc = 3
}

public struct FrameInput
{
    public Vector2 Move;
    public bool JumpDown;
    public bool JumpHeld;
    public bool DashDown;
    public bool Atk0Down;
    public bool Atk1Down;
    public bool Atk2Down;
    public bool Atk3Down;
    public bool Atk4Down;
    public bool Atk5Down;
    public bool JumpUp;
    public bool FlyPressed;
    public bool FlyDown;
    public bool FlyUp;
    public bool Key;
    public bool KeyDown;
    public bool KeyUp;
    /// <summary>The raw move axes, where Move keeps only their signs.</summary>
    public Vector2 OriginMove;
}

public struct GOMoveState
{
    public long Tick;
    public Vector2 Position;
    public Vector2 Velocity;
}


/// <summary>
/// The Tick here sits beside the input, as in GOMoveState.
/// </summary>
public struct HandleInputRemote
{
    public FrameInput Input;
    public long Tick;
}

/// <summary>Key kênh debug.</summary>
public enum GameDebugCategory
{
    BagUiUpdateList,
    BagUiRemoveSlot,
    BagUiSlotLayout,
    BagUiSortNhanVat,
    BagUiSortDeTu,
    BagUiIndexOutOfRange,
    BagUiEquipDataNull,
    BagDataDesync,
    BagInit,
    BagResourceLookup,
    BagFull,
    BagItemSlot,
    SkinFlow,
    SkillBiThuat,
    SkillNhanThuat,
    SkillSystem,
    SkillCast,
    AutoFarm,
    NetworkSendFail,
    NetworkHandler,
    CombatFacing,
    AgentFileLog,
}
/// <summary>Key kênh debug túi đồ.</summary>
public enum HanhTrangDebugCategory
{
    UiUpdateList,
    UiRemoveSlot,
    UiSlotLayout,
    UiSortNhanVat,
    UiSortDeTu,
    UiIndexOutOfRange,
    UiEquipDataNull,
    DataDesync,
    InitBag,
    ResourceLookup,
    BagFull,
    ItemSlot,
}

public enum GuildLogType
{
    CREATE_GUILD = 1,
    JOIN_GUILD = 2,
    EXIT_GUILD = 3,
    KICK_PLAYER = 4,
    CHANGE_TYPE_MEMBER = 5,
    DONG_GOP = 6,
    GUILD_UP_LEVEL = 7,
    EDIT_GUILD = 8,
    UNLOCK_TECH = 9,
    UPGRADE_TECH_SUCCESS = 10,
    UPGRADE_TECH_FAIL = 11,
}
