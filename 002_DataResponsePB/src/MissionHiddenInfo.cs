/*
 * Hidden mission definition with a level requirement, a map limit, a name, description, start and
 * end talk texts, its steps and its rewards.
 */
using System.Collections.Generic;

public class MissionHiddenInfo
{
    public int id;

    public int levelRequire;

    public int mapLimit;

    public string name;

    public string des;

    public string talkStart;

    public string talkEnd;

    public List<ChildMissionHiddenInfo> listChildMission;

    public List<GeneralItem> rewards;

    public MissionHiddenInfo()
    {
    }
}
