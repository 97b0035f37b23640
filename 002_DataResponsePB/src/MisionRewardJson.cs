/// <summary>
/// One mission reward: infoId keys ItemManager.itemInfos and number is the count shown.
/// </summary>
public class MisionRewardJson
{
	public int infoId;

	public int number;

	public int other;

	public int level;
}
