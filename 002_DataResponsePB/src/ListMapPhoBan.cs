/// <summary>
/// One campaign map as the campaign tab (ChienDich) hands it to ChienDichInfo: its ID, the entries
/// used (Acitve) of the allowed number (Num) and the cultivation level it requires (LevelRe).
/// </summary>
public partial class ListMapPhoBan
{
    public int ID;

    public int Acitve;

    public int Num;

    public int LevelRe;
}
