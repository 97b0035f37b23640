/// <summary>
/// Numbered skill bullet modes, with None as the zero default.
/// </summary>
public enum PlayerSkillBulletMode
{
    None = 0,
    ElementDefault = 1,
    CustomSpine = 2,
    Preset_VienLoi = 3,
}
