using System.Collections.Generic;
using Newtonsoft.Json;

/// <summary>
/// Loads the client's JSON tables (through LoadPrefab, as PopupNapLevel does) and holds the
/// online-reward timer flag PhucLoiOnl reads on Show (1: reset the cooldown on the next Show).
/// </summary>
public class SDK_Manager
{
    public static SDK_Manager Instance { get; } = new SDK_Manager();

    public int settime;

    /// <summary>
    /// Parses the table named file (extension dropped, as the LoadPrefab assets are named); keeps
    /// current when the asset is missing.
    /// </summary>
    public T LoadData<T>(string file, T current)
    {
        string json = ConfigJson.GetString(System.IO.Path.GetFileNameWithoutExtension(file));
        return json == null ? current : JsonConvert.DeserializeObject<T>(json);
    }
}
