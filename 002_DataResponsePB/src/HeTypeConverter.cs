/// <summary>
/// The character's element (hệ) as the int HeType of PlayerProperties and the skill visual
/// tables: 0 = default FX (normal attack below level 10), 11 = Water (Thủy), 12 = Fire (Hỏa),
/// 13 = Thunder (Lôi).
/// </summary>
public static class HeTypeConverter
{
	public const int FxDefault = 0;

	public const int Water = 11;

	public const int Fire = 12;

	public const int Thunder = 13;
}
