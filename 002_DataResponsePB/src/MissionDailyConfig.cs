/*
 * Holds daily mission entries both as a list and as a dictionary keyed by int.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class MissionDailyConfig
{
    public List<MissionDailyInfo> info;

    public Dictionary<int, MissionDailyInfo> missionInfo;

    public MissionDailyConfig(List<MissionDailyInfo> dailyInfos)
    {
    }

    public void init()
    {
    }
}
