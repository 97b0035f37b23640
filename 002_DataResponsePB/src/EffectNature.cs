/// <summary>
/// Whether an effect helps (Buff) or harms (Debuff) the one it is on; TextUp colours its text by
/// it (heal material for a buff, damage material for a debuff). Effects not listed are Neutral
/// and keep the text's own material.
/// </summary>
public enum EffectNature
{
    Neutral,
    Buff,
    Debuff
}

public static class EffectNatureExtensions
{
    /// <summary>
    /// The nature of an effect, read from its name: the BUFF_* codes, strengthening, healing,
    /// shields and immunity are buffs; poison, chaos, stun, burn, silence, heal ban, binding and
    /// the weakening effects are debuffs.
    /// </summary>
    public static EffectNature GetNature(this EffectType type)
    {
        switch (type)
        {
            case EffectType.BUFF_DAC_BIET_BY_TUYET_KI:
            case EffectType.BUFF_SPECIAL_HP:
            case EffectType.BUFF_SPECIAL_SAT_THUONG:
            case EffectType.BUFF_SPECIAL_NE_DON:
            case EffectType.BUFF_SPECIAL_CHINH_XAC:
            case EffectType.BUFF_SPECIAL_XUYEN_GIAP:
            case EffectType.BUFF_SPECIAL_CRIT:
            case EffectType.BUFF_SPECIAL_PHAN_DAMAGE:
            case EffectType.BUFF_SPECIAL_CRIT_DAMAGE:
            case EffectType.BUFF_SPECIAL_BUFF_KI:
            case EffectType.BUFF_SPECIAL_BAO_KICH:
            case EffectType.BUFF_SPECIAL_GIAP:
            case EffectType.CUONG_HOA_BAN_THAN:
            case EffectType.EffectiveHealth:
            case EffectType.Strong:
            case EffectType.PowerUp:
            case EffectType.MoreSheild:
            case EffectType.Heal:
            case EffectType.Immunity:
            case EffectType.HitPointRecoveryEffect:
                return EffectNature.Buff;
            case EffectType.DOC:
            case EffectType.HON_LOAN:
            case EffectType.CHOANG_BY_TK:
            case EffectType.THIEU_DOT_BY_BT:
            case EffectType.SILENT_BY_BT:
            case EffectType.CAM_HOI_MAU_BY_BT:
            case EffectType.BI_TROI_TUYET_KI_4:
            case EffectType.ReducePowerDown:
            case EffectType.Weak:
            case EffectType.ReduceHeal:
            case EffectType.WeakenBuff:
                return EffectNature.Debuff;
            default:
                return EffectNature.Neutral;
        }
    }
}
