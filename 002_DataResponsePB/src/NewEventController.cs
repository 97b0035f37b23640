/// <summary>
/// Opening and closing time of the Sinh tử trường event, in Unix milliseconds; 0 while no event
/// data has arrived (nothing fills them yet).
/// </summary>
public class NewEventController
{
    private static NewEventController _instance;

    public static NewEventController Gi() => _instance ??= new NewEventController();

    public long TimeStart;
    public long TimeEnd;
}
