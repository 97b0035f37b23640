[System.Serializable]
public class QuaVipThoiVangJson
{
	/// <summary>
	/// Matched against the claimed ids parsed from setMoc.
	/// </summary>
	public int id;          // mốc thứ mấy: 1, 2, 3...
	/// <summary>
	/// A milestone at zero or below is reached by any gold amount.
	/// </summary>
	public long thoiVang;    // cần bao nhiêu Thỏi Vàng
	public giftJson[] gifts; // phần thưởng
}

/// <summary>
/// Holds the milestone array of the VIP gold-bar config, read as {"items":[...]}.
/// </summary>
[System.Serializable]
public class QuaVipListWrapper
{
	public QuaVipThoiVangJson[] items;
}
