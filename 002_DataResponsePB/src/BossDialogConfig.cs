/// <summary>
/// Settings of the bosses' chat bubbles (EnemyVisual.ShowBossDialog).
/// </summary>
public static class BossDialogConfig
{
    /// <summary>Whether bosses show chat bubbles at all.</summary>
    public static bool IsDialogChatEnabled = true;

    /// <summary>Seconds a bubble stays; 0 (unset) lets EnemyVisual use its 5 s.</summary>
    public static float ChatBubbleDuration;

    /// <summary>A bubble shows only for a live enemy that has its data.</summary>
    public static bool ShouldShowBossChatBubble(EnemyProperties property, EnemyHandle handle)
    {
        return property != null && handle != null && !handle.IsDie();
    }
}
