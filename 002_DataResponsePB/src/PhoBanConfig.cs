using System.Collections.Generic;

/// <summary>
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
