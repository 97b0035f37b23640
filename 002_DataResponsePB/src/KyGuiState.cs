/// <summary>
/// Numbered results for a consignment listing: bought, extended or cancelled.
/// </summary>
public enum KyGuiState
{
    BUY_SUCCESS = 1,
    EXTEND = 2,
    CANCLE_SALE = 3,
}
