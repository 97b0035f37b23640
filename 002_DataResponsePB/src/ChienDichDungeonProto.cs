using System.Collections.Generic;

/// <summary>
/// One campaign dungeon as its info tab reads it: the level that opens it, its top score text and
/// its reward item ids with their counts (same order).
/// </summary>
public class ChienDichDungeonProto
{
    public int level;
    public string maxPoint;
    public List<string> reward = new List<string>();
    public List<string> rewardCount = new List<string>();
}
