/// <summary>
/// The bag tab an item is sorted into (ItemInfo.BagType); None for items of no tab.
/// </summary>
public enum BagType
{
    None,
    NguyenVatLieu,
}
