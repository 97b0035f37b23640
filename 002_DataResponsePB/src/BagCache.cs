using System.Collections.Generic;

/// <summary>
/// Counts of the lucky-seed items in the bag (PopupNangCapDauThan reads item 1). Nothing of this
/// version fills the list yet.
/// </summary>
public static partial class BagCache
{
    public static List<LuckySeedsItemData> luckySeedsList = new List<LuckySeedsItemData>();
}

public class LuckySeedsItemData
{
    public int ItemId;

    public long Count;
}
