/// <summary>
/// Collects enums whose members carry explicit, often sparse integer values, so a cast to or from
/// int yields exactly the listed number and gaps simply have no name; the few enums without
/// explicit values number their members from 0 in declaration order.
/// </summary>
public enum TypeEquip : int
{
    None = 0,
    VU_KHI = 1000,
    MU = 2000,
    QUAN = 3000,
    AO = 4000,
    GIAY = 5000,
    NHAN = 6000,
    GANG = 7000,
    NGOC = 8000,
    AoChoang = 9000,
    TrangPhuc = 10000,
    Pet = 11000,
    ThuCuoi = 12000,
    DanhHieu = 13000,
    NGOC_KHAM = 14000,
    VeKhanGia = 15000,
    /// <summary>
    /// From here each entry equals its counterpart above plus 30000, e.g. MU 2000 becomes
    /// E_MU_DE_TU 32000, and E_DE_TU 30000 pairs with None 0.
    /// </summary>
    E_DE_TU = 30000,
    E_VU_KHI_DE_TU = 31000,
    E_MU_DE_TU = 32000,
    E_QUAN_DE_TU = 33000,
    E_AO_DE_TU = 34000,
    E_GIAY_DE_TU = 35000,
    E_NHAN_DE_TU = 36000,
    E_GANG_DE_TU = 37000,
    E_NGOC_DE_TU = 38000,

    /// <summary>
    /// The series resumes after 38000 in steps of 1000, leaving 16000 through 29000 without a name.
    /// </summary>
    Aura = 39000,
    Bangten = 40000,
    Necklace = 41000, // No number in the sources.
    Bracelet = 42000, // No number in the sources.
    MANH_CHIEN = 43000 // No number in the sources.
}

/// <summary>
/// Starts at 1, so the default value 0 matches no member.
/// </summary>
public enum TypeMarkMinimap
{
    LocalPlayer = 1,
    RemotePlayer = 2,
    PartyPlayer = 3,
    NPC = 4,
    CommonEnemy = 5,
    BossEnemy = 6,
    GuildPlayer = 7
}

public enum TypeMessage
{
    NONE = 0,
    CHAT_ALL = 1,
    CHAT_MAP = 2,
    CHAT_RIENG = 3,
    BANG_HOI = 4,
    HE_THONG = 5,
    TO_DOI = 6
}

public enum TypeNpcChat
{
    COMMNON = 0,
    SHOP = 1,
    QUEST = 2,
    UPGRADE = 3,
    EVENTS = 4
}

/// <summary>
/// Same names and values as TypeNpcChat, but a separate type: converting needs an explicit cast,
/// which keeps the number, so SHOP 1 stays SHOP.
/// </summary>
public enum TypeNpcFeature
{
    COMMNON = 0,
    SHOP = 1,
    QUEST = 2,
    UPGRADE = 3,
    EVENTS = 4
}

/// <summary>
/// Values are not contiguous; only RED, BLUE and GOLD follow Rong_Namek one apart, and the default
/// 0 has no name.
/// </summary>
public enum TypeRong
{
    Rong_Thuong = 259,
    Rong_Hac_Am = 311,
    Rong_Namek = 411,
    RED = 412, // No number in the sources.
    BLUE = 413, // No number in the sources.
    GOLD = 414, // No number in the sources.
}


public enum TypeShop
{
    VATPHAMMOI = 1,
    TRANGBI = 2,
    BUA = 3,
    SKIN = 4,
    SUKIEN = 5,
    THUOCHA = 6,
    DIEMNANGDONG = 7,
    MAUMAUQUY = 8,
    COHON = 9
}

/// <summary>
/// No explicit values, so members take 0 to 3 in order, and inserting one renumbers those after it.
/// </summary>
public enum TypeSubExplode
{
    BasicOmega,
    Skill1Omega,
    Skill2Omega,
    WarningOmega
}

/// <summary>
/// Implicit numbering gives None 0, the default, through Owner 6.
/// </summary>
public enum TypeTarget
{
    None,
    Player,
    Enemy,
    UeTho,
    Balloon,
    RankBalloon,
    // The floating text's own character (TextUp lowers it).
    Owner
}

/// <summary>
/// Groups run 1 to 3, 50 to 53, 1001, 25000 to 30000 by thousands, then 30002 to 30004; 30001 is
/// unassigned.
/// </summary>
public enum TypeVongQuay
{
    NONE = 0,
    VONG_QUAY_KC_SC_RONG_THAN = 1,
    VONG_QUAY_VANG_SC = 2,
    PHI_LOI_THAN_THUAT = 3,
    BI_THUAT_HOA_THU_GIOI_GIANG_LAM = 50,
    BI_THUAT_HO_THUA_KHOI_BOC_PHAT = 51,
    BI_THUAT_HAO_HOA_DIET_NUOC = 52,
    BI_THUAT_VUA_CA_MAP = 53,
    VONG_QUAY_QUAI_VAT = 1001,
    VONG_QUAY_LUA_CHUA = 25000,
    VONG_QUAY_LUYEN_TRU = 26000,
    VONG_QUAY_MANH_HO = 27000,
    VONG_QUAY_SYVAZA_THU = 28000,
    VONG_QUAY_NEKO = 29000,
    VONG_QUAY_TRUNG_TRU = 30000,
    VONG_QUAY_DAIKIN = 30002,

    // No number in the sources.
    Normal = 30003,
    // No number in the sources.
    JackPot = 30004
}
/// <summary>
/// Numbering skips 25, 26, 32, 59 to 62 and 64 to 67, and the ALL_PARTY_ entries start a separate
/// block at 500.
/// </summary>
public enum TypebufBST
{
    ADD_DAMAGE = 1,
    ADD_MANA = 2,
    ADD_HP = 3,
    ADD_GIAP = 4,
    ADD_MOVE_SPEED = 5,
    ADD_ATTACK_SPEED = 6,
    ADD_CRIT = 7,
    ADD_CRIT_DAMAGE = 8,
    PERCENT_DAMAGE = 9,
    PERCENT_MANA = 10,
    PERCENT_HP = 11,
    ADD_AVOID = 12,
    ADD_DAMAGE_PHAN = 13,
    HEAL_HP_PER_SECOND = 14,
    HEAL_MP_PER_SECOND = 15,
    ADD_HUT_MAU = 16,
    ADD_HUT_MANA = 17,
    ADD_HUT_MAU_QUAI = 18,
    ADD_HUT_MANA_QUAI = 19,
    BUFF_EXP = 20,
    GIAM_SAT_THUONG = 21,
    SAT_THUONG_SAIYAN = 22,
    SAT_THUONG_TRAIDAT = 23,
    SAT_THUONG_NAMEK = 24,
    SAT_THUONG_GOKU = 27,
    SAT_THUONG_VEGETA = 28,
    SAT_THUONG_BROLY = 29,
    SAT_THUONG_PICOLO = 30,
    SAT_THUONG_GOHAN = 31,
    ADD_HEAL = 33,
    REPLACE_CHARKA_FOR_HP = 34,
    ADD_BAO_KICH_ITACHI = 35,
    BUFF_HEAL = 36,
    BUFF_BAC_FARM_ENEMY = 37,
    BUFF_DAMAGE_ATTACK_ENEMY = 38,
    ADD_XUYEN_GIAP = 39,
    GIAM_HOI_CHIEU_NHAN_THUAT = 40,
    GIAM_HOI_CHIEU_BI_THUAT = 41,
    STUN_BY_NORMAL_ATTACK = 42,
    THIEU_DOT_BY_NORMAL_ATK = 43,
    SILENT_BY_NORMAL_ATK = 44,
    CANT_HEAL_BY_NORMAL_ATK = 45,
    HUT_MAU_BY_NORMAL_ATK = 46,
    HUT_MANA_BY_NORMAL_ATK = 47,
    TI_LE_NE_HIEU_UNG_BAT_LOI = 48,
    BUFF_DAMAGE_ALL_BI_THUAT = 49,
    ADD_CHINH_XAC = 50,
    CAM_HEALTH_BY_TIME = 51,
    BUFF_HUT_MAU_BY_NOI_TAI_DE_TU = 52,
    BUFF_RYO_XU_FARM_ENEMY = 53,
    ADD_HP_MP_BY_PERCENT = 54,
    BUFF_VANG_FARM_ENEMY = 55,
    TRUNG_DOC_BY_NOMAL_ATK = 56,
    SUY_YEU_BY_NOMAL_ATK = 57,
    BAO_KICK = 58,
    PERCENT_HUT_MANA = 63,
    RATE_STUN_3S = 68,
    ALL_PARTY_BUFF_MAX_HP = 500,
    ALL_PARTY_BUFF_CRIT = 501,
    ALL_PARTY_BUFF_EXP = 502,
    ALL_PARTY_BUFF_DAMAGE = 503,
    ALL_PARTY_BUFF_GIAM_SAT_THUONG = 504
}
