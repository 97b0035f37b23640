using GameStart;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Xunit;

// The group (GameManager, UiManager and their screens): the Gameplay scene built through the Unity
// stand-in, then a popup of each kind (death, menu, guild, shop) opened through UiManager, from the
// start's blank prefab.
public class GroupTests
{
    /// <summary>
    /// The Gameplay scene, loaded as the game loads it after the login scene; the popups come from
    /// the start's blank prefabs.
    /// </summary>
    private static UiManager OpenGameplay()
    {
        EngineLoop.UseThisThread();
        GameScenes.Install();
        if (NetworkManager.Instance == null) GameScenes.OpenLogin();
        SceneManager.LoadScene(GameScenes.Gameplay);
        EngineLoop.Tick();
        Assert.NotNull(GameManager.Instance);
        Assert.Same(GameScenes.CurrentGameplay.Get<UiManager>(), UiManager.Instance);
        return UiManager.Instance;
    }

    [Fact]
    public void TheDeathPopupOpens()
    {
        var ui = OpenGameplay();
        ui.ShowPopupDie();
        GameSession.Shown<DiePopup>(ui);
    }

    [Fact]
    public void TheMenuOpens()
    {
        var ui = OpenGameplay();
        ui.ShowPopupMenu();
        GameSession.Shown<PopupMenu>(ui);
    }

    [Fact]
    public void TheGuildCreationOpens()
    {
        // The create button's label, localized by its term.
        var ui = OpenGameplay();
        ui.ShowPopupCreateGiaToc();
        var created = GameSession.Shown<CreateGiaToc>(ui);
        Assert.Equal("btn_create", created.GetComponentInChildren<I2.Loc.TermsBase>(true).Term);
    }

    [Fact]
    public void TheShopOpens()
    {
        var ui = OpenGameplay();
        ui.ShowPopupShop();
        GameSession.Shown<PopupShop>(ui);
    }
}
