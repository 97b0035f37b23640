/// <summary>
/// What the floating item popup shows for one gift: its icon name, item id, level, count and kind.
/// </summary>
public class ItemViewInfo
{
    public string icon;
    public int id;
    public int level;
    public int numberValue;
    public int type;
}
