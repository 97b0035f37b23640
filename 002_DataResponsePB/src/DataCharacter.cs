/// <summary>
/// Character tables the auto tab reads: the level-to-exp table (one entry per level) and the
/// ids of the items it looks for.
/// </summary>
public static class DataCharacter
{
    /// <summary>Exp needed per level; this version's data has no such table, so it is empty.</summary>
    public static JSONObject levelToXpJSON = new JSONObject("[]");

    public static class ItemID
    {
        public const int HP_POTION = -1; // No id in the sources.
    }
}
