/// <summary>
/// One stat entry: type, value and an optional bonus that stays 0 for the two-argument form.
/// </summary>
public class InfoBuff
{
	/// <summary>
	/// An empty row for one level of a special skill's buffs, filled slot by slot (A0..A7).
	/// </summary>
	public InfoBuff()
	{
	}

	public InfoBuff(int type, int value)
	{
		this.typeBuff = type;
		this.valueBuff = value;
	}

	public InfoBuff(int type, int value, int bonus)
	{
		this.typeBuff = type;
		this.valueBuff = value;
		this.valueBonus = bonus;
	}

	public int typeBuff;

	public int valueBuff;

	public int valueBonus;

	// The eight "slot:value" entries of one level of SkillDacBiet_Json.infoBuff.
	public string A0;

	public string A1;

	public string A2;

	public string A3;

	public string A4;

	public string A5;

	public string A6;

	public string A7;
}
