using DataResponsePB;

/// <summary>
/// Plain holder for a hero's attribute points, one long each.
/// </summary>
public class PlayerAttributes
{
    public long AttributesRemain;
    //Sức Mạnh
    public long Strength;
    public long Agility;
    public long Intelligence;
    public long Vitality;
    public long ChongChiu;

    public PlayerAttributes(DiemTiemNangDataPB pbDiemTiemNang)
    {
    }
}
