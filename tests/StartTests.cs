using System;
using System.Diagnostics;
using System.Threading;
using GameServerStandIn;
using GameStart;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The program's start (start/): the login scene, the login chain through the game server stand-in,
// and into the Gameplay scene.
public class StartTests : IDisposable
{
    private readonly GameServer _server;

    public StartTests()
    {
        EngineLoop.UseThisThread();
        if (NetworkManager.Instance != null) UnityEngine.Object.DestroyImmediate(NetworkManager.Instance.gameObject);
        if (AudioManager.Instance != null) UnityEngine.Object.DestroyImmediate(AudioManager.Instance.gameObject);
        SceneManager.LoadScene("Empty");
        PlayerPrefs.DeleteAll();
        _server = new GameServer(ServerConfigs.IP_TCP, 0);
        _server.Start();
        ServerConfigs.PORT_TCP = _server.Port;
        GameScenes.Install();
        GameScenes.OpenLogin();
        EngineLoop.Tick();
    }

    public void Dispose()
    {
        SocketManager.Instance.Close();
        _server.Dispose();
    }

    /// <summary>Runs frames, in real time since replies come over the socket, until done or the time is up.</summary>
    private static bool RunUntil(Func<bool> done, double seconds = 10)
    {
        var clock = Stopwatch.StartNew();
        while (!done() && clock.Elapsed.TotalSeconds < seconds)
        {
            EngineLoop.Tick();
            Thread.Sleep(5);
        }
        return done();
    }

    private static bool Shown<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>() != null;

    [Fact]
    public void StartBringsUpTheLoginPanel()
    {
        Assert.True(Shown<Login>());
        Assert.False(Shown<CreateCharacterController>());
    }

    [Fact]
    public void EmptyUserNameShowsTheMessageAndSendsNothing()
    {
        PlayerAtScreen.Login("", "secret1");
        EngineLoop.Tick();

        Assert.Equal(StringConfig.MESS_LOG_EMPTY, CanvasNotice.Instance.textNoticeTxt.text);
        Assert.True(CanvasNotice.Instance.textNoticeObj.activeSelf);
        Assert.False(SocketManager.Instance.IsConnceted);
        Assert.False(Shown<BtnSellectServer>());
    }

    [Fact]
    public void LoginThroughTheServerReachesCharacterCreation()
    {
        PlayerAtScreen.Login("newhero", "secret1");
        Assert.True(RunUntil(Shown<BtnSellectServer>));
        EngineLoop.Tick();
        PlayerAtScreen.ChooseServer();

        Assert.True(RunUntil(Shown<CreateCharacterController>));
        Assert.False(Shown<Login>());
    }

    [Fact]
    public void AnEmptyCharacterNameIsRefusedBeforeAnythingIsSent()
    {
        PlayerAtScreen.Login("newhero", "secret1");
        Assert.True(RunUntil(Shown<BtnSellectServer>));
        EngineLoop.Tick();
        PlayerAtScreen.ChooseServer();
        Assert.True(RunUntil(Shown<CreateCharacterController>));
        EngineLoop.Tick();

        PlayerAtScreen.CreateCharacter("  ");
        RunUntil(() => SceneManager.GetActiveScene().name == GameScenes.Gameplay, 1);

        var panel = UnityEngine.Object.FindObjectOfType<CreateCharacterController>();
        Assert.Equal("Character name must be entered.", panel.transform.Find("Nametxt/Text_Name").GetComponent<TMPro.TextMeshProUGUI>().text);
        Assert.NotEqual(GameScenes.Gameplay, SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void CreatingACharacterReachesTheMapWithThePlayer()
    {
        PlayerAtScreen.PlayLogin("hero", "secret1", "Hero");

        Assert.True(RunUntil(() => GameManager.Instance != null && GameManager.Instance.ReadyToPlay));
        Assert.Equal(GameScenes.Gameplay, SceneManager.GetActiveScene().name);
        Assert.Equal("Hero", GameManager.Instance.GetMyName());
        // Into the map: the player stands in it.
        Assert.NotNull(GameManager.Instance.MyPlayerRef.GetTransform());
        Assert.NotNull(UnityEngine.Object.FindObjectOfType<MapManager>());
    }
}
