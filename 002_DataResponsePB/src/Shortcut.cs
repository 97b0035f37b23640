using UnityEngine;

/// <summary>
/// Small helpers over Unity's APIs: GetPreferenceLogin reads the stored login day (DiemDanh).
/// </summary>
public static partial class Shortcut
{
    public static int GetPreferenceLogin()
    {
        return PlayerPrefs.GetInt("PreferenceLogin", 0);
    }
}
