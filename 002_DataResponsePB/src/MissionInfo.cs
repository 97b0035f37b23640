using System;
using System.Collections.Generic;

/// <summary>
/// Quest definition read from game data through MissionInfoLoad.
/// </summary>
[Serializable]
public class MissionInfo
{
    public int id;

    public int levelRequire;

    public int mapLimit;

    public string name;

    public string des;

    public string talkStart;

    public string talkEnd;

    /// <summary>
    /// The child missions are kept in list order.
    /// </summary>
    public List<ChildMissionInfo> listChildMission;

    public List<GeneralItem> rewards;

    public MissionInfo()
    {
    }

    /// <summary>The NPCs that hand out and take back the quest (NpcVisual.UpdateMark reads two); not in this version's data, so it stays null.</summary>
    public List<int> FrontNPC;
}
