/// <summary>
/// How the auto target button picks a player in PvP (OnClickManager's switches on
/// GameManager._typeAutoOnclick): Warman takes any monitored player (or any player/boss in the map).
/// </summary>
public enum Enum_OnClickAutoInPvPForce
{
    Warman,
    Content,
    Count,
    Wizard
}
