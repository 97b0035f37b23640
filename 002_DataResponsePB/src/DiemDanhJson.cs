/// <summary>
/// One check-in day from the JSON list: its day index and the gifts it grants.
/// </summary>
public class DiemDanhJson
{
    public int id;
    public giftJson[] gift;
}
