using System.Collections.Generic;

/// <summary>
/// Bonus helpers of the game's shared static helper.
/// </summary>
public static partial class Utils
{
    /// <summary>
    /// Sums a list of bonuses per stat property.
    /// </summary>
    public static Dictionary<int, long> ConvertBonus(List<CommonBonusGtbData> bonuses)
    {
        Dictionary<int, long> result = new Dictionary<int, long>();
        foreach (CommonBonusGtbData bonus in bonuses)
        {
            result.TryGetValue(bonus.PropertyId, out long value);
            result[bonus.PropertyId] = value + bonus.Value;
        }
        return result;
    }
}
