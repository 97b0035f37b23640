/// <summary>
/// A world-boss map as the boss-tab popups (SanDouma, SanBossCumber) read it: Id is the map to
/// join and Time the seconds until the boss renews. Nothing in this game's messages fills it yet.
/// </summary>
public class MapBossData
{
    public int Id;

    public int Time;
}

/// <summary>
/// The boss state kept for one world-boss map (MapManager.Find, Utilities.MapControllerDictionary):
/// dataFBGiaToc is the boss held on that map, or null while it has none.
/// </summary>
public class MapBossController
{
    public MapBossData dataFBGiaToc;
}
