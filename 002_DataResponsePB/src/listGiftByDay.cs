/// <summary>
/// Per-day entry: day number, gift arrays, a free gift and a collected flag.
/// </summary>
public class listGiftByDay
{
    public int day;
    public giftJson[] gifts;
    public giftJson giftFree;
    public giftJson[] giftPremium;
    public bool isColected;
}
