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
            // Issue 14: the enemy prefab GameManager instantiates (its EnemyPrefab): an Enemy with its
            // EnemyHandle and collider on one object, its click target and EnemyVisual on children; the
            // scene's object pool the enemies and drops are pooled in.
            var enemy = scene.Prefab<Enemy>("Enemy");
            var handle = scene.Add<EnemyHandle>(enemy);
            Set(enemy.GetComponent<Enemy>(), "_handle", handle);
            Set(handle, "_col", enemy.AddComponent<BoxCollider2D>());
            Set(handle, "_onClickTarget", scene.Add<OnClickTarget>(SceneWiring.Child("Click", enemy.transform)));
            Set(handle.OnClickTarget, "_typeClickTarget", TypeTarget.Enemy);
            Set(handle, "_visual", scene.Add<EnemyVisual>(SceneWiring.Child("Visual", enemy.transform)));
            Set(scene.Get<GameManager>(), "EnemyPrefab", enemy.GetComponent<Enemy>());
            scene.Get<JalnoVia.DesignPattern.PoolingObject>();
            // The HUD's action panel with two skill buttons (its skill slots 0 and 1).
            var actions = scene.GetHidden<PanelActionBtn>();
            actions.ListBtnNhanThuat = new List<BtnAttackSkill>();
            for (int i = 0; i < 2; i++)
            {
                var skillButton = scene.Add<BtnAttackSkill>(SceneWiring.Child("BtnNhanThuat" + i, actions.transform));
                Set(skillButton, "IsNhanThuat", true);
                actions.ListBtnNhanThuat.Add(skillButton);
            }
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
                }
                Set(prefab.GetComponent<MapManager>(), "_edgeOutside", edges);
            }
            else if (path == StringConfig.Prefab_Player)
            {
                prefab = CurrentGameplay.Prefab<PlayerHandler>(name);
                prefab.AddComponent<Rigidbody2D>();
                prefab.AddComponent<CapsuleCollider2D>();
                CurrentGameplay.Add<PlayerVisual>(SceneWiring.Child("Visual", prefab.transform));
                // Issue 14: the player's own click target (the one its target mark and PK focus use).
                var playerClick = CurrentGameplay.Add<OnClickTarget>(SceneWiring.Child("Click", prefab.transform));
                Set(playerClick, "_typeClickTarget", TypeTarget.Player);
                Set(prefab.GetComponent<PlayerHandler>(), "_onClickTarget", playerClick);
            }
            else if (path == StringConfig.Prefab_ItemDrop)
            {
                // Issue 14: a ground drop, its count a TextMeshPro with the renderer it draws with.
                prefab = CurrentGameplay.Prefab<ItemDropOnGround>(name);
                var number = SceneWiring.Child("Number", prefab.transform);
                number.AddComponent<MeshRenderer>();
                Set(prefab.GetComponent<ItemDropOnGround>(), "_number", number.AddComponent<TMPro.TextMeshPro>());
            }
            else if (path == StringConfig.Popup_Pk)
            {
                // Issue 14: the PK popup's row of flag buttons (flags 0 to 2).
                prefab = CurrentGameplay.Prefab<PopupPk>(name);
                var flags = new List<UnityEngine.UI.Button>();
                for (int i = 0; i < 3; i++)
                {
                    flags.Add(SceneWiring.Child("BtnFlag" + i, prefab.transform).AddComponent<UnityEngine.UI.Button>());
                }
                Set(prefab.GetComponent<PopupPk>(), "btnAction", flags);
            }
            else if (path == StringConfig.Popup_PhoBan)
            {
                // Issue 14: the dungeon popup's header row, one button per battle-mode tab (19, the
                // highest index its tabs select is 18).
                prefab = CurrentGameplay.Prefab<PopupPhoBan>(name);
                var headers = new List<UnityEngine.UI.Button>();
                for (int i = 0; i < 19; i++)
                {
                    headers.Add(SceneWiring.Child("BtnHeader" + i, prefab.transform).AddComponent<UnityEngine.UI.Button>());
                }
                Set(prefab.GetComponent<PopupPhoBan>(), "listBtnHeader", headers);
            }
            else if (path == StringConfig.Popup_Reward)
            {
                // Issue 14: the reward popup's icon, with the child its show animation turns.
                prefab = CurrentGameplay.Prefab<PopupReward>(name);
                var icon = SceneWiring.Child("Icon", prefab.transform).AddComponent<UnityEngine.UI.Image>();
                SceneWiring.Child("Turn", icon.transform);
                Set(prefab.GetComponent<PopupReward>(), "_iconImage", icon);
            }
            else if (path == "Prefabs/VFX/VFX_UpText")
            {
                // Issue 14: the floating text (damage, exp) is a TextUp, which TextUpManager takes from it.
                prefab = CurrentGameplay.Prefab<TextUp>(name);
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
