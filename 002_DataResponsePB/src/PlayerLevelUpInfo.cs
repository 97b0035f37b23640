/// <summary>
/// Plain fields with no logic: level, exp, damage, hp, mana, point counts and des.
/// </summary>
public class PlayerLevelUpInfo
{
	public long damage;

	public long exp;

	public int hp;

	public long level;

	public int mana;

	public int maxTiemNangCanAdd;

	public int skillPoint;

	public int tiemnangPoint;

	public string des;
}
