using System;
using Newtonsoft.Json;

/// <summary>
/// Static pack entry; id is matched against server pack ids to find its gifts.
/// </summary>
[Serializable]
public class NapLevelJson
{
    public int id;
    public int level;
    public int gem;
    public NapLevelGiftJson[] listGift;

    /// <summary>
    /// The pack's successive packages, indexed by how many times it was bought; this version's
    /// NapLevelList carries none, so it stays null.
    /// </summary>
    public ItemPackFromJson[] itemsPackages;
}
