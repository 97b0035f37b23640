/// <summary>
/// Plain data holder pairing an integer id with a message string.
/// </summary>
public class Data_MessageInfo
{
    public int id;

    public string message;
}
