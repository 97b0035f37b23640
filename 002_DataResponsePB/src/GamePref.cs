using UnityEngine;

/// <summary>
/// The keys of the values the game keeps in PlayerPrefs through GamePref.Get.
/// </summary>
public enum PlayerPrefIndex
{
    JobID,
    IdCharacterSelect
}

/// <summary>
/// Build flags and the values the game keeps in PlayerPrefs (partial: other parts of the game add
/// their own members).
/// </summary>
public static partial class GamePref
{
    /// <summary>
    /// A release build checks the server's version bounds against serverMinVersion instead of the
    /// client's own version code.
    /// </summary>
    public static bool Release = !Debug.isDebugBuild;

    /// <summary>
    /// The client's version code, the clientVersion of the login request.
    /// </summary>
    public static int GameVersionCode = 801;

    public static int serverMinVersion = 801;

    public static int serverMaxVersion = int.MaxValue;

    /// <summary>
    /// The PlayerPrefs value under the key's name (int, float or string); default when unset.
    /// </summary>
    public static T Get<T>(PlayerPrefIndex key)
    {
        string name = key.ToString();
        if (!PlayerPrefs.HasKey(name))
        {
            return default(T);
        }
        if (typeof(T) == typeof(int))
        {
            return (T)(object)PlayerPrefs.GetInt(name);
        }
        if (typeof(T) == typeof(float))
        {
            return (T)(object)PlayerPrefs.GetFloat(name);
        }
        return (T)(object)PlayerPrefs.GetString(name);
    }

    /// <summary>
    /// True when version lies between minVersion and maxVersion, both included.
    /// </summary>
    public static bool CheckVersion(int minVersion, int version, int maxVersion)
    {
        return version >= minVersion && version <= maxVersion;
    }

    /// <summary>PlayerPrefs key (with the player id appended) set once the boss screen has picked the tab of the player's class.</summary>
    public const string AUTO_CHANGE_ATTRIBUTE_KEY_NEW = "AUTO_CHANGE_ATTRIBUTE_KEY_NEW";

    /// <summary>The per-account PlayerPrefs key: the name with the account id appended (as SanAkara builds its key).</summary>
    public static string GetKeyPref(long myId, string key)
    {
        return key + myId;
    }
}
