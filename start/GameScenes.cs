using System.Collections.Generic;
using System.Linq;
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
            // Issue 13 (NPCs; issue 14 adds the same line): the scene's object pool, where an NPC returns its skeleton.
            scene.Get<JalnoVia.DesignPattern.PoolingObject>();
            scene.Open();
            HideNotices(notice);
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
                    // Issue 13 (changing map): an edge is a trigger box with the label of the map it leads to.
                    edges[i].gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
                    Set(edges[i], "_txtNameWarp", SceneWiring.Child("NameWarp", edges[i].transform).AddComponent<TMPro.TextMeshProUGUI>());
                }
                Set(prefab.GetComponent<MapManager>(), "_edgeOutside", edges);
            }
            else if (path == StringConfig.Prefab_NPC)
            {
                // Issue 13 (NPCs): an NPC is an NpcVisual with its name label and, on a child, its click target.
                prefab = CurrentGameplay.Prefab<NpcVisual>(name);
                Set(prefab.GetComponent<NpcVisual>(), "_typeNPC", SceneWiring.Child("Name", prefab.transform).AddComponent<TMPro.TextMeshProUGUI>());
                CurrentGameplay.Add<OnClickTargetNPC>(SceneWiring.Child("Click", prefab.transform));
            }
            else if (type == typeof(PopupKhuVuc))
            {
                // Issue 13 (areas): the area list's row prefab holds two areas, each with its button and labels.
                prefab = CurrentGameplay.Prefab<PopupKhuVuc>(name);
                var row = CurrentGameplay.Prefab<PopupKhuVucItem>("PopupKhuVucItem").GetComponent<PopupKhuVucItem>();
                System.Func<string, TMPro.TextMeshProUGUI[]> texts = label => new[] { 0, 1 }.Select(i => SceneWiring.Child(label + i, row.transform).AddComponent<TMPro.TextMeshProUGUI>()).ToArray();
                row.Btns = new[] { 0, 1 }.Select(i => SceneWiring.Child("Btn" + i, row.transform).AddComponent<UnityEngine.UI.Button>()).ToArray();
                row.StatusImg = new[] { 0, 1 }.Select(i => SceneWiring.Child("Status" + i, row.transform).AddComponent<UnityEngine.UI.Image>()).ToArray();
                row.TxtIndexs = texts("Index");
                row.TxtDanSo = texts("DanSo");
                row.TxtNhom = texts("Nhom");
                row.TxtBuff = texts("Buff");
                Set(prefab.GetComponent<PopupKhuVuc>(), "cellViewPrefab", row);
                prefab.GetComponent<PopupKhuVuc>()._scroller = CurrentGameplay.Add<EnhancedUI.EnhancedScroller.EnhancedScroller>(SceneWiring.Child("Scroller", prefab.transform));
            }
            else if (type == typeof(TabNhiemVu))
            {
                // Issue 13 (missions): the mission tab's texts, and its root that its open and close scale and fade.
                prefab = CurrentGameplay.Prefab<TabNhiemVu>(name);
                prefab.tag = "PopupRoot";
                prefab.AddComponent<CanvasGroup>();
                foreach (var text in new[] { "_txtProcessLvl", "_txtProcessTitle", "_txtNoiDung", "_txtYeuCau", "_txtTraNhiemVu" })
                    Set(prefab.GetComponent<TabNhiemVu>(), text, SceneWiring.Child(text, prefab.transform).AddComponent<TMPro.TextMeshProUGUI>());
            }
            else if (path == StringConfig.Prefab_Player)
            {
                prefab = CurrentGameplay.Prefab<PlayerHandler>(name);
                // Issue 13 (moving): the player's movement tuning is art that is not shipped; a walking
                // speed (no source) so the blank player moves.
                Set(prefab.GetComponent<PlayerHandler>(), "_stats", new MovementStats { MaxSpeed = 4f, MaxSpeedRatio = 1f });
                prefab.AddComponent<Rigidbody2D>();
                prefab.AddComponent<CapsuleCollider2D>();
                CurrentGameplay.Add<PlayerVisual>(SceneWiring.Child("Visual", prefab.transform));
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
