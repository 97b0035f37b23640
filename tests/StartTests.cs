/*
 * Each test runs the start flow end to end on its own GameSession. It feeds input through
 * PlayerAtScreen, then advances the engine with EngineLoop.Tick or polls with RunUntil until a
 * panel or scene shows up. The flow goes from login to server selection, then character creation,
 * then Gameplay. Refused input is checked by what stays hidden, unconnected or unchanged.
 */
using System;
using GameStart;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The program's start (start/): the login scene, the login chain through the game server stand-in,
// and into the Gameplay scene.
public class StartTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new class instance per test, so every test starts from a fresh session, which
    /// Dispose releases afterwards.
    /// </summary>
    private readonly GameSession _session = new GameSession();

    public void Dispose() => _session.Dispose();

    /// <summary>
    /// Waits up to 30 seconds by default and returns whether the condition was met. Tests assert on
    /// that result only where the state must be reached.
    /// </summary>
    private static bool RunUntil(Func<bool> done, double seconds = 30) => GameSession.RunUntil(done, seconds);

    /// <summary>
    /// True when FindObjectOfType returns an object of type T, which by default means an active
    /// one.
    /// </summary>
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
        // A short one-second wait for a scene change that must not happen. Its result is ignored,
        // and the scene is checked afterwards.
        RunUntil(() => SceneManager.GetActiveScene().name == GameScenes.Gameplay, 1);

        var panel = UnityEngine.Object.FindObjectOfType<CreateCharacterController>();
        Assert.Equal("Character name must be entered.", panel.transform.Find("Nametxt/Text_Name").GetComponent<TMPro.TextMeshProUGUI>().text);
        Assert.NotEqual(GameScenes.Gameplay, SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void CreatingACharacterReachesTheMapWithThePlayer()
    {
        PlayerAtScreen.PlayLogin("hero", "secret1", "Hero");

        // Polls ReadyToPlay rather than the scene name, so the player and map assertions run only
        // once GameManager reports ready.
        Assert.True(RunUntil(() => GameManager.Instance != null && GameManager.Instance.ReadyToPlay));
        Assert.Equal(GameScenes.Gameplay, SceneManager.GetActiveScene().name);
        Assert.Equal("Hero", GameManager.Instance.GetMyName());
        // Into the map: the player stands in it.
        Assert.NotNull(GameManager.Instance.MyPlayerRef.GetTransform());
        Assert.NotNull(UnityEngine.Object.FindObjectOfType<MapManager>());
    }
}
