/// <summary>
/// Start-up and gameplay flags (partial: other parts of the game add their own).
/// </summary>
public static partial class PB
{
    /// <summary>
    /// Set once the Gameplay scene is ready for the login data; SceneLoader.LoadSceneGameplay
    /// waits for it.
    /// </summary>
    public static bool IsUseGame;

    /// <summary>
    /// How SceneLoader hands the login data to the Gameplay scene: 2 or 3 through
    /// GameManager.FirstLoadData.
    /// </summary>
    public static int FIX_GAMEPLAY = 2;

    /// <summary>
    /// Id of the player locked as the PvP target (-1 = none); OnClickManager's auto pick prefers
    /// it while that player is still monitored. Nothing sets it yet.
    /// </summary>
    public static long IdPlayerCurLock = -1;
}
