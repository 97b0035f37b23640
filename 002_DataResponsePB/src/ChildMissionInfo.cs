using System;

[Serializable]
public class ChildMissionInfo
{
    public int id;

    public string des;

    public int numberRequire;

    public int numberCompleted;

    public int npcId;

    public int mapId;

    public string talkNpc;

    /// <summary>
    /// type is stored as an int.
    /// </summary>
    public int type;

    public int idEnemy;

    /// <summary>
    /// autoArriveMap is a flag stored with each step.
    /// </summary>
    public bool autoArriveMap;

    /// <summary>The maps where this step's story plays (NpcVisual.UpdateMark); not in this version's data, so it stays null.</summary>
    public System.Collections.Generic.List<PlotStepMap> PlotStepMaps;
}

/// <summary>One map of a mission step's story (ChildMissionInfo.PlotStepMaps).</summary>
public class PlotStepMap
{
    public int MapId;
}
