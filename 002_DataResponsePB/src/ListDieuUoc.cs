/// <summary>
/// Groups an array of GiftDieuUoc entries under one integer type value.
/// </summary>
public class ListDieuUoc
{
    public int type;
    public GiftDieuUoc[] listGifts;
}
