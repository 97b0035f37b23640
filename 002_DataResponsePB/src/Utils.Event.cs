using UnityEngine;

/// <summary>
/// Helpers of the boss-event screens: the remaining-time label and the boss art loaded from the
/// local images.
/// </summary>
public static partial class Utils
{
    /// <summary>
    /// "label: HH:mm:ss" for the milliseconds left of an event (a past end shows 00:00:00).
    /// </summary>
    public static string GetTextEventTime(string label, long milliseconds)
    {
        return string.Format("{0}: {1}", label, Utilities.CountDownTimeattack(milliseconds));
    }

    /// <summary>
    /// Resources path of a local image: the images sit under their key.
    /// </summary>
    public static string IMAGE_SOURCE_LOCAL(string key)
    {
        return key;
    }

    /// <summary>
    /// A skeleton material drawing the given texture.
    /// </summary>
    public static Material CreateMaterialCacheFromData(Texture2D texture)
    {
        var material = new Material(Shader.Find("Spine/SkeletonGraphic"));
        material.SetTexture("_MainTex", texture);
        return material;
    }

    /// <summary>Now in milliseconds since the Unix epoch (the game keeps no separate server clock offset).</summary>
    public static long GetTimeSinceServerInMilisecond()
    {
        return Utilities.getTimeNow(0);
    }
}
