/// <summary>
/// Whether the Doanh trại feature is open to the player (the arena screens open the ranking when it
/// is). Nothing opens it yet, so it reads locked.
/// </summary>
public class DoanhTrai
{
    private static DoanhTrai _instance;

    public static DoanhTrai Instance => _instance ??= new DoanhTrai();

    public bool Unlocked;

    public bool IsUnlocked()
    {
        return Unlocked;
    }
}
