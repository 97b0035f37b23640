using GameStart;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Xunit;

// The group (GameManager, UiManager and their screens): the Gameplay scene built through the Unity
// stand-in, then one popup of each area opened through UiManager, from its prefab.
public class GroupTests
{
    /// <summary>
    /// The Gameplay scene, loaded as the game loads it after the login scene, with the popup's prefab
    /// where UiManager loads it from (the prefab's art is a blank placeholder).
    /// </summary>
    private static UiManager OpenGameplayWith<T>(string path, System.Action<T> prefabContent = null) where T : PopupBase
    {
        EngineLoop.UseThisThread();
        GameScenes.Install();
        if (NetworkManager.Instance == null) GameScenes.OpenLogin();
        SceneManager.LoadScene(GameScenes.Gameplay);
        var scene = GameScenes.CurrentGameplay;
        var prefab = scene.Prefab<T>(typeof(T).Name);
        Resources.Register(path, prefab);
        scene.Open();
        prefabContent?.Invoke(prefab.GetComponent<T>());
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
        // The create button's label, localized by its term.
        var ui = OpenGameplayWith<CreateGiaToc>(StringConfig.Popup_CreateGiaToc, popup =>
        {
            var label = SceneWiring.Child("Label", PlayerAtScreen.Field<Button>(popup, "btnCreate").transform);
            label.AddComponent<TMPro.TextMeshProUGUI>();
            label.AddComponent<I2.Loc.TermsBase>();
        });
        ui.ShowPopupCreateGiaToc();
        var created = Shown<CreateGiaToc>(ui);
        Assert.Equal("btn_create", created.GetComponentInChildren<I2.Loc.TermsBase>(true).Term);
    }

    [Fact]
    public void Area4_TheShopOpens()
    {
        var ui = OpenGameplayWith<PopupShop>(StringConfig.Popup_Shop);
        ui.ShowPopupShop();
        Shown<PopupShop>(ui);
    }
}
