/// <summary>
/// Ties a player id to a MissionDailyData plus count and index, built empty or from a
/// MissionDailyDataPB.
/// </summary>
public class MissionDailyPlayer
{
    public long playerId;

    public MissionDailyData data;

    public int count;

    public int index;

    public MissionDailyPlayer()
    {
    }

    public MissionDailyPlayer(DataResponsePB.MissionDailyDataPB pb)
    {
    }

    public void UpdateMissionData(DataResponsePB.MissionDailyDataPB pb)
    {
    }
}
