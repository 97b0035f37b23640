/// <summary>
/// Bi thuat constants: the two kinds (active 0, passive 1, as UiBiThuat sorts them by state) and
/// the quality tier from which the noi tai upgrade takes the higher book.
/// </summary>
public static class Const
{
	public const int TYPE_BI_THUAT_CHU_DONG = 0;

	public const int TYPE_BI_THUAT_BI_DONG = 1;

	public const int QUALITY_BI_THUAT_3 = 3;
}
