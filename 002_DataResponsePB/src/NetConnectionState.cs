/// <summary>
/// The states of SocketManager's link (NetState) and of the session that runs over it
/// (ClientSocketAdmin.State).
/// </summary>
public enum NetConnectionState
{
    Null,
    Connecting,
    Connect,
    ConnectOutTime,
    SocketClosing,
    StartPinging,
    OnPinging
}
