/// <summary>
/// The enemies' shared effects: the boss whose chat bubble is showing (only one boss talks at a
/// time, EnemyVisual.ShowBossDialog) and the effects an enemy starts with.
/// </summary>
public class EnemyFxController
{
    private static EnemyFxController _instance;

    public static EnemyFxController Instance => _instance ??= new EnemyFxController();

    private EnemyVisual _currentBoss;

    /// <summary>The boss whose bubble is showing, or null.</summary>
    public EnemyVisual GetCurrentBoss()
    {
        return _currentBoss;
    }

    /// <summary>Registers the boss as the one talking and puts the text in its bubble.</summary>
    public void ShowBossDialog(EnemyVisual boss, string text)
    {
        _currentBoss = boss;
        boss.SetChatText(text);
    }

    /// <summary>Lets go of the boss when it is the one talking.</summary>
    public void HideBossDialog(EnemyVisual boss)
    {
        if (_currentBoss == boss)
            _currentBoss = null;
    }

    /// <summary>The enemy's own effect on spawn: the new skin's burst on its front FX (EnemyVisual.Init).</summary>
    public void PlayEnemyFx(EnemyVisual visual)
    {
        visual.EnableBurstNewSkin();
    }

    /// <summary>
    /// The aura around the enemy's collider. This version has no aura effect among its assets, so
    /// nothing is shown.
    /// </summary>
    public void PlayFxColliderAura(EnemyVisual visual)
    {
    }
}
