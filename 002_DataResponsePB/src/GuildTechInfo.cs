/// <summary>
/// Holds one tech row; GiaTocNhanThuat casts query rows to this type and changes rateUpgrade.
/// </summary>
public class GuildTechInfo
{
	public int id;

	public int techId;

	public int level;

	public int typeBuff;

	public int valueBuff;

	public int pointUpLevel;

	public int rateUpgrade;
}
