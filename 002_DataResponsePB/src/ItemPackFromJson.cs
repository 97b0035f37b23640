using System;

/// <summary>
/// One package of a level top-up pack (NapLevelJson.itemsPackages): the level it needs and
/// whether newcomer-trial and other accounts may buy it.
/// </summary>
[Serializable]
public class ItemPackFromJson
{
    public int requireLv;
    public bool AvailableForFreeTrial;
    public bool AvailableForNonFreeTrial;
}
