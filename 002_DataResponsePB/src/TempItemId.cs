/// <summary>
/// Item ids of the character tab's costumes (TabNhanVat.ChangeType, by skin number).
/// </summary>
public static class TempItemId
{
    public const int MacDinh = -1; // No id in the sources.
    public const int ThienHai = -1; // No id in the sources.
    public const int HOS = -1; // No id in the sources.
    public const int HongThienPhi = -1; // No id in the sources.
    public const int AcNhan = -1; // No id in the sources.
    public const int DocDuocSu = -1; // No id in the sources.
    public const int ThanOn = -1; // No id in the sources.
    public const int LuuLyPhi = -1; // No id in the sources.
    public const int SyvazaAnh = -1; // No id in the sources.
}
