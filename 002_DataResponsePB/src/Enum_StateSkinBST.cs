/// <summary>
/// Three states valued 0 to 2; the default zero value is UnActive.
/// </summary>
public enum Enum_StateSkinBST
{
	UnActive,
	Active,
	Use
}
