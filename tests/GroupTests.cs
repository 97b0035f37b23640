using GameStart;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The group (GameManager, UiManager and their screens): the Gameplay scene built through the Unity
// stand-in, then one popup of each area opened through UiManager, from its prefab.
public class GroupTests
{
    /// <summary>
    /// The Gameplay scene, with the popup's prefab where UiManager loads it from (the prefab's art is a
    /// blank placeholder).
    /// </summary>
    private static UiManager OpenGameplayWith<T>(string path) where T : PopupBase
    {
        SceneManager.LoadScene("GroupTest");
        var scene = GameScenes.OpenGameplay();
        Resources.Register(path, scene.Prefab<T>(typeof(T).Name));
        scene.Open();
        EngineLoop.Tick();
        Assert.NotNull(GameManager.Instance);
        Assert.Same(scene.Get<UiManager>(), UiManager.Instance);
        return UiManager.Instance;
    }

    private static T Shown<T>(UiManager ui) where T : PopupBase
    {
        EngineLoop.Tick();
        var popup = ui.GetPopup<T>();
        Assert.NotNull(popup);
        Assert.True(popup.gameObject.activeInHierarchy);
        return popup;
    }

    [Fact]
    public void Area1_TheDeathPopupOpens()
    {
        var ui = OpenGameplayWith<DiePopup>(StringConfig.Popup_Die);
        ui.ShowPopupDie();
        Shown<DiePopup>(ui);
    }

    [Fact]
    public void Area2_TheMenuOpens()
    {
        var ui = OpenGameplayWith<PopupMenu>(StringConfig.Popup_Menu);
        ui.ShowPopupMenu();
        Shown<PopupMenu>(ui);
    }

    [Fact]
    public void Area3_TheGuildCreationOpens()
    {
        var ui = OpenGameplayWith<CreateGiaToc>(StringConfig.Popup_CreateGiaToc);
        ui.ShowPopupCreateGiaToc();
        Shown<CreateGiaToc>(ui);
    }

    [Fact]
    public void Area4_TheShopOpens()
    {
        var ui = OpenGameplayWith<PopupShop>(StringConfig.Popup_Shop);
        ui.ShowPopupShop();
        Shown<PopupShop>(ui);
    }
}
