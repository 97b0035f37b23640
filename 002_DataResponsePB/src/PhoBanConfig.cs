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
    }
}
