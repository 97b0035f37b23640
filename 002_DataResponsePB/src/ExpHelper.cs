/// <summary>
/// Reads a cultivation realm and its stage from total experience. This version ships no realm
/// table, so every amount reads as realm 0, stage 0.
/// </summary>
public static class ExpHelper
{
    public static (int, int) GetTuGiaAndStageByExp(long exp)
    {
        return (0, 0);
    }
}
