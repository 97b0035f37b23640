using System.Collections.Generic;

/// <summary>
/// Bag of crystals beside the collection-upgrade tab: the crystal slots it shows, the ones moved
/// out to the tab's slot, and the rate modifiers the tab adds to its success rate.
/// </summary>
public class BagPhaLe : PopupBase
{
    public List<ItemSlotUI> listitem = new List<ItemSlotUI>();

    public List<ItemSlotUI> listready = new List<ItemSlotUI>();

    /// <summary>
    /// Nothing fills it yet.
    /// </summary>
    public PopupBST.GlobalRate globalRate = new PopupBST.GlobalRate();
}
