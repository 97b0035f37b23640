using System.Collections.Generic;

/// <summary>
/// Reward tables of the phó bản and boss events, one list of rank rows per battle type and map
/// (nothing fills them yet).
/// </summary>
public class PhoBanConfig
{
    private readonly Dictionary<(TypeBattle, int), List<ListPhoBanGif>> _configs = new Dictionary<(TypeBattle, int), List<ListPhoBanGif>>();

    public List<ListPhoBanGif> GetPhoBanConfigByTypeAndMap(TypeBattle type, int map)
    {
        return _configs.TryGetValue((type, map), out var list) ? list : new List<ListPhoBanGif>();
/// The phó bản (event map) reward table: one row per battle type and map, each with its reward
/// texts ("a_b_idxcount"). No table of this version fills it yet, so the lookups return no rows.
/// </summary>
public partial class PhoBanConfig
{
    public class Row
    {
        public TypeBattle typeBattle;

        public int map;

        public List<string> Reward = new List<string>();
    }

    public readonly List<Row> rows = new List<Row>();

    public List<Row> GetPhoBanConfigByTypeAndMap(TypeBattle typeBattle, int map)
    {
        return rows.FindAll(r => r.typeBattle == typeBattle && r.map == map);
    }
}
