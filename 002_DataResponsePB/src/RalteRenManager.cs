/// <summary>
/// Tells whether the client runs as the RalteRen mini-game build, which plays its own wheel music
/// and never locks the roll buttons. This client is not that build.
/// </summary>
public static class RalteRenManager
{
    public static bool IsRalteRenGame()
    {
        return false;
    }
}
