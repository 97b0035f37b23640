using System.Collections.Generic;

/// <summary>
/// The JSON config tables, each read once (ConfigJson) and kept; a table with no asset is empty.
/// </summary>
public class EinfachTDatas
{
    public static EinfachTDatas Instance { get; } = new EinfachTDatas();

    private readonly Dictionary<string, object> _tables = new Dictionary<string, object>();

    public List<T> GetTDataJSON<T>(TDataKey<T> key)
    {
        if (!_tables.TryGetValue(key.path, out object table))
        {
            table = ConfigJson.Get<List<T>>(key.path);
            _tables[key.path] = table;
        }
        return (List<T>)table;
    }
}

/// <summary>
/// A table's Resources path, typed by its row.
/// </summary>
public class TDataKey<T>
{
    public readonly string path;

    public TDataKey(string path)
    {
        this.path = path;
    }
}

public static class Consts
{
    public static readonly TDataKey<MotaSkillJson> MotaSkill = new TDataKey<MotaSkillJson>("MotaSkill");

    public static readonly TDataKey<MotaDescriptJson> MotaDescript = new TDataKey<MotaDescriptJson>("MotaDescript");
}

public enum MotaSkillType
{
    ATK
}

public class MotaDescriptJson
{
    public int id;
    public int group;
    public string descript;
}
