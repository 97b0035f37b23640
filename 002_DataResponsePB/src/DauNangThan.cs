/// <summary>
/// The tree-upgrade boosts already active (PopupNangCapDauThan): b silver, g gold; 1 = active.
/// </summary>
public class DauNangThan
{
    public int b;

    public int g;
}
