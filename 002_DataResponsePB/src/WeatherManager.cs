using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The war zones of the current map, as ranges of x. Nothing fills them in this version yet.
/// </summary>
public class WeatherManager
{
    public static WeatherManager Instance { get; } = new WeatherManager();

    public readonly List<Vector2> WarZones = new List<Vector2>();

    /// <summary>Whether x lies in a war zone (zone.x to zone.y).</summary>
    public bool CheckWarZone(float x)
    {
        return WarZones.Exists(zone => x >= zone.x && x <= zone.y);
    }
}
