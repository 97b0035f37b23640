using System.Collections.Generic;

/// <summary>
/// The world-boss maps. As the boss-tab popups (SanDouma, SanBossCumber) read one map: Id is the map
/// to join and Time the seconds until the boss renews; as the boss screens and their join button read
/// the whole table: listMap, which boss lives on which map and the skin it shows. Nothing in this
/// game's messages fills it yet.
/// </summary>
public class MapBossData
{
    public int Id;

    public int Time;

    public List<MapBossInfo> listMap = new List<MapBossInfo>();
}

public class MapBossInfo
{
    public int mapId;

    public int bossId;

    public int spinId;
}

/// <summary>
/// The boss state kept for one world-boss map (MapManager.Find, Utilities.MapControllerDictionary):
/// dataFBGiaToc is the boss held on that map, or null while it has none.
/// </summary>
public class MapBossController
{
    public MapBossData dataFBGiaToc;
}
