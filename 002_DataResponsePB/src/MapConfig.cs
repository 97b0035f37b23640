using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The radar zones of each map, as ranges of x by map id. Nothing fills them in this version yet.
/// </summary>
public static class MapConfig
{
    public static readonly Dictionary<int, List<Vector2>> RadarZones = new Dictionary<int, List<Vector2>>();

    /// <summary>Whether x lies in a radar zone (zone.x to zone.y) of the map.</summary>
    public static bool checkRadarZone(int idMap, float x)
    {
        return RadarZones.TryGetValue(idMap, out List<Vector2> zones) && zones.Exists(zone => x >= zone.x && x <= zone.y);
    }
}
