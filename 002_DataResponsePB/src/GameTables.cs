using System.Collections.Generic;

/// <summary>
/// Design tables read by the disciple info screen (UeThoThongTin): level experience, common
/// bonuses, equipment-set info, item bonuses and character avatars, each keyed by id. The level
/// table ships ("playerGtb"); the others ship none, as no job of this build reads a row of them.
/// </summary>
public static class GameTables
{
    public static readonly GtbTable<PlayerLevelUpInfo> playerGtb = new GtbTable<PlayerLevelUpInfo>(ConfigJson.Get<Dictionary<long, PlayerLevelUpInfo>>("playerGtb"));

    public static readonly GtbTable<CommonBonusGtbData> commonBonusGtb = new GtbTable<CommonBonusGtbData>();

    public static readonly GtbTable<TrangBiInfoGtbData> trangbiiteminfogtb = new GtbTable<TrangBiInfoGtbData>();

    public static readonly GtbTable<ItemBonusGtbData> itembonusgtb = new GtbTable<ItemBonusGtbData>();

    public static readonly GtbTable<CharacterNewGtbData> characterNewGTB = new GtbTable<CharacterNewGtbData>();
}

/// <summary>
/// Rows of one table by id; Get/GetData answer null for an id with no row.
/// </summary>
public class GtbTable<T> where T : class
{
    private readonly Dictionary<long, T> rows;

    public GtbTable(Dictionary<long, T> rows = null)
    {
        this.rows = rows ?? new Dictionary<long, T>();
    }

    public T Get(long id)
    {
        return rows.TryGetValue(id, out T row) ? row : null;
    }

    public T GetData(long id)
    {
        return Get(id);
    }

    public bool TryGet(long id, out T row)
    {
        return rows.TryGetValue(id, out row);
    }

    public IEnumerable<T> GetBossEnumerateValues()
    {
        return rows.Values;
    }
}

/// <summary>
/// One bonus: the stat property it raises and by how much.
/// </summary>
public class CommonBonusGtbData
{
    public int PropertyId;

    public long Value;
}

/// <summary>
/// The bonuses an item gives.
/// </summary>
public class ItemBonusGtbData
{
    public List<CommonBonusGtbData> CommonBonus = new List<CommonBonusGtbData>();
}

/// <summary>
/// Display info of an equipment piece: its set data and colour.
/// </summary>
public class TrangBiInfoGtbData
{
    public TrangBiGtbData DataTrangBi;

    public string Color;

    public int IdColor;
}

public class TrangBiGtbData
{
    public int TypeTrangBi;

    public List<BonusData> BonusTime;
}

/// <summary>
/// One timed bonus of an equipment piece.
/// </summary>
public class BonusData
{
    public long Bonus;
}

public class CharacterNewGtbData
{
    public int AvatarID;
}

/// <summary>
/// Equipment groups shown by the disciple info screen.
/// </summary>
public enum TrangBiType
{
    TrangBi,
    VoKhi,
    ThanPha,
    Skin,
    HonHonThu,
    ChiaKhoa
}

/// <summary>
/// Text of a trait bonus line.
/// </summary>
public static class TraitData
{
    public static string GetText(int key, int level, int value, int idColor)
    {
        return StringConfig.GetString(key) + " " + value;
    }
}
