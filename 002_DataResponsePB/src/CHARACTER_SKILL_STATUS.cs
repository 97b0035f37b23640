/// <summary>
/// Whether a hero's secret skill sits in one of its slots (SkillProperties.Status).
/// </summary>
public enum CHARACTER_SKILL_STATUS
{
    SKILL_STATUS_NONE = 0,
    SKILL_STATUS_EQUIPPED = 1
}
