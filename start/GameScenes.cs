using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace GameStart
{
    /// <summary>
    /// The two scenes of the game, as the editor would hold them: the login scene that the program
    /// starts in, and "Gameplay", built when the game loads it.
    /// </summary>
    public static class GameScenes
    {
        public const string Gameplay = "Gameplay";

        /// <summary>Builds the Gameplay scene's objects whenever the game loads that scene.</summary>
        public static void Install()
        {
            Resources.Placeholder = BlankPrefab;
            SceneManager.sceneLoaded -= OnSceneLoaded;
            SceneManager.sceneLoaded += OnSceneLoaded;
        }

        private static void OnSceneLoaded(Scene scene, LoadSceneMode mode)
        {
            if (scene.name == Gameplay) OpenGameplay();
        }

        public static SceneWiring OpenLogin()
        {
            var scene = new SceneWiring("LoginScene");
            // The connection's objects share one root object, kept across scenes by NetworkManager.
            var network = scene.NewRoot("Network");
            scene.Put<NetworkManager>(network);
            Set(scene.Put<NetworkController>(network), "_runServerOnline", true);
            scene.Put<MessageCenter>(network);
            scene.Put<SceneLoader>(network);
            scene.Put<BundleManager>(scene.NewRoot("BundleManager"));
            var audio = scene.Put<AudioManager>(scene.NewRoot("Audio"));
            // Blank placeholders for the sound art.
            audio.audioSimpleEfxList = new List<AudioClip> { new AudioClip() };
            audio.audioSimpleEfxUIList = new List<AudioClip> { new AudioClip() };
            var notice = scene.Get<CanvasNotice>();
            scene.Get<StartMenuManager>();
            // The panels start hidden; StartMenuManager shows the one the player needs.
            scene.GetHidden<Login>();
            scene.GetHidden<Rigister>();
            Set(scene.GetHidden<PanelSelectServer>(), "btnServerPrefab", scene.Prefab<BtnSellectServer>("BtnServer"));
            var createCharacter = scene.GetHidden<CreateCharacterController>();
            // The panel's name label, where it writes why a name is refused.
            var nameText = SceneWiring.Child("Nametxt", createCharacter.transform);
            SceneWiring.Child("Text_Name", nameText.transform).AddComponent<TMPro.TextMeshProUGUI>();
            scene.GetHidden<ForgotPass>();
            scene.GetHidden<SelectLogin>();
            scene.Open();
            HideNotices(notice);
            return scene;
        }

        /// <summary>The Gameplay scene built last.</summary>
        public static SceneWiring CurrentGameplay { get; private set; }

        public static SceneWiring OpenGameplay()
        {
            var scene = CurrentGameplay = new SceneWiring(Gameplay);
            var notice = scene.Get<CanvasNotice>();
            scene.Get<GameManager>();
            scene.Get<UiManager>();
            // Issue 15: the HUD's money bar (UiManager.ShowPanelMoney shows it); its activity points sit in a slot of their own.
            var money = scene.GetHidden<PanelMoney>();
            Set(money, "txtHoatDong", SceneWiring.Child("txtHoatDong", SceneWiring.Child("HoatDong", money.transform).transform).AddComponent<TMPro.TextMeshProUGUI>());
            // Issue 15: the captcha overlay, awake with the scene (its Awake hides the four kinds under its parent).
            var captcha = scene.Get<CaptchaManager>();
            captcha.parent = SceneWiring.Child("Captchas", captcha.transform).transform;
            scene.Add<CaptchaCorrectImage>(SceneWiring.Child("CaptchaCorrectImage", captcha.parent));
            scene.Add<CaptchaSimpleCode>(SceneWiring.Child("CaptchaSimpleCode", captcha.parent));
            scene.Add<PeldeLia.VCaptcha.CaptchaMath>(SceneWiring.Child("CaptchaMath", captcha.parent));
            scene.Add<PeldeLia.VCaptcha.CaptchaReverse>(SceneWiring.Child("CaptchaReverse", captcha.parent));
            // Issue 15: the screens' shared event hub (the bag listens on it), kept across scenes as it keeps itself.
            scene.Put<JalnoVia.DesignPattern.ObserverMultiThread>(scene.NewRoot("ObserverMultiThread"));
            scene.Open();
            HideNotices(notice);
            // Issue 15: the HUD's panels are shown in the Gameplay scene; nothing in the code shows them.
            foreach (var hud in new MonoBehaviour[] { scene.Get<PanelCanvasInfo>(), scene.Get<PanelCanvasInfoFreze>(), scene.Get<PanelUiInGame>(), scene.Get<PanelInfoCharacter>(), scene.Get<PanelBtnFunction>(), scene.Get<PanelActionBtn>() })
                hud.gameObject.SetActive(true);
            return scene;
        }

        /// <summary>
        /// The art of the maps and players is not shipped: a map's prefab (Map_{id}) is a blank map, a
        /// MapManager with its four edges (top, bottom, left, right); the player prefab is a blank
        /// player, a PlayerHandler with its body (Rigidbody2D, CapsuleCollider2D) and its PlayerVisual;
        /// every other prefab is a blank object with the component the caller asks for.
        /// </summary>
        private static Object BlankPrefab(string path, System.Type type)
        {
            string name = System.IO.Path.GetFileNameWithoutExtension(path);
            if (CurrentGameplay == null) return null;
            GameObject prefab;
            if (name.StartsWith("Map_"))
            {
                prefab = CurrentGameplay.Prefab<MapManager>(name);
                var edges = new EdgeOutSide[4];
                for (int i = 0; i < edges.Length; i++)
                {
                    edges[i] = CurrentGameplay.Add<EdgeOutSide>(SceneWiring.Child("Edge" + i, prefab.transform));
                }
                Set(prefab.GetComponent<MapManager>(), "_edgeOutside", edges);
            }
            else if (path == StringConfig.Prefab_Player)
            {
                prefab = CurrentGameplay.Prefab<PlayerHandler>(name);
                prefab.AddComponent<Rigidbody2D>();
                prefab.AddComponent<CapsuleCollider2D>();
                CurrentGameplay.Add<PlayerVisual>(SceneWiring.Child("Visual", prefab.transform));
            }
            else if (path == StringConfig.Popup_Character)
            {
                // Issue 15: the character popup's tab buttons, its TabNhanVat with a header button and the sub-tabs it finds by
                // name under Viewport/Content, and the bag tab's first slot (with its btnEquip) and five sort buttons.
                prefab = CurrentGameplay.Prefab<PopupCharacter>(name);
                Set(prefab.GetComponent<PopupCharacter>(), "ListTabBtn", Buttons("Tab", 6, prefab.transform));
                var tab = CurrentGameplay.Add<TabNhanVat>(SceneWiring.Child("TabNhanVat", prefab.transform));
                Set(tab, "listBtnHeader", Buttons("Header", 1, tab.transform));
                var content = SceneWiring.Child("Content", SceneWiring.Child("Viewport", tab.transform).transform).transform;
                var bag = CurrentGameplay.Add<UiHanhTrang>(SceneWiring.Child("TabItem", content));
                var slot = CurrentGameplay.Add<ItemSlotUI>(SceneWiring.Child("Slot", bag.transform));
                SceneWiring.Child("btnEquip", slot.transform);
                bag.ListItemSlot = new List<ItemSlotUI> { slot };
                bag.btnSort = Buttons("Sort", 5, bag.transform).ToArray();
                CurrentGameplay.Add<UiTiemNang>(SceneWiring.Child("TabTiemNang", content));
                CurrentGameplay.Add<UiBiThuat>(SceneWiring.Child("TabBiThuat", content));
                CurrentGameplay.Add<UiNhanThuat>(SceneWiring.Child("TabNhanThuat", content));
                CurrentGameplay.Add<SoSuuTam>(SceneWiring.Child("TabSSM", content));
                CurrentGameplay.Add<TabThongTin>(SceneWiring.Child("TabThongTin", content));
            }
            else if (path == StringConfig.MINI_CHAT)
            {
                // Issue 15: the mini chat's one channel button per sending channel.
                prefab = CurrentGameplay.Prefab<PanelMiniChat>(name);
                Set(prefab.GetComponent<PanelMiniChat>(), "listBtnKenh", Buttons("Kenh", (int)TypeChatSend.WorldNormal + 1, prefab.transform));
            }
            else if (type == typeof(GameObject) || (typeof(MonoBehaviour).IsAssignableFrom(type) && !type.IsAbstract))
            {
                // Any other prefab the game loads: a blank object with the component the caller asks for.
                prefab = CurrentGameplay.Prefab(type, name);
            }
            else
            {
                return null;
            }
            CurrentGameplay.Open();
            Resources.Register(path, prefab);
            return prefab;
        }

        /// <summary>Issue 15: a prefab's row of buttons (each with its Image), as the layout holds them.</summary>
        private static List<UnityEngine.UI.Button> Buttons(string name, int count, Transform parent)
        {
            var buttons = new List<UnityEngine.UI.Button>();
            for (int i = 0; i < count; i++)
            {
                var button = SceneWiring.Child(name + i, parent);
                button.AddComponent<UnityEngine.UI.Image>();
                buttons.Add(button.AddComponent<UnityEngine.UI.Button>());
            }
            return buttons;
        }

        /// <summary>CanvasNotice's panels start hidden: it shows each one when it has something to say.</summary>
        private static void HideNotices(CanvasNotice notice)
        {
            foreach (var panel in new[] { notice.textNoticeObj, notice.thongBaoNoticeObj, notice.yesNoObj, notice.yesNoInputFieldObj, notice.yesNoInputFieldObjString })
            {
                panel.SetActive(false);
            }
        }

        /// <summary>A value set in the inspector.</summary>
        private static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
        }
    }
}
