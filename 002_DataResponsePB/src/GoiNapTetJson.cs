/// <summary>
/// Pack data: id, money and gem prices, and two per-day gift arrays.
/// </summary>
public class GoiNapTetJson
{
    public int id;
    public int money;
    public int gem;
    public listGiftByDay[] listGiftByDay;
    public listGiftByDay[] listGiftByDayFree;
}
