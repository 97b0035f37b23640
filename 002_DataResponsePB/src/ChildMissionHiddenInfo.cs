/*
 * Serializable data for one hidden-mission step: text, counts, NPC and map.
 */
using System;

[Serializable]
public class ChildMissionHiddenInfo
{
    public int id;

    public string des;

    public int numberRequire;

    public int numberCompleted;

    public int npcId;

    public int mapId;
}
