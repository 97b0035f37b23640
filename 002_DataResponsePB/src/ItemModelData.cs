using System.Collections.Generic;

/// <summary>
/// Display model of an item or disciple, by its info id: class, icons and the skin for each
/// level, from the model table ("ItemModelData").
/// </summary>
public class ItemModelData
{
    private static readonly Dictionary<int, ItemModelData> all = ConfigJson.Get<Dictionary<int, ItemModelData>>("ItemModelData");

    public static Dictionary<int, ItemModelData> GetAllSO()
    {
        return all;
    }

    /// <summary>
    /// The model of an info id, or null when the table has none.
    /// </summary>
    public static ItemModelData MyItems(int id)
    {
        return all.TryGetValue(id, out ItemModelData model) ? model : null;
    }

    public int Id;

    public int Class;

    public int nextLevel;

    public string URL_IconThuong;

    public string URL_IconTinhAnh;

    public List<SkinInfo> skins = new List<SkinInfo>();

    public int NexLv()
    {
        return nextLevel;
    }

    /// <summary>
    /// Path of the skin for a level: the skin with the highest LV not above it.
    /// </summary>
    public string SkinFromLevel(int level)
    {
        SkinInfo best = null;
        foreach (SkinInfo skin in skins)
        {
            if (skin.LV <= level && (best == null || skin.LV > best.LV)) best = skin;
        }
        return best?.Path;
    }

    public string GetIconTinhAnhPath(string suffix)
    {
        return URL_IconTinhAnh + suffix;
    }
}

/// <summary>
/// One skin of a model: the level it starts at, its class and its asset path.
/// </summary>
public class SkinInfo
{
    public int LV;

    public int Class;

    public string Path;
}
