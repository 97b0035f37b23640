/// <summary>
/// The codes of the requests this client sends to the game server (the target of
/// NetworkManager.SendOut; type is 0 unless a request has several kinds), the counterpart of the
/// server's CMDClient codes. The server must use the same values.
/// </summary>
public class CMDServer
{
    /// <summary>
    /// PBString: the login JSON (userName, password, server, ...) built by StartMenuManager.
    /// </summary>
    public const int LOGIN = 1;

    /// <summary>
    /// PBStringStringString: the character's name, class (type) and skin.
    /// </summary>
    public const int CREATE_CHARACTER = 2;

    /// <summary>
    /// TargetRequest: enter the game with the account's character.
    /// </summary>
    public const int JOIN_GAME = 3;

    /// <summary>
    /// StatusResponse with status 2 (NetworkManager.SendKeepingAlive).
    /// </summary>
    public const int KEEP_ALIVE = 5;
}
