/// <summary>
/// Names of the effects and sounds the popups ask for (fly-coin animations, money sounds). The
/// sources hold no other names for them, so each name is its own key.
/// </summary>
public static class IA_Names
{
    public const string FlyCoin = "FlyCoin";
    public const string FlyCoinCelebrate = "FlyCoinCelebrate";
}

public static class IA_Sounds
{
    public const string DropGold = "DropGold";
}
