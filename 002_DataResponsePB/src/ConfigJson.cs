using UnityEngine;

/// <summary>
/// The client's JSON config tables by name (LoadPrefab's TextAssets, as PopupNapLevel reads its
/// table); null when the table is missing.
/// </summary>
public static partial class ConfigJson
{
    public static string GetString(string name)
    {
        return LoadPrefab.Instance.Load<TextAsset>(name)?.text;
    }
}
