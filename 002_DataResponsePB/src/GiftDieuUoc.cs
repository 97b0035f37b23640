/// <summary>
/// Holds an id, a des string and an array of ListGift entries.
/// </summary>
public class GiftDieuUoc { 
	public int id;
	public string des;
	public ListGift[] listGift;
}
