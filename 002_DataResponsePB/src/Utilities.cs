using System;
using System.Globalization;

/// <summary>
/// The game's small text helpers: number and time formatting and lenient parsing, shared by the
/// guild, event and welfare screens.
/// </summary>
public static class Utilities
{
    /// <summary>
    /// Thousands grouped with dots, as the game shows money ("1.250.000").
    /// </summary>
    public static string FormatNumber(double value)
    {
        return Math.Round(value).ToString("#,##0", CultureInfo.InvariantCulture).Replace(',', '.');
    }

    /// <summary>
    /// Whole number from text; blank or non-numeric text gives 0.
    /// </summary>
    public static int GetInt(string text)
    {
        int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int value);
        return value;
    }

    public static int ParseInt(string text)
    {
        return GetInt(text);
    }

    /// <summary>
    /// Current time since the Unix epoch: unit 0 milliseconds, 1 tenths of a second... any other
    /// unit, whole seconds (the welfare screens ask with 2).
    /// </summary>
    public static long getTimeNow(int unit)
    {
        long ms = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        return unit == 0 ? ms : unit == 1 ? ms / 100 : ms / 1000;
    }

    /// <summary>
    /// Seconds of online time as "hh:mm:ss"; a negative value shows as zero.
    /// </summary>
    public static string ConvertIntToTimeStringTimeOnl(int seconds)
    {
        TimeSpan span = TimeSpan.FromSeconds(Math.Max(0, seconds));
        return string.Format("{0:00}:{1:00}:{2:00}", (int)span.TotalHours, span.Minutes, span.Seconds);
    }

    /// <summary>
    /// Seconds as "mm:ss"; a negative value shows as 00:00.
    /// </summary>
    public static string FormatTimeToMMSS(long seconds)
    {
        if (seconds < 0)
        {
            seconds = 0;
        }
        return string.Format("{0:00}:{1:00}", seconds / 60, seconds % 60);
    }
}
