public enum Enum_ItemEquipQuality
{
	/// <summary>
	/// NoPick is -1 so White stays at zero and later qualities count up from it.
	/// </summary>
	NoPick = -1,
	White,
	Blue,
	Purple,
	Red,
	Yellow,
	Green,
	Golden,
	// Drop rarities of the ground items (gold drops Common, crystal drops Legendary).
	Common,
	Rare,
	Epic,
	Legendary,
}
