/// <summary>
/// Named maps whose gates get a label in EdgeOutSide.InitEdge. The sources give none of their ids:
/// each is a distinct negative value, so no real map id matches and the gate shows "Other".
/// </summary>
public enum Enum_Map
{
    Tutorial = -1, // No id in the sources.
    Forest1 = -2, // No id in the sources.
    Desert1 = -3, // No id in the sources.
    Base = -4, // No id in the sources.
    Forest2 = -5, // No id in the sources.
    Desert2 = -6, // No id in the sources.
}
