using UnityEngine;

/// <summary>
/// Numeric codes for combat effects and buffs. Values are explicit and gapped, so a new member
/// needs its own unused number, and existing numbers must not change.
/// </summary>
public enum EffectType
{
    /// <summary>
    /// Zero is the default of an uninitialised field, so NONE is what an unset effect reads as.
    /// </summary>
    NONE = 0,
    DAMAGE_ALL = 1,
    DAMAGE_CRIT = 2,
    NUMBER_HIT = 3,
    HIT_EXP = 4,
    CURRENT_MANA = 5,
    CURRENT_HP = 6,
    CURRENT_EXP = 7,
    DAMAGE_PHAN = 8,
    MISS_DAMAGE = 9,
    CURRENT_AVOID = 10,
    CURRENT_ATTACK_SPEED = 11,
    CURRENT_DAMAGE = 12,
    HIT_ADD_HP = 13,
    HIT_ADD_MP = 14,
    COOLDOWN_NORMAL_ATTACK = 15,
    CURRENT_CRIT = 16,
    CURRENT_SPEED = 17,
    CURRENT_GI8P = 18,
    CURENT_GIAM_SAT_THUONG = 23,
    /// <summary>
    /// The three numbered codes sit at 51 to 53, apart from the plain KI_SINH at 104; they are
    /// separate values, not aliases.
    /// </summary>
    KI_SINH_1 = 51,
    KI_SINH_2 = 52,
    KI_SINH_3 = 53,
    DOC = 103,
    KI_SINH = 104,
    HON_LOAN = 105,
    HAP_THU_SAT_THUONG = 106,
    BABY_VEGETA = 107,
    KHAT_VONG_SINH_TON = 110,
    HOI_SINH = 113,
    MIEN_SAT_THUONG_HIEU_UNG = 114,
    HOI_MAU_VEGETA_5 = 115,
    BAN_NANG_DIEN_CUONG = 118,
    CUONG_HOA_BAN_THAN = 119,// cuong hoa ban than
    CHOANG_BY_TK = 120,
    THIEU_DOT_BY_BT = 121,
    SILENT_BY_BT = 122,
    CAM_HOI_MAU_BY_BT = 123,
    DE_TRUNG_TK = 128,
    BI_TROI_TUYET_KI_4 = 129,// hieu ung bi troi cua tuyet ki
    TROI_TUYET_KI_4 = 130,
    KHIEN_NL_TK1 = 131,
    ZSKILL_CHANGE_SKIN = 132,
    KAIOKEN = 133,
    TANG_HINH_TK = 134,// buff tang hinh cua tuyet ki
    SUB_BI_THUAT_ATTACK = 136,
    SECOND_PER_HIT = 137,
    SUB_DE_TRUNG_ATTACK = 138,
    SIEU_GIAC_QUAN = 139,
    KIEN_CUONG = 140,
    MA_PHONG_BA = 141,
    KAMEJOKO = 142,
    HAP_THU = 143,
    CX = 144,
    CY = 145,
    CURRENT_MAX_HP = 146,
    CURRENT_MAX_MP = 147,
    HOA_KHONG_LO = 148,
    HAP_THU_JIREN = 149,
    BUFF_DAC_BIET_BY_TUYET_KI = 150,
    BUFF_SPECIAL_HP = 151,
    BUFF_SPECIAL_SAT_THUONG = 152,
    BUFF_SPECIAL_NE_DON = 153,
    BUFF_SPECIAL_CHINH_XAC = 154,
    BUFF_SPECIAL_XUYEN_GIAP = 155,
    BUFF_SPECIAL_CRIT = 156,
    BUFF_SPECIAL_PHAN_DAMAGE = 157,
    BUFF_SPECIAL_CRIT_DAMAGE = 158,
    BUFF_SPECIAL_BUFF_KI = 159,
    BUFF_SPECIAL_BAO_KICH = 160,
    BUFF_SPECIAL_GIAP = 161,

    //mob effect
    AURA_VANG = 1000000,

    EffectiveHealth = 1000001, // No number in the sources.
    Strong = 1000002, // No number in the sources.
    PowerUp = 1000003, // No number in the sources.
    ReducePowerDown = 1000004, // No number in the sources.
    Weak = 1000005, // No number in the sources.
    MoreSheild = 1000006, // No number in the sources.
    Heal = 1000007, // No number in the sources.
    Immunity = 1000008, // No number in the sources.
    HitPointRecoveryEffect = 1000009, // No number in the sources.
    ReduceHeal = 1000010, // No number in the sources.
    Ct = 1000011, // No number in the sources.
    SheildDame = 1000012, // No number in the sources.
    WeakenBuff = 1000013, // No number in the sources.
}
