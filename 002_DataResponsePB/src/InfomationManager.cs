/// <summary>
/// The session's login state: PlayerLoginSuccess marks the login as confirmed once the level-2
/// password is set.
/// </summary>
public static class InfomationManager
{
    public static bool IsLoginConfirmed { get; private set; }

    public static void PlayerLoginSuccess()
    {
        IsLoginConfirmed = true;
    }
}
