using System;
using Newtonsoft.Json;

/// <summary>
/// One reward of a pack; note carries the text InitGiftSlot parses into item and enchant.
/// </summary>
[Serializable]
public class NapLevelGiftJson
{
    public int infoId;
    public long number;
    public int level;
    [JsonProperty("note")]
    public string note = "";
    public string descript = "";

    /// <summary>
    /// Mô tả readable từ trường note, format: "-1|25|0;"
    /// </summary>
    public string GetDescription()
    {
        return this.note;
    }
}
