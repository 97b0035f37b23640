using System.Collections.Generic;

/// <summary>
/// Bag of enhancement stones beside the collection-upgrade tab: the stone slots it shows and the
/// ones moved out to the tab's slot (TabCuongHoaBST takes them out and puts them back).
/// </summary>
public class BagDauSi : PopupBase
{
    public List<ItemSlotUI> listitem = new List<ItemSlotUI>();

    public List<ItemSlotUI> listready = new List<ItemSlotUI>();
}
