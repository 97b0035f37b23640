using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using GameServerStandIn;
using GameStart;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The program as the player runs it: the game server stand-in on an ephemeral port at the
/// setting's address, the start's login scene, and (InMap) the whole login into the map. The server
/// keeps no game rules: a test sends the client what the server would send (Deliver) and reads the
/// requests the client sent (Request).
/// </summary>
public sealed class GameSession : IDisposable
{
    public readonly GameServer Server;

    /// <summary>The exceptions logged while this session ran (the engine logs them and goes on).</summary>
    public readonly System.Collections.Generic.List<Exception> Exceptions = new System.Collections.Generic.List<Exception>();

    public GameSession()
    {
        UnityEngine.Debug.ExceptionLogged += Exceptions.Add;
        EngineLoop.UseThisThread();
        if (NetworkManager.Instance != null) UnityEngine.Object.DestroyImmediate(NetworkManager.Instance.gameObject);
        if (AudioManager.Instance != null) UnityEngine.Object.DestroyImmediate(AudioManager.Instance.gameObject);
        SceneManager.LoadScene("Empty");
        PlayerPrefs.DeleteAll();
        Server = new GameServer(ServerConfigs.IP_TCP, 0);
        Server.Start();
        ServerConfigs.PORT_TCP = Server.Port;
        GameScenes.Install();
        GameScenes.OpenLogin();
        EngineLoop.Tick();
    }

    /// <summary>A new session whose player has logged in (creating the character) and stands in the map.</summary>
    public static GameSession InMap(string user = "hero", string character = "Hero")
    {
        var session = new GameSession();
        PlayerAtScreen.PlayLogin(user, "secret1", character);
        Assert.True(RunUntil(() => GameManager.Instance != null && GameManager.Instance.ReadyToPlay && GameManager.Instance.MyPlayerRef.GetTransform() != null, 30));
        EngineLoop.Tick();
        return session;
    }

    public UiManager Ui => UiManager.Instance;

    public void Dispose()
    {
        UnityEngine.Debug.ExceptionLogged -= Exceptions.Add;
        SocketManager.Instance.Close();
        Server.Dispose();
    }

    /// <summary>Runs frames, in real time since replies come over the socket, until done or the time is up.</summary>
    public static bool RunUntil(Func<bool> done, double seconds = 30)
    {
        var clock = Stopwatch.StartNew();
        while (!done() && clock.Elapsed.TotalSeconds < seconds)
        {
            EngineLoop.Tick();
            Thread.Sleep(5);
        }
        return done();
    }

    /// <summary>After two frames, the screen of type T under UiManager, which must be shown.</summary>
    public static T Shown<T>(UiManager ui) where T : Component
    {
        Frames();
        var popup = ui.GetPopup<T>();
        Assert.NotNull(popup);
        Assert.True(popup.gameObject.activeInHierarchy);
        return popup;
    }

    /// <summary>Runs the given number of frames.</summary>
    public static void Frames(int count = 2)
    {
        for (int i = 0; i < count; i++) EngineLoop.Tick();
    }

    /// <summary>
    /// The server sends the client a message; returns once the client's MessageCenter has dispatched
    /// it (its handler ran) and one more frame has run.
    /// </summary>
    public void Deliver<T>(int cmdId, T message)
    {
        bool handled = false;
        Action<object> seen = _ => handled = true;
        MessageCenter.Instance.AddHandler(cmdId, seen);
        Server.SendToClient(cmdId, message);
        Assert.True(RunUntil(() => handled), "the client did not receive code " + cmdId);
        MessageCenter.Instance.RemoveHandler(cmdId, seen);
        EngineLoop.Tick();
    }

    /// <summary>The requests of the given type (the CMDClient code of a game request) that the client sent.</summary>
    public GameServerRequest[] Requests(int type)
    {
        lock (Server.Received) return Server.Received.Where(r => r.type == type).ToArray();
    }

    /// <summary>Waits for the client's latest request of the given type and reads its payload.</summary>
    public T Request<T>(int type)
    {
        Assert.True(RunUntil(() => Requests(type).Length > 0), "the client sent no request of type " + type);
        return PackageRequest.Deserialize<T>(Requests(type).Last().data ?? new byte[0]);
    }

    /// <summary>Clears what the server received so far.</summary>
    public void ClearRequests()
    {
        lock (Server.Received) Server.Received.Clear();
    }
}
