/// <summary>
/// Consecutive ids 282 to 290, so DAUTHAN_n has the value 281 plus n.
/// </summary>
public enum Enum_Potions
{
	DAUTHAN_1 = 282,
	DAUTHAN_2,
	DAUTHAN_3,
	DAUTHAN_4,
	DAUTHAN_5,
	DAUTHAN_6,
	DAUTHAN_7,
	DAUTHAN_8,
	DAUTHAN_9
}
