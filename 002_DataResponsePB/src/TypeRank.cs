/// <summary>
/// Rank letters of the star-guardian boss screens (BossTg*ThongTin), from the lowest X to S.
/// </summary>
public enum TypeRank
{
    X,
    C,
    B,
    A,
    S
}
