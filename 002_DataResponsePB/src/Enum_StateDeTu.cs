/// <summary>
/// Five states valued 0 to 4, in the same order as Enum_DeTuLogic.
/// </summary>
public enum Enum_StateDeTu
{
	VE_NHA,
	TAN_CONG,
	BAO_VE,
	DI_THEO,
	HOP_THE
}
