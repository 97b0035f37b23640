/// <summary>
/// A monster's role in a party hunt, read by the auto-target (OnClickManager).
/// </summary>
public enum TypeMonsterGopPT
{
    None = 0,
    TanSat = 1, // No number in the sources.
    Bom = 2, // No number in the sources.
    Summon = 3, // No number in the sources.
}
