/// <summary>
/// Three modes valued 0 to 2; TieuChuan is the zero default.
/// </summary>
public enum Enum_DoHoaMode
{
	TieuChuan,
	Thap,
	RatThap
}
