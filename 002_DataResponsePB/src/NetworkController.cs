using System.Collections;
using UnityEngine;

public class NetworkController : MonoBehaviour
{
    public static NetworkController Instance
    {
        get
        {
            return NetworkController.instance;
        }
    }

    /// <summary>
    /// The first instance wins; later instances leave the static reference unchanged and are not
    /// destroyed.
    /// </summary>
    private void Awake()
    {
        if (NetworkController.instance == null)
        {
            NetworkController.instance = this;
        }
    }

    /// <summary>
    /// Does nothing unless _runServerOnline is enabled in the inspector.
    /// </summary>
    public void Connect()
    {
        if (this._runServerOnline)
        {
            // The watchdog starts before the connect calls, so the 7-second window covers both the
            // TCP and the UDP setup.
            base.StartCoroutine(this.CheckConnect());
            NetworkController.currentServer = new ServerInfo();
            NetworkController.currentServer._tcpIpAddress = ServerConfigs.IP_TCP;
            NetworkController.currentServer._tcpPort = ServerConfigs.PORT_TCP;
            NetworkController.currentServer._udpIpAddress = ServerConfigs.IP_UDP;
            NetworkController.currentServer._udpPort = ServerConfigs.UDP_PORT;
            SocketManager.Instance.ConnectServer(NetworkController.currentServer._tcpIpAddress, NetworkController.currentServer._tcpPort, NetorkMessage.ProcessResponse);
            SocketManager.Instance.InitServerUDP(NetworkController.currentServer._udpIpAddress, NetworkController.currentServer._udpPort);
        }
    }

    /// <summary>
    /// After 7 seconds, triggers one reconnect if the socket is still down; it does not repeat.
    /// </summary>
    private IEnumerator CheckConnect()
    {
        yield return new WaitForSeconds(7f);
        if (!SocketManager.Instance.IsConnected())
        {
            GameNetwork.Instance.ReConnectSocket();
        }
        yield break;
    }

    [SerializeField]
    private bool _runServerOnline;

    private static NetworkController instance;

    public static ServerInfo currentServer;
}
