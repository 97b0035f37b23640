using System.Collections.Generic;

/// <summary>
/// One achievement entry loaded from JSON. Newtonsoft matches public fields to JSON keys by name,
/// so renaming a field breaks loading.
/// </summary>
public class SyvazaTuuItem_Json
{
    public int id;

    public int iconId;

    public string des;

    public int numberValue;

    public int typeSyvazaTuu;

    public int numberRequire;

    public List<giftJson> gift;

    public bool isColected;

    /// <summary>The entry's count that ItemSyvazaTuu shows (as "fill/fill" and as the amount of its first reward slot).</summary>
    public int fill;
}
