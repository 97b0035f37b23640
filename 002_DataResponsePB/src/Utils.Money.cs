using System.Globalization;

/// <summary>
/// Number formats of the HUD (money bar, chat): the game's shared static helper, this part holding
/// the formatters that the misspelled Ultility callers used.
/// </summary>
public static partial class Utils
{
    /// <summary>
    /// Money with a unit, e.g. 1,500,000 gives "1.5M" and 2,000,000,000 gives "2B"; the "0.#"
    /// format drops a trailing zero.
    /// </summary>
    public static string ConvertMoneyUnitMoney(long n)
    {
        if (n >= 1_000_000_000) return (n / 1_000_000_000f).ToString("0.#", CultureInfo.InvariantCulture) + "B";
        if (n >= 1_000_000) return (n / 1_000_000f).ToString("0.#", CultureInfo.InvariantCulture) + "M";
        if (n >= 1_000) return (n / 1_000f).ToString("0.#", CultureInfo.InvariantCulture) + "K";
        return n.ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// The whole number with dots between thousands, e.g. 1234567 gives "1.234.567".
    /// </summary>
    public static string FormatNumber(long n)
    {
        return n.ToString("#,0", CultureInfo.InvariantCulture).Replace(',', '.');
    }

    /// <summary>
    /// The amount in thousands, for labels that add the "K" themselves: 200000 gives "200".
    /// </summary>
    public static string NumZeroToK(long n)
    {
        return (n / 1000).ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Makes each web address in a chat line a clickable TextMeshPro link, e.g. "xem https://a.b"
    /// gives "xem <link="https://a.b"><u>https://a.b</u></link>".
    /// </summary>
    public static string FormatUrl(string text)
    {
        if (string.IsNullOrEmpty(text)) return text;
        return System.Text.RegularExpressions.Regex.Replace(text, @"https?://[^\s<]+", m => $"<link=\"{m.Value}\"><u>{m.Value}</u></link>");
    }
}
