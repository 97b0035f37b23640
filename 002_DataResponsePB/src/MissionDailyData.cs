/*
 * Holds a player's daily mission progress: counts, description, completion flag and map id, built
 * from a MissionDailyDataPB.
 */
using System.Collections.Generic;

public class MissionDailyData
{
    public int IdMissionDaily;

    public int NumberCompleted;

    public int NumberRequire;

    public string Descript;

    public bool Completed;

    public int CountCurrent;

    public int CountMax;

    public int MapId;

    /// <summary>
    /// Static, so every MissionDailyData instance shares this one enemy-name dictionary.
    /// </summary>
    private static Dictionary<int, string> _enemyNameCache;

    private MissionDailyConfig _missionDailyConfig;

    public MissionDailyConfig MissionDailyConfig => null;

    private static string GetEnemyName(int enemyId)
    {
        return null;
    }

    public MissionDailyData(DataResponsePB.MissionDailyDataPB pb)
    {
    }

    private string GetDescript()
    {
        return null;
    }

    public MissionDailyInfo GetMissionDailyInfoCurrent()
    {
        return null;
    }

    public void UpdateChildMissionData(int pbValue)
    {
    }
}
