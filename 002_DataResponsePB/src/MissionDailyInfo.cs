/// <summary>
/// Daily mission entry pairing an int id with its description text.
/// </summary>
public class MissionDailyInfo
{
    public int id;

    public string des;
}
