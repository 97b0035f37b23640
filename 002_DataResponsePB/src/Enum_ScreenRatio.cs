/// <summary>
/// Four members valued 0 to 3 by order; each name pairs a width and a height.
/// </summary>
public enum Enum_ScreenRatio
{
	w800_h338,
	w1200_h506,
	w1600_h675,
	w2550_h1080
}
