/// <summary>
/// The market's extra sort entries (KyGuiBoLoc's dropdown): enhancement levels 1-3 and star
/// grades 1-3.
/// </summary>
public enum ItemKyGuiAll
{
    CUONG_HOA_CAP_1 = 1,
    CUONG_HOA_CAP_2,
    CUONG_HOA_CAP_3,
    SAO_PHAN_CAP_1,
    SAO_PHAN_CAP_2,
    SAO_PHAN_CAP_3
}
