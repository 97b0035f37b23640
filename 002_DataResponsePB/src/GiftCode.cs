using System.Collections.Generic;
using Newtonsoft.Json;

/// <summary>
/// Prize setup for one wheel: cost item, level needed, jackpot item and random gifts.
/// </summary>
public class GiffVongQuay
{
    public int itemType;

    public string name;

    public int levelRequire;

    public int itemSub;

    public int numberSub;

    public int numberAddX1;

    public int numberAddX10;

    public int itemNoHu;

    public List<giftJson> listGiftRandom;

    /// <summary>Art of the wheel's slots, one sprite per gift slot (not read from the JSON).</summary>
    [JsonIgnore] public List<UnityEngine.Sprite> cost = new List<UnityEngine.Sprite>();
}

/// <summary>
/// Gifts given by spin count for one wheel type.
/// </summary>
public class GiffNumberVongQuay
{
    public int typeVongQuay;

    public List<giftJson> giftByNumbers;
}
