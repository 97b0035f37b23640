/// <summary>
/// Five members valued 0 to 4 by order, matching the sequence of Enum_StateDeTu.
/// </summary>
public enum Enum_DeTuLogic
{
	VeNha,
	TanCong,
	BaoVe,
	DiTheo,
	HopThe
}
