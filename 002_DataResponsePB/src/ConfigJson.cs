using Newtonsoft.Json;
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

    /// <summary>
    /// The named table in the form of its holder (a list of rows, or rows by key); an empty one when
    /// the table is missing.
    /// </summary>
    public static T Get<T>(string name) where T : new()
    {
        string json = GetString(name);
        return json == null ? new T() : JsonConvert.DeserializeObject<T>(json);
    }
}
