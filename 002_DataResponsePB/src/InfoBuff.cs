/// <summary>
/// One stat entry: type, value and an optional bonus that stays 0 for the two-argument form.
/// </summary>
public class InfoBuff
{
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
}
