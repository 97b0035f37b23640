/// <summary>
/// Data record with an id, three int amounts and a giftJson array.
/// </summary>
public class NapTuanJson
{
    public int id;
    public int money;
    public int diamond;
    public int gem;
    public giftJson[] listGift;
}
