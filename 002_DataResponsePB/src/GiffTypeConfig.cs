using System;
using System.Collections.Generic;

/// <summary>
/// The lucky wheel's gift sets by element; a gift's info id starts with the set's digit
/// (1 gold, 2 water, 3 wind, 4 fire).
/// </summary>
public enum GiffType
{
    GiffVongQuayGold,
    GiffVongQuayWater,
    GiffVongQuayWind,
    GiffVongQuayFire
}

/// <summary>
/// One gift set of the wheel and the config (with the slot art) it shows.
/// </summary>
[Serializable]
public class GiffTypeConfig
{
    public GiffType Id;
    public GiffVongQuay configGiffVongQuay;
}
