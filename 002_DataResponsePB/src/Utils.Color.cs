using UnityEngine;

/// <summary>
/// Colour helper of the game's shared static Utils.
/// </summary>
public static partial class Utils
{
    /// <summary>
    /// "#RRGGBB" (or "#RGB", "#RRGGBBAA", with or without '#') to a colour; text that is no colour
    /// gives what ColorUtility.TryParseHtmlString leaves in its out value.
    /// </summary>
    public static Color HexToColor(string hex)
    {
        ColorUtility.TryParseHtmlString(hex, out Color color);
        return color;
    }
}
