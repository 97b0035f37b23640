/// <summary>
/// How an auto move reaches its target: Normal walks, Fly flies; None means no auto move.
/// </summary>
public enum TypeAutoMove
{
    None = 0,
    Normal = 1,
    Fly = 2,
    Drop = 3,
}
