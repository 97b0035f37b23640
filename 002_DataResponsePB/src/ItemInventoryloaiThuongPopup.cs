using System.Collections.Generic;

/// <summary>
/// Bag popup of ordinary items: holds the count of each item id it shows, takes back the items a
/// tab hands back, and forwards item picks to the collection-upgrade tab registered with it.
/// </summary>
public class ItemInventoryloaiThuongPopup : PopupBase
{
    public TabCuongHoaBST tabCuongHoaBST;

    private readonly Dictionary<int, long> items = new Dictionary<int, long>();

    public void AddItemInBag(int itemId, long value)
    {
        items.TryGetValue(itemId, out long count);
        items[itemId] = count + value;
    }
}
