using System.Collections;
using DataResponsePB;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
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
            // The watchdog starts before the connect call, so the 7-second window covers the TCP
            // setup. The game server speaks TCP only (the UDP cluster is left out, see README).
            base.StartCoroutine(this.CheckConnect());
            NetworkController.currentServer = new ServerInfo();
            NetworkController.currentServer.ip = ServerConfigs.IP_TCP;
            NetworkController.currentServer.port = ServerConfigs.PORT_TCP;
            SocketManager.Instance._ResponseParseDel = NetorkMessage.ProcessResponse;
            SocketManager.Instance.Connect(NetworkController.currentServer.ip, NetworkController.currentServer.port);
        }
    }

    /// <summary>
    /// After 7 seconds, triggers one reconnect if the socket is still down; it does not repeat.
    /// </summary>
    private IEnumerator CheckConnect()
    {
        yield return new WaitForSeconds(7f);
        if (!SocketManager.Instance.IsConnceted)
        {
            this.Connect();
        }
        yield break;
    }

    /// <summary>
    /// Login with the JSON StartMenuManager builds (userName, password, server, ...): connects to the
    /// game server when not connected, then sends it. The server answers NEED_CREATE_CHARACTER,
    /// LOGIN_SUCCESS or LOGIN_FAIL.
    /// </summary>
    public void ChooseServerAndLogin(JObject data)
    {
        if (!SocketManager.Instance.IsConnceted)
        {
            this.Connect();
        }
        NetworkManager.Instance.SendOut<PBString>(new PBString
        {
            Value = data.ToString(Formatting.None)
        }, CMDServer.LOGIN, 0);
    }

    /// <summary>
    /// Enters the game with the logged-in account's character; the server answers LOGIN_SUCCESS.
    /// </summary>
    public void JoinGameResquest()
    {
        NetworkManager.Instance.SendOut(CMDServer.JOIN_GAME, 0);
    }

    /// <summary>
    /// Creates the account's character: its name, class and skin; the server answers
    /// LOGIN_SUCCESS with the new character or CREATE_CHAR_FAIL.
    /// </summary>
    public void SendCreateCharacter(string name, int type, int skin)
    {
        NetworkManager.Instance.SendOut<PBStringStringString>(new PBStringStringString
        {
            Value1 = name,
            Value2 = type.ToString(),
            Value3 = skin.ToString()
        }, CMDServer.CREATE_CHARACTER, 0);
    }

    /// <summary>
    /// Enters the game again with the given account (the change-account return to the login
    /// scene); the connection's session already holds that account.
    /// </summary>
    public void SendAccessGameNew(int accountId, ulong characterId)
    {
        this.SetAccountId(accountId);
        this.JoinGameResquest();
    }

    public void SetAccountId(int accountId)
    {
        NetworkController.AccountId = accountId;
    }

    /// <summary>
    /// The session of the last login, kept across the return to the login scene.
    /// </summary>
    public static string SessionLogin;

    public static int AccountId;

    [SerializeField]
    private bool _runServerOnline;

    private static NetworkController instance;

    public static ServerInfo currentServer;
}
