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
        // The points left to spend, and those spent on each attribute (damage is strength, HP
        // vitality, chakra intelligence, body technique agility, armor endurance). A login
        // without them (a new character's) gives none.
        if (pbDiemTiemNang == null)
            return;
        AttributesRemain = pbDiemTiemNang.pointTotal;
        Strength = pbDiemTiemNang.pointDamage;
        Vitality = pbDiemTiemNang.pointHp;
        Intelligence = pbDiemTiemNang.pointChakra;
        Agility = pbDiemTiemNang.pointThanPhap;
        ChongChiu = pbDiemTiemNang.pointGiap;
    }
}
