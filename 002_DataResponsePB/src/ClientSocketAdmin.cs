/// <summary>
/// The session over SocketManager's link: its state (the receive and send threads run while it is
/// not Null) and the time of the last send, in Unix seconds, for the keep-alive.
/// </summary>
public class ClientSocketAdmin
{
    private static ClientSocketAdmin _instance;

    public static ClientSocketAdmin Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ClientSocketAdmin();
            }
            return _instance;
        }
    }

    public NetConnectionState State;

    public int BeatTime;
}
