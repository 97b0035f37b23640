/// <summary>
/// Values are 2, 3, 4 and 7, so zero matches no member.
/// </summary>
public enum Enum_IndexZSkill
{
	EnergyShield = 2,
	KaioKen,
	GaintMonkeyTranform,
	FinalExplosion = 7
}
