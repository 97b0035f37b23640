using System.Globalization;

/// <summary>
/// Text helpers of the skill screens: numbers read from the skill-value strings and written back
/// for the descriptions. Text that is not a number reads as 0.
/// </summary>
internal static class Utilities
{
	public static int GetInt(string text)
	{
		return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int value) ? value : 0;
	}

	public static long GetLong(string text)
	{
		return long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out long value) ? value : 0;
	}

	public static float GetFloat(string text)
	{
		return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float value) ? value : 0f;
	}

	public static string GetString(long value)
	{
		return value.ToString(CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// At most two decimals, and none when the value is whole: 1.5 gives "1.5", 2 gives "2".
	/// </summary>
	public static string GetString(float value)
	{
		return value.ToString("0.##", CultureInfo.InvariantCulture);
	}

	public static string GetString(string text)
	{
		return text ?? string.Empty;
	}

	/// <summary>
	/// The number a skill description shows for one skill value, by the value's kind (see
	/// SkillProperties.GetSkillStats): times are kept in milliseconds and shown in seconds; damage,
	/// percentages and points are shown as they are. The skill's damage, first values and level are
	/// passed along by the callers; the shown number depends on the value and its kind only.
	/// </summary>
	public static float CalculatorCooldown(TypeChangeValue kind, long damage, long value1, long baseDamage, long value2, int level, long value)
	{
		if (kind == TypeChangeValue.Second)
		{
			return value / 1000f;
		}
		return value;
	}

	public static string GetPassivePercentText(long percent)
	{
		return GetString(percent) + "%";
	}

	/// <summary>
	/// A bi thuat with a base value is a passive one (its base value is the percent it gives);
	/// one without is active.
	/// </summary>
	public static int GetBiThuatType(int baseValue)
	{
		return baseValue > 0 ? Const.TYPE_BI_THUAT_BI_DONG : Const.TYPE_BI_THUAT_CHU_DONG;
	}
}
