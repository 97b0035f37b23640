using System.Collections.Generic;

/// <summary>
/// Locally held disciple info, looked up by disciple id (PopupInfoDeTu reads its base stats).
/// Nothing in this game fills the table yet, so GetInfoDeTu returns null until it is.
/// </summary>
public class DataLocalManager
{
    public static readonly DataLocalManager instance = new DataLocalManager();

    private readonly Dictionary<long, InfoDeTu> _infoDeTus = new Dictionary<long, InfoDeTu>();

    public InfoDeTu GetInfoDeTu(long id)
    {
        return _infoDeTus.TryGetValue(id, out InfoDeTu info) ? info : null;
    }
}

/// <summary>
/// A disciple's base stats: one set that always applies, and one set per behaviour mode,
/// indexed by Enum_StateDeTu.
/// </summary>
public class InfoDeTu
{
    public StatDeTu baseStatAlwaysHave;

    public StatDeTu[] baseStats;
}

/// <summary>
/// Flat atk, hp and ki of one base-stat set.
/// </summary>
public class StatDeTu
{
    public int atk;

    public int hp;

    public int ki;
}
