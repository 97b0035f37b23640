/// <summary>
/// Whether a consignment listing may still be extended (KyGuiSaleItem shows the extend button for UPDATE).
/// </summary>
public enum Status_Update
{
    NONE,
    UPDATE
}

/// <summary>
/// Sale state of one of the player's consignment listings.
/// </summary>
public enum StatusKyGui
{
    NONE,
    BEING_SELL,
    SELLED
}

/// <summary>
/// Where a consignment listing comes from; Subtitutive listings cannot be withdrawn.
/// </summary>
public enum TypeItemKiGuiType
{
    Normal,
    Subtitutive
}

/// <summary>
/// Thresholds of the game's configuration read by the consignment screens.
/// </summary>
public class GameConfigs
{
    public static GameConfigs Instance { get; } = new GameConfigs();

    // No value in the sources: the diamond thresholds are never reached, so only the other
    // conditions of the consignment checks can pass.
    public long diamondLessVip10 = long.MaxValue;

    public long diamondLessVip11 = long.MaxValue;
}
