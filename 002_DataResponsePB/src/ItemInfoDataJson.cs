/// <summary>
/// Plain data record of an item: ids, quality, kind, texts and levelRequire.
/// </summary>
public class ItemInfoDataJson
{
	public int id;

	public int quality;

	public int infoId;

	public int itemType;

	public string description;

	public string name;

	public int levelRequire;
}
