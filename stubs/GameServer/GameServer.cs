// Stand-in for the game server the client talks to (the real one is not part of this program).
// A plain TCP server on ServerConfigs.IP_TCP:PORT_TCP (settings GAME_SERVER_IP / GAME_SERVER_PORT,
// 127.0.0.1:7777 by default) that speaks the client's framing: every frame is a 2-byte
// little-endian length, then a GameServerRequest {type, target, data} from the client or a
// GameServerResponse {cmdId, data} to it. It answers the login chain from what the client sends:
// LOGIN (unknown user names are registered with the password given; a register, "cm" "register",
// of a known name is refused with REGISTER_FAIL), CREATE_CHARACTER, JOIN_GAME,
// the keep-alive, and on the keep-alive's target the map request INFOR_ROOM and the position
// updates. Accounts live in memory for the life of the process. It keeps no game rules: a test (the
// other jobs' data) sends the client what the server would send (SendToClient) and reads the
// requests the client sent (Received).
using System.Net;
using System.Net.Sockets;
using DataResponsePB;
using Newtonsoft.Json.Linq;

namespace GameServerStandIn;

public sealed class GameServer : IDisposable
{
    private sealed class Account
    {
        public string Password;
        public MainCharacterPB Character;
        // Where the character stands: the map it is in and the last position the client sent
        // (UPDATE_POSTION / POSITION_IDLE / TELE_POS); a new character is in map 0 at 0,0.
        public int MapId;
        public float Cx, Cy;
        public bool Online;
    }

    private readonly Dictionary<string, Account> _accounts = new Dictionary<string, Account>();
    private readonly TcpListener _listener;
    private long _nextCharacterId = 1;

    public GameServer(string ip, int port)
    {
        _listener = new TcpListener(IPAddress.Parse(ip), port);
    }

    /// <summary>The port bound (useful when started on port 0).</summary>
    public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

    public void Start()
    {
        _listener.Start();
        new Thread(AcceptLoop) { IsBackground = true, Name = "GameServer.Accept" }.Start();
    }

    public void Dispose() => _listener.Stop();

    /// <summary>Every request the clients sent, in the order they came.</summary>
    public readonly List<GameServerRequest> Received = new List<GameServerRequest>();

    private NetworkStream _lastClient;

    /// <summary>Sends a message to the client that connected last, as the game server does on its own.</summary>
    public void SendToClient<T>(int cmdId, T message) => Send(_lastClient, cmdId, message);

    public static void Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : ServerConfigs.PORT_TCP;
        var server = new GameServer(ServerConfigs.IP_TCP, port);
        server.Start();
        Console.WriteLine($"game server stand-in listening on {ServerConfigs.IP_TCP}:{server.Port}");
        Thread.Sleep(Timeout.Infinite);
    }

    private void AcceptLoop()
    {
        try
        {
            while (true)
            {
                TcpClient client = _listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true, Name = "GameServer.Client" }.Start();
            }
        }
        catch (SocketException) { }
        catch (ObjectDisposedException) { }
    }

    private void Serve(TcpClient client)
    {
        Account session = null;
        using (client)
        using (NetworkStream stream = client.GetStream())
        {
            _lastClient = stream;
            try
            {
                while (true)
                {
                    byte[] frame = ReadFrame(stream);
                    if (frame == null) return;
                    GameServerRequest request = PackageRequest.Deserialize<GameServerRequest>(frame);
                    byte[] data = request.data ?? new byte[0];
                    lock (Received) Received.Add(request);
                    Console.WriteLine($"request target={request.target} type={request.type} ({data.Length} bytes)");
                    switch (request.target)
                    {
                        case CMDServer.LOGIN:
                            session = Login(stream, PackageRequest.Deserialize<PBString>(data).Value);
                            break;
                        case CMDServer.CREATE_CHARACTER:
                            CreateCharacter(stream, session, PackageRequest.Deserialize<PBStringStringString>(data));
                            break;
                        case CMDServer.JOIN_GAME:
                            EnterGame(stream, session);
                            break;
                        case CMDServer.KEEP_ALIVE:
                            // The game's own requests share the keep-alive's target
                            // (NetworkManager.GameServerTarget); their CMDClient code is the type.
                            switch (request.type)
                            {
                                case 0:
                                    Send(stream, CMDClient.PING, PackageRequest.Deserialize<StatusResponse>(data));
                                    break;
                                case CMDClient.INFOR_ROOM:
                                    InfoRoom(stream, session);
                                    break;
                                case CMDClient.UPDATE_POSTION:
                                case CMDClient.POSITION_IDLE:
                                case CMDClient.TELE_POS:
                                    UpdatePosition(session, PackageRequest.Deserialize<UpdatePosPB>(data));
                                    break;
                            }
                            break;
                    }
                }
            }
            catch (IOException) { }
            finally
            {
                if (session != null) session.Online = false;
            }
        }
    }

    /// <summary>
    /// INFOR_ROOM: the map the session's character is in, with the characters of the sessions
    /// online in that map (its own among them, at the position it last sent).
    /// </summary>
    private void InfoRoom(NetworkStream stream, Account session)
    {
        if (session == null || session.Character == null)
        {
            Send(stream, CMDClient.LOGIN_FAIL, new PBString { Value = "PLAY_AC_011" });
            return;
        }
        session.Online = true;
        var pb = new InfoMapToPlayerJoinPB { Id = session.Character.Id, mapId = session.MapId };
        lock (_accounts)
        {
            foreach (Account a in _accounts.Values.Where(a => a.Online && a.Character != null && a.MapId == session.MapId))
            {
                pb.otherPlayers.Add(new OtherCharacterPB
                {
                    Id = a.Character.Id, Name = a.Character.Name, Type = a.Character.Type, Level = a.Character.Level,
                    idSkin = a.Character.idSkin, heType = a.Character.heType, guildName = a.Character.guildName,
                    Cx = (int)MathF.Round(a.Cx), Cy = (int)MathF.Round(a.Cy)
                });
            }
        }
        Send(stream, CMDClient.INFOR_ROOM, pb);
    }

    private static void UpdatePosition(Account session, UpdatePosPB pb)
    {
        if (session == null || session.Character == null || pb.idPlayer != session.Character.Id) return;
        session.Cx = pb.Cx;
        session.Cy = pb.Cy;
    }

    private Account Login(NetworkStream stream, string json)
    {
        JObject login = JObject.Parse(json ?? "{}");
        string userName = (string)login["userName"] ?? "";
        string password = (string)login["password"] ?? "";
        if (userName.Length == 0 || password.Length == 0)
        {
            Send(stream, CMDClient.LOGIN_FAIL, new PBString { Value = "PLAY_AC_011" });
            return null;
        }
        Account account;
        bool known;
        lock (_accounts)
        {
            known = _accounts.TryGetValue(userName, out account);
            if (!known)
            {
                account = new Account { Password = password };
                _accounts.Add(userName, account);
            }
        }
        if (known && (string)login["cm"] == "register")
        {
            // The name is taken (the stand-in's code; the sources name none for it).
            Send(stream, CMDClient.REGISTER_FAIL, new PBString { Value = "PLAY_AC_001" });
            return null;
        }
        if (account.Password != password)
        {
            Send(stream, CMDClient.LOGIN_FAIL, new PBString { Value = "PLAY_AC_012" });
            return null;
        }
        EnterGame(stream, account);
        return account;
    }

    private void CreateCharacter(NetworkStream stream, Account session, PBStringStringString pb)
    {
        string name = pb.Value1 ?? "";
        bool taken;
        lock (_accounts)
        {
            taken = _accounts.Values.Any(a => a.Character != null && a.Character.Name == name);
        }
        if (session == null || session.Character != null || name.Length == 0 || taken)
        {
            Send(stream, CMDClient.CREATE_CHAR_FAIL, new PBString { Value = session == null ? "PLAY_AC_011" : "PLAY_CH_001" });
            return;
        }
        session.Character = new MainCharacterPB
        {
            Id = Interlocked.Increment(ref _nextCharacterId) - 1,
            Name = name,
            Type = int.TryParse(pb.Value2, out int type) ? type : 0,
            idSkin = int.TryParse(pb.Value3, out int skin) ? skin : 0,
            Level = 1
        };
        EnterGame(stream, session);
    }

    private static void EnterGame(NetworkStream stream, Account session)
    {
        if (session == null)
            Send(stream, CMDClient.LOGIN_FAIL, new PBString { Value = "PLAY_AC_011" });
        else if (session.Character == null)
            Send(stream, CMDClient.NEED_CREATE_CHARACTER, new PBString { Value = "" });
        else
            Send(stream, CMDClient.LOGIN_SUCCESS, new LoginInfoPB { dataMain = session.Character, Bag = new BagPB() });
    }

    private static byte[] ReadFrame(NetworkStream stream)
    {
        byte[] head = ReadExactly(stream, 2);
        if (head == null) return null;
        return ReadExactly(stream, head[0] | (head[1] << 8));
    }

    private static byte[] ReadExactly(NetworkStream stream, int count)
    {
        byte[] buffer = new byte[count];
        int read = 0;
        while (read < count)
        {
            int n = stream.Read(buffer, read, count - read);
            if (n <= 0) return null;
            read += n;
        }
        return buffer;
    }

    private static void Send<T>(NetworkStream stream, int cmdId, T message)
    {
        byte[] body = PackageRequest.Serialize(new GameServerResponse { cmdId = cmdId, data = PackageRequest.Serialize(message) });
        byte[] frame = new byte[body.Length + 2];
        frame[0] = (byte)body.Length;
        frame[1] = (byte)(body.Length >> 8);
        Array.Copy(body, 0, frame, 2, body.Length);
        lock (stream) stream.Write(frame, 0, frame.Length);
        Console.WriteLine($"reply cmdId={cmdId} ({body.Length} bytes)");
    }
}
