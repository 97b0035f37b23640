public class ItemInfo
{
	public int id;

	public int quality;

	public int infoId;

	public int itemType;

	public string description;

	public string name;

	public int canTrade;

	/// <summary>
	/// This is a long, so values beyond the int range fit.
	/// </summary>
	public long expRequire;

	public int characterType;

	public int kiGuiType;
}
