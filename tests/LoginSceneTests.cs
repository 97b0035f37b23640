/*
 * Drives the login scene through GameSession and checks what it shows and what the server
 * receives. Helpers find shown objects, read panel fields through PlayerAtScreen.Field, and pull
 * LOGIN requests out of the server's received list as parsed JSON. Most tests call ClearRequests
 * before the step they check, so Assert.Single and Assert.Empty on Logins count only the logins
 * sent after that point. The GameSession is disposed by each test's using statement.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using DataResponsePB;
using GameStart;
using Newtonsoft.Json.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The login scene's other jobs, through the start and the server stand-in: the next start logs in
// by itself with the saved account, registering and the forgotten password, logging out and being
// logged in elsewhere.
public class LoginSceneTests
{
    /// <summary>The tests keep their PlayerPrefs in a file of their own, not in the player's.</summary>
    [ModuleInitializer]
    internal static void PrefsOfTheirOwn()
    {
        // The process id keeps concurrently running test processes from sharing one prefs folder.
        // As a module initializer this runs before any test in the assembly, so the variable is
        // set before anything reads prefs.
        string folder = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId);
        Environment.SetEnvironmentVariable("GAME_PLAYER_PREFS", Path.Combine(folder, "PlayerPrefs.json"));
        // The folder is deleted on exit only if it exists, since a run may never have written
        // prefs.
        AppDomain.CurrentDomain.ProcessExit += (_, _) => { if (Directory.Exists(folder)) Directory.Delete(folder, true); };
    }

    private static bool RunUntil(Func<bool> done, double seconds = 30) => GameSession.RunUntil(done, seconds);

    private static T Shown<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

    /// <summary>
    /// Being in the map needs all three: a GameManager, ReadyToPlay set, and the player's transform
    /// present.
    /// </summary>
    private static bool InMap() => GameManager.Instance != null && GameManager.Instance.ReadyToPlay && GameManager.Instance.MyPlayerRef.GetTransform() != null;

    private static Button Button(object panel, string name) => PlayerAtScreen.Field<Button>(panel, name);

    private static void Type(object panel, string name, string text) => PlayerAtScreen.Field<TMP_InputField>(panel, name).text = text;

    /// <summary>The login JSONs the server got (LOGIN requests), oldest first.</summary>
    private static JObject[] Logins(GameSession s)
    {
        // The query is materialised with ToArray inside the lock, so the list is never enumerated
        // after the lock is released. Each LOGIN request carries a PBString whose Value is the
        // JSON text.
        lock (s.Server.Received)
            return s.Server.Received.Where(r => r.target == CMDServer.LOGIN)
                .Select(r => JObject.Parse(PackageRequest.Deserialize<PBString>(r.data).Value)).ToArray();
    }

    /// <summary>Shows a panel by its button and runs until the panel has started (its buttons listen).</summary>
    private static T Open<T>(Button button) where T : UnityEngine.Object
    {
        button.onClick.Invoke();
        // The panel must exist as soon as the click returns.
        Assert.NotNull(Shown<T>());
        // Frames pass before the panel is looked up again and returned, so the caller gets it
        // after it has started.
        GameSession.Frames();
        return Shown<T>();
    }

    [Fact]
    public void TheNextStartLogsInByItselfWithTheSavedAccount()
    {
        using var s = GameSession.InMap("autohero", "AutoHero");
        // Clearing here drops the first login, so Assert.Single below sees only the automatic one.
        s.ClearRequests();

        // The program starts again: the login scene anew, with the prefs the last run kept.
        SocketManager.Instance.Close();
        // The socket is closed and the manager objects are destroyed so the login scene has to
        // build them anew, as on a real start; loading Empty first makes the login scene open
        // fresh.
        UnityEngine.Object.DestroyImmediate(NetworkManager.Instance.gameObject);
        UnityEngine.Object.DestroyImmediate(AudioManager.Instance.gameObject);
        SceneManager.LoadScene("Empty");
        GameScenes.OpenLogin();

        Assert.True(RunUntil(InMap));
        Assert.Equal("AutoHero", GameManager.Instance.GetMyName());
        var login = Assert.Single(Logins(s));
        Assert.Equal("autohero", (string)login["userName"]);
        // The automatic login sends the name and password kept by the earlier run, plus the server
        // number.
        Assert.Equal("secret1", (string)login["password"]);
        Assert.Equal(1, (int)login["server"]);
    }

    [Fact]
    public void RegisterFromTheLoginPanelGoesOnToCharacterCreation()
    {
        using var s = new GameSession();
        GameSession.Frames();
        var register = Open<Rigister>(Button(Shown<Login>(), "btnActivePanelRigister"));
        // Opening the register panel replaces the login panel rather than stacking on it.
        Assert.Null(Shown<Login>());

        Type(register, "userReg", "newcomer");
        Type(register, "passReg", "secret1");
        Type(register, "passReg2", "secret1");
        Button(register, "btnReg").onClick.Invoke();

        Assert.True(RunUntil(() => Shown<CreateCharacterController>() != null));
        Assert.Null(Shown<Rigister>());
        // Registering travels as a LOGIN request whose cm field is "register", which is why Logins
        // finds it.
        var sent = Assert.Single(Logins(s));
        Assert.Equal("register", (string)sent["cm"]);
        Assert.Equal("newcomer", (string)sent["userName"]);
        Assert.Equal("secret1", (string)sent["password"]);
    }

    [Fact]
    public void RegisterRefusesPasswordsThatDoNotMatchAndSendsNothing()
    {
        using var s = new GameSession();
        GameSession.Frames();
        var register = Open<Rigister>(Button(Shown<Login>(), "btnActivePanelRigister"));

        Type(register, "userReg", "newcomer");
        Type(register, "passReg", "secret1");
        Type(register, "passReg2", "secret2");
        Button(register, "btnReg").onClick.Invoke();
        // The frames give any send a chance to happen; the socket staying closed shows the
        // mismatch is caught before a connection opens.
        GameSession.Frames();

        Assert.Equal(StringConfig.MESS_PASS_NOTMATCH, CanvasNotice.Instance.textNoticeTxt.text);
        Assert.False(SocketManager.Instance.IsConnceted);
        Assert.Empty(Logins(s));
    }

    [Fact]
    public void RegisteringATakenNameShowsTheServersRefusal()
    {
        // The session registers and enters the map as "taken" first, then logs out, so registering
        // that name again meets the server's refusal.
        using var s = GameSession.InMap("taken", "Taken");
        s.Ui.Logout();
        Assert.True(RunUntil(() => Shown<Login>() != null));
        GameSession.Frames();
        var register = Open<Rigister>(Button(Shown<Login>(), "btnActivePanelRigister"));

        Type(register, "userReg", "taken");
        Type(register, "passReg", "other12");
        Type(register, "passReg2", "other12");
        Button(register, "btnReg").onClick.Invoke();

        // The refusal shows in the thongBao notice as the message for the server's error code, and
        // the register panel stays open.
        Assert.True(RunUntil(() => CanvasNotice.Instance.thongBaoNoticeObj.activeSelf));
        Assert.Equal(MessageManager.Instance.SetCodeError("PLAY_AC_001"), CanvasNotice.Instance.ThongBaoNoticeTxt.text);
        Assert.NotNull(Shown<Rigister>());
        Assert.Null(Shown<CreateCharacterController>());
    }

    [Fact]
    public void ForgotPasswordFromRegisterRefusesAnEmptyEMailAndShowsTheServicesRefusal()
    {
        using var s = new GameSession();
        GameSession.Frames();
        var register = Open<Rigister>(Button(Shown<Login>(), "btnActivePanelRigister"));
        var forgot = Open<ForgotPass>(Button(register, "btnActivePanelForgotPass"));
        Assert.Null(Shown<Rigister>());

        Button(forgot, "btnSendOtp").onClick.Invoke();
        // An empty e-mail only sets the short notice text; the thongBao box stays hidden.
        Assert.Equal(StringConfig.MESS_EMAIL_EMPTY, CanvasNotice.Instance.textNoticeTxt.text);
        Assert.False(CanvasNotice.Instance.thongBaoNoticeObj.activeSelf);

        Type(forgot, "if_Email", "hero@example.com");
        Button(forgot, "btnSendOtp").onClick.Invoke();
        // No frames are run after this click, so the service's refusal is shown within the click
        // itself and step 2 never opens.
        Assert.True(CanvasNotice.Instance.thongBaoNoticeObj.activeSelf);
        Assert.Equal(MessageManager.Instance.SetCodeError("SERVICE_UNAVAILABLE"), CanvasNotice.Instance.ThongBaoNoticeTxt.text);
        Assert.False(PlayerAtScreen.Field<GameObject>(forgot, "panelStep2").activeSelf);

        // And back to the login panel.
        Button(forgot, "btnActivePanelLogin").onClick.Invoke();
        Assert.NotNull(Shown<Login>());
        Assert.Null(Shown<ForgotPass>());
    }

    [Fact]
    public void LoggingOutReturnsToTheLoginSceneAndANewLoginReachesTheMap()
    {
        using var s = GameSession.InMap("hero", "Hero");
        s.Ui.ShowPopupMenu();
        var menu = UnityEngine.Object.FindObjectOfType<PopupMenu>();
        // Cleared after the map is entered, so the checks below see only logins sent after the
        // logout.
        s.ClearRequests();

        menu.btnDangXuat.onClick.Invoke();

        // The logout closes the socket, switches scenes and removes the GameManager before the
        // click returns.
        Assert.False(SocketManager.Instance.IsConnceted);
        Assert.Equal(GameScenes.LoginScene, SceneManager.GetActiveScene().name);
        Assert.True(GameManager.Instance == null);
        // The login panel shows: the saved account does not log in by itself after a logout.
        Assert.True(RunUntil(() => Shown<Login>() != null));
        // The extra frames give an automatic login with the saved account time to happen; the
        // empty list shows it did not.
        GameSession.Frames(5);
        Assert.Empty(Logins(s));

        // A wrong password, to the server chosen last time: the server's refusal shows and the
        // login can be pressed again.
        PlayerAtScreen.Login("hero", "wrong12");
        Assert.True(RunUntil(() => CanvasNotice.Instance.ThongBaoNoticeTxt.text == StringConfig.MESS_PASS_INVALID1));
        // The refused login must leave btnLogin interactable again before the next attempt.
        Assert.True(RunUntil(() => Button(Shown<Login>(), "btnLogin").interactable));
        // Dropping the refused login lets Assert.Single below count only the successful one.
        s.ClearRequests();

        PlayerAtScreen.PlayLogin("hero", "secret1", "Hero");
        Assert.True(RunUntil(InMap));
        Assert.Equal("Hero", GameManager.Instance.GetMyName());
        Assert.Equal("hero", (string)Assert.Single(Logins(s))["userName"]);
        // The map is asked for once: the last login is not handed over again.
        Assert.False(RunUntil(() => s.Requests(CMDClient.INFOR_ROOM).Length > 1, 1));
        Assert.Empty(s.Exceptions);
    }

    [Fact]
    public void LoggedInElsewhereClosesTheConnectionAndShowsTheLoginPanel()
    {
        using var s = GameSession.InMap("hero", "Hero");
        s.ClearRequests();

        // An empty OTHER_LOGIN message is enough to trigger the same teardown as a logout, and no
        // automatic login follows it.
        s.Deliver(CMDClient.OTHER_LOGIN, new PBString());

        Assert.False(SocketManager.Instance.IsConnceted);
        Assert.Equal(GameScenes.LoginScene, SceneManager.GetActiveScene().name);
        Assert.True(GameManager.Instance == null);
        Assert.True(RunUntil(() => Shown<Login>() != null));
        GameSession.Frames(5);
        Assert.Empty(Logins(s));
        Assert.Empty(s.Exceptions);
    }
}
