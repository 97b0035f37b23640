/// <summary>
/// Numbered player stat identifiers; values are set explicitly and are not contiguous, so 24 and 30
/// to 37 are unused.
/// </summary>
[System.Serializable]
public enum PlayerStats
{
    CURRENT_HP = 1,
    MAX_HP = 2,
    CURRENT_MANA = 3,
    MAX_MANA = 4,
    EXP = 5,
    CURRENT_DAMAGE = 6,
    DEFEND = 7,
    CHINH_XAC = 8,
    AVOID = 9,
    PERCENT_CRIT = 10,
    CRIT = 11,
    ATTACK_SPEED = 12,
    FORCE_JUMP = 13,
    POWER = 14,
    GIAM_HOI_CHIEU = 15,
    KHANG_PHONG = 16,
    KHANG_LOI = 17,
    KHANG_THUY = 18,
    KHANG_HOA = 19,
    COOLDOWN_NORMAL_ATTACK = 21,
    MOVE_SPEED = 22,
    GIAM_SAT_THUONG = 23,
    XUYEN_GIAP = 25,
    PHAN_SAT_THUONG = 26,
    NE_HIEU_UNG = 27,
    HUT_MAU = 28,
    BAO_KICH = 29,
    /// <summary>
    /// This has the same number, 38, as ItemTypeBuff.BUFF_DAMAGE_ATTACK_ENEMY, and BUFF_EXP below
    /// has the same number, 20, as ItemTypeBuff.BUFF_EXP.
    /// </summary>
    BUFF_DAMAGE_ATTACK_ENEMY = 38,
    BUFF_EXP = 20,
}
