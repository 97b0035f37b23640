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

        /// <summary>The login scene, the build's first (index 0: the scene the game loads to log out).</summary>
        public const string LoginScene = "LoginScene";

        /// <summary>The program starts (its assets as shipped); builds the Gameplay scene's objects whenever the game loads that scene.</summary>
        public static void Install()
        {
            SceneWiring.Assets.Clear();
            Resources.Placeholder = BlankPrefab;
            if (SceneManager.BuildScenes.Count == 0) SceneManager.BuildScenes.AddRange(new[] { LoginScene, Gameplay });
            SceneManager.sceneLoaded -= OnSceneLoaded;
            SceneManager.sceneLoaded += OnSceneLoaded;
        }

        private static void OnSceneLoaded(Scene scene, LoadSceneMode mode)
        {
            if (scene.name == Gameplay) OpenGameplay();
            else if (scene.name == LoginScene) OpenLogin();
        }

        public static SceneWiring OpenLogin()
        {
            var scene = new SceneWiring(LoginScene);
            // The connection's objects share one root object, kept across scenes by NetworkManager.
            var network = scene.NewRoot("Network");
            scene.Put<NetworkManager>(network);
            Set(scene.Put<NetworkController>(network), "_runServerOnline", true);
            scene.Put<MessageCenter>(network);
            scene.Put<SceneLoader>(network);
            scene.Put<BundleManager>(scene.NewRoot("BundleManager"));
            var audio = scene.Put<AudioManager>(scene.NewRoot("Audio"));
            // Blank placeholders for the sound art: one background track, the UI list as many as the screens play by
            // index (up to 19).
            Set(audio, "_clipsBg", new List<AudioClip> { new AudioClip() });
            audio.audioSimpleEfxUIList = Enumerable.Range(0, 20).Select(_ => new AudioClip()).ToList();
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
            var ui = scene.Get<UiManager>();
            // The popups UiManager finds among its children instead of loading them (GetPopupShowInfoItem,
            // the register panel): the scene holds them under it, hidden.
            foreach (var type in new[] { typeof(PopupShowInfoItem), typeof(Rigister) })
            {
                var popup = SceneWiring.Child(type.Name, ui.transform);
                popup.SetActive(false);
                scene.Add(popup, type);
            }
            scene.Get<UiManager>();
            // UiManager sits two levels under the scene's canvas, where the arena's tabs look for it.
            var canvas = SceneWiring.Child("Canvas", scene.Root.transform);
            canvas.AddComponent<Canvas>();
            ui.transform.SetParent(SceneWiring.Child("SafeArea", canvas.transform).transform, false);
            // The HUD's money bar (UiManager.ShowPanelMoney shows it); its activity points sit in a slot of their own.
            var money = scene.GetHidden<PanelMoney>();
            Set(money, "txtHoatDong", SceneWiring.Child("txtHoatDong", SceneWiring.Child("HoatDong", money.transform).transform).AddComponent<TMPro.TextMeshProUGUI>());
            // The captcha overlay, awake with the scene (its Awake hides the four kinds under its parent).
            var captcha = scene.Get<CaptchaManager>();
            captcha.parent = SceneWiring.Child("Captchas", captcha.transform).transform;
            scene.Add<CaptchaCorrectImage>(SceneWiring.Child("CaptchaCorrectImage", captcha.parent));
            scene.Add<CaptchaSimpleCode>(SceneWiring.Child("CaptchaSimpleCode", captcha.parent));
            scene.Add<PeldeLia.VCaptcha.CaptchaMath>(SceneWiring.Child("CaptchaMath", captcha.parent));
            scene.Add<PeldeLia.VCaptcha.CaptchaReverse>(SceneWiring.Child("CaptchaReverse", captcha.parent));
            // The screens' shared event hub (the bag listens on it), kept across scenes as it keeps itself.
            scene.Put<JalnoVia.DesignPattern.ObserverMultiThread>(scene.NewRoot("ObserverMultiThread"));
            // The enemy prefab GameManager instantiates (its EnemyPrefab): an Enemy with its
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
            var pool = scene.Get<JalnoVia.DesignPattern.PoolingObject>();
            // The pool holds a blank pet of each skin, under the name a pet takes it by ("SparrowPet_<skin>").
            foreach (Enum_SkinPet skin in System.Enum.GetValues(typeof(Enum_SkinPet)))
                pool.ReturnObject(scene.Add<PetVisual>(SceneWiring.Child("SparrowPet_" + skin, pool.transform)).gameObject);
            // The HUD's action panel with two skill buttons (its skill slots 0 and 1).
            var actions = scene.GetHidden<PanelActionBtn>();
            actions.ListBtnNhanThuat = new List<BtnAttackSkill>();
            for (int i = 0; i < 2; i++)
            {
                var skillButton = scene.Add<BtnAttackSkill>(SceneWiring.Child("BtnNhanThuat" + i, actions.transform));
                Set(skillButton, "IsNhanThuat", true);
                actions.ListBtnNhanThuat.Add(skillButton);
            }
            // The battle banner (its timer), hidden until a battle's state comes (UiManager.ShowPopupBattleUI).
            scene.GetHidden<BattleUiPopup>();
            scene.Open();
            HideNotices(notice);
            // The HUD's panels are shown in the Gameplay scene; nothing in the code shows them.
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
            // An icon atlas (items, skills, equipment, pets): a blank one, as its art is not shipped.
            if (type == typeof(UnityEngine.U2D.SpriteAtlas))
            {
                var atlas = new UnityEngine.U2D.SpriteAtlas { name = name };
                Resources.Register(path, atlas);
                return atlas;
            }
            GameObject prefab;
            if (name.StartsWith("Map_"))
            {
                prefab = CurrentGameplay.Prefab<MapManager>(name);
                var edges = new EdgeOutSide[4];
                for (int i = 0; i < edges.Length; i++)
                {
                    edges[i] = CurrentGameplay.Add<EdgeOutSide>(SceneWiring.Child("Edge" + i, prefab.transform));
                    // An edge is a trigger box with the label of the map it leads to.
                    edges[i].gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
                    Set(edges[i], "_txtNameWarp", SceneWiring.Child("NameWarp", edges[i].transform).AddComponent<TMPro.TextMeshProUGUI>());
                }
                Set(prefab.GetComponent<MapManager>(), "_edgeOutside", edges);
            }
            else if (path == StringConfig.Prefab_NPC)
            {
                // An NPC is an NpcVisual with its name label and, on a child, its click target.
                prefab = CurrentGameplay.Prefab<NpcVisual>(name);
                Set(prefab.GetComponent<NpcVisual>(), "_typeNPC", SceneWiring.Child("Name", prefab.transform).AddComponent<TMPro.TextMeshProUGUI>());
                CurrentGameplay.Add<OnClickTargetNPC>(SceneWiring.Child("Click", prefab.transform));
            }
            else if (type == typeof(PopupKhuVuc))
            {
                // The area list's row prefab holds two areas, each with its button and labels.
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
            else if (type == typeof(PopupNpcChat))
            {
                // The NPC chat: its chat and mission panels (the first child's children 0 and 1), its six
                // action buttons in slot order with their labels (child 1), and the fonts whose materials it tints.
                prefab = CurrentGameplay.Prefab<PopupNpcChat>(name);
                var panels = SceneWiring.Child("Panels", prefab.transform);
                SceneWiring.Child("Chat", panels.transform);
                SceneWiring.Child("Mission", panels.transform);
                var actions = Buttons("Action", 6, SceneWiring.Child("Actions", prefab.transform).transform);
                foreach (var action in actions)
                {
                    SceneWiring.Child("Icon", action.transform);
                    SceneWiring.Child("Label", action.transform).AddComponent<UnityEngine.UI.Text>().font = new Font { material = new Material((Shader)null) };
                }
                Set(prefab.GetComponent<PopupNpcChat>(), "listBtnActions", actions);
                var textMison = SceneWiring.Child("TextMison", prefab.transform).AddComponent<TMPro.TextMeshProUGUI>();
                textMison.font = new TMPro.TMP_FontAsset { material = new Material((Shader)null) };
                Set(prefab.GetComponent<PopupNpcChat>(), "textMison", textMison);
            }
            else if (type == typeof(TabNhiemVu))
            {
                // The mission tab's texts, and its root that its open and close scale and fade.
                prefab = CurrentGameplay.Prefab<TabNhiemVu>(name);
                prefab.tag = "PopupRoot";
                prefab.AddComponent<CanvasGroup>();
                foreach (var text in new[] { "_txtProcessLvl", "_txtProcessTitle", "_txtNoiDung", "_txtYeuCau", "_txtTraNhiemVu" })
                    Set(prefab.GetComponent<TabNhiemVu>(), text, SceneWiring.Child(text, prefab.transform).AddComponent<TMPro.TextMeshProUGUI>());
                // Its row of three reward slots, which it fills in order.
                Set(prefab.GetComponent<TabNhiemVu>(), "_itemSlot", Enumerable.Range(0, 3).Select(i => CurrentGameplay.Add<ItemSlotUI>(SceneWiring.Child("Reward" + i, prefab.transform))).ToArray());
            }
            else if (path == StringConfig.Prefab_Player)
            {
                prefab = CurrentGameplay.Prefab<PlayerHandler>(name);
                // The player's movement tuning is art that is not shipped; a walking
                // speed (no source) so the blank player moves.
                Set(prefab.GetComponent<PlayerHandler>(), "_stats", new MovementStats { MaxSpeed = 4f, MaxSpeedRatio = 1f });
                prefab.AddComponent<Rigidbody2D>();
                prefab.AddComponent<CapsuleCollider2D>();
                CurrentGameplay.Add<PlayerVisual>(SceneWiring.Child("Visual", prefab.transform));
                // The player's own click target (the one its target mark and PK focus use).
                var playerClick = CurrentGameplay.Add<OnClickTarget>(SceneWiring.Child("Click", prefab.transform));
                Set(playerClick, "_typeClickTarget", TypeTarget.Player);
                Set(prefab.GetComponent<PlayerHandler>(), "_onClickTarget", playerClick);
            }
            else if (path == StringConfig.Prefab_ItemDrop)
            {
                // A ground drop, its count a TextMeshPro with the renderer it draws with.
                prefab = CurrentGameplay.Prefab<ItemDropOnGround>(name);
                var number = SceneWiring.Child("Number", prefab.transform);
                number.AddComponent<MeshRenderer>();
                Set(prefab.GetComponent<ItemDropOnGround>(), "_number", number.AddComponent<TMPro.TextMeshPro>());
            }
            else if (path == StringConfig.Popup_Pk)
            {
                // The PK popup's row of flag buttons (flags 0 to 2).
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
                // The dungeon popup's header row, one button per battle-mode tab (19, the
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
                // The reward popup's icon, with the child its show animation turns; no gift slot yet
                // (each display makes its own under content); its two close buttons, which close it.
                prefab = CurrentGameplay.Prefab<PopupReward>(name);
                var reward = prefab.GetComponent<PopupReward>();
                var icon = SceneWiring.Child("Icon", prefab.transform).AddComponent<UnityEngine.UI.Image>();
                SceneWiring.Child("Turn", icon.transform);
                Set(reward, "_iconImage", icon);
                reward.itemSlotUIs = new List<ItemSlotUI>();
                CurrentGameplay.Open();
                foreach (var close in new[] { "btnClose", "btnClose1" }) PersistentCall.Add(Get<UnityEngine.UI.Button>(reward, close), reward, nameof(PopupReward.Close));
            }
            else if (path == StringConfig.Prefab_ItemSlot)
            {
                // The gift slot the reward popup makes its slots from.
                prefab = CurrentGameplay.Prefab<ItemSlotUI>(name);
            }
            else if (type == typeof(PopupWorldMap))
            {
                // The world map's entries, one for each map of the game's map table, each set to its map.
                prefab = CurrentGameplay.Prefab<PopupWorldMap>(name);
                var entries = GameManager.Instance.MapInfos.Keys.Select(id =>
                {
                    var entry = CurrentGameplay.Add<ItemSelectInWorldMap>(SceneWiring.Child("Map" + id, prefab.transform));
                    Set(entry, "idMap", id);
                    return entry;
                }).ToList();
                Set(prefab.GetComponent<PopupWorldMap>(), "itemSelectInWorldMaps", entries);
            }
            else if (path == "Prefabs/VFX/VFX_UpText")
            {
                // The floating text (damage, exp) is a TextUp, which TextUpManager takes from it.
                prefab = CurrentGameplay.Prefab<TextUp>(name);
            }
            else if (path == StringConfig.Popup_Character)
            {
                // The character popup's tab buttons, its TabNhanVat with its six header buttons (one per sub-tab) and the sub-tabs it finds by
                // name under Viewport/Content, and the bag tab's slots and five sort buttons.
                prefab = CurrentGameplay.Prefab<PopupCharacter>(name);
                Set(prefab.GetComponent<PopupCharacter>(), "ListTabBtn", Buttons("Tab", 6, prefab.transform));
                var tab = CurrentGameplay.Add<TabNhanVat>(SceneWiring.Child("TabNhanVat", prefab.transform));
                Set(tab, "listBtnHeader", Buttons("Header", 6, tab.transform));
                var content = SceneWiring.Child("Content", SceneWiring.Child("Viewport", tab.transform).transform).transform;
                var bag = CurrentGameplay.Add<UiHanhTrang>(SceneWiring.Child("TabItem", content));
                bag.ListItemSlot = BagSlots(bag.transform);
                bag.btnSort = Buttons("Sort", 5, bag.transform).ToArray();
                CurrentGameplay.Add<UiTiemNang>(SceneWiring.Child("TabTiemNang", content));
                CurrentGameplay.Add<UiBiThuat>(SceneWiring.Child("TabBiThuat", content));
                var skills = CurrentGameplay.Add<UiNhanThuat>(SceneWiring.Child("TabNhanThuat", content));
                // The skill tab's two skill rows.
                Set(skills, "itemSkill", new List<ItemIconNhanThuatUI> { CurrentGameplay.Add<ItemIconNhanThuatUI>(SceneWiring.Child("Skill0", skills.transform)), CurrentGameplay.Add<ItemIconNhanThuatUI>(SceneWiring.Child("Skill1", skills.transform)) });
                var book = CurrentGameplay.Add<SoSuuTam>(SceneWiring.Child("TabSSM", content));
                // The collection tab's rows of two items (the prefab's row and its count) and its own scroller.
                var row = CurrentGameplay.Add<CellViewSoSuuTam>(SceneWiring.Child("Row", book.transform));
                row.rowCellViews = new[] { CurrentGameplay.Add<ItemSoSuuTam>(SceneWiring.Child("Item0", row.transform)), CurrentGameplay.Add<ItemSoSuuTam>(SceneWiring.Child("Item1", row.transform)) };
                book.cellViewPrefab = row;
                book.scroller = SceneWiring.Child("Scroller", book.transform).AddComponent<EnhancedUI.EnhancedScroller.EnhancedScroller>();
                book.numberOfCellsPerRow = 2;
                CurrentGameplay.Add<TabThongTin>(SceneWiring.Child("TabThongTin", content));
                // The disciple tab the disciple hub borrows: its four sub-tabs (set as the character tab finds its own),
                // four header buttons (each with a marker and a label under its second child), six equipment slots and its bag page's slots.
                var deTu = CurrentGameplay.Add<TabUeTho>(SceneWiring.Child("TabUeTho", prefab.transform));
                var deTuBag = CurrentGameplay.Add<UiHanhTrang>(SceneWiring.Child("TabItem", deTu.transform));
                deTuBag.ListItemSlot = BagSlots(deTuBag.transform);
                deTuBag.btnSort = Buttons("Sort", 5, deTuBag.transform).ToArray();
                Set(deTu, "uiHanhTrang", deTuBag);
                Set(deTu, "ueThoBoiDuong", CurrentGameplay.Add<UeThoBoiDuong>(SceneWiring.Child("TabBoiDuong", deTu.transform)));
                var deTuInfo = CurrentGameplay.Add<UeThoThongTin>(SceneWiring.Child("TabThongTin", deTu.transform));
                Set(deTu, "ueThoThongTin", deTuInfo);
                // The info sub-tab's two title buttons, each with its label at child 2.
                var titles = Buttons("Title", 2, deTuInfo.transform);
                foreach (var title in titles)
                {
                    SceneWiring.Child("Bg", title.transform);
                    SceneWiring.Child("Icon", title.transform);
                    SceneWiring.Child("Label", title.transform).AddComponent<TMPro.TextMeshProUGUI>();
                }
                Set(deTuInfo, "TitleChiSo", titles[0]);
                Set(deTuInfo, "TitleKichBo", titles[1]);
                var deTuSkills = CurrentGameplay.Add<UeThoNhanThuat>(SceneWiring.Child("TabNhanThuat", deTu.transform));
                Set(deTu, "ueThoNhanThuat", deTuSkills);
                // The skill sub-tab's two skill rows.
                Set(deTuSkills, "itemIconNhanThuatUis", Enumerable.Range(0, 2).Select(i => CurrentGameplay.Add<ItemIconNhanThuatDeTuUI>(SceneWiring.Child("Skill" + i, deTuSkills.transform))).ToList());
                var headers = Buttons("Header", 4, deTu.transform);
                foreach (var header in headers)
                {
                    SceneWiring.Child("Mark", header.transform);
                    SceneWiring.Child("Label", SceneWiring.Child("Text", header.transform).transform).AddComponent<TMPro.TextMeshProUGUI>();
                }
                Set(deTu, "listBtnHeader", headers);
                Set(deTu, "ListEquipSlot", Enumerable.Range(0, 6).Select(i => CurrentGameplay.Add<ItemSlotUI>(SceneWiring.Child("Equip" + i, deTu.transform))).ToList());
                // A bag slot's button taps it (its call set in the prefab).
                CurrentGameplay.Open();
                foreach (var slot in bag.ListItemSlot.Concat(deTuBag.ListItemSlot)) PersistentCall.Add(slot.thisBtn, slot, nameof(ItemSlotUI.onBtnClick));
            }
            else if (path == "Prefabs/UiItemIcon/ItemIconBiThuatUi")
            {
                // The secret-skill tab's icon (UiBiThuat loads it as a GameObject and reads its ItemIconBiThuatUi).
                prefab = CurrentGameplay.Prefab<ItemIconBiThuatUi>(name);
            }
            else if (path == StringConfig.MINI_CHAT)
            {
                // The mini chat's one channel button per sending channel, and its own scroller.
                prefab = CurrentGameplay.Prefab<PanelMiniChat>(name);
                Set(prefab.GetComponent<PanelMiniChat>(), "listBtnKenh", Buttons("Kenh", (int)TypeChatSend.WorldNormal + 1, prefab.transform));
                prefab.GetComponent<PanelMiniChat>()._scroller = SceneWiring.Child("Scroller", prefab.transform).AddComponent<EnhancedUI.EnhancedScroller.EnhancedScroller>();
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
            // The shop's first item card (PopupShop copies it for each further item).
            if (type == typeof(PopupShop))
                Set(prefab.GetComponent<PopupShop>(), "itemShops", new List<ItemShop> { CurrentGameplay.Add<ItemShop>(SceneWiring.Child("ItemShop", prefab.transform)) });
            // The level-pack popup's three gift slots, which it fills from its table's row.
            if (type == typeof(PopupNapLevel))
                Set(prefab.GetComponent<PopupNapLevel>(), "itemSlot", Enumerable.Range(0, 3).Select(i => CurrentGameplay.Add<ItemSlotUI>(SceneWiring.Child("ItemSlot" + i, prefab.transform))).ToList());
            // The trade screen's two sides (this player first) and their item slots.
            if (type == typeof(PopupTrade))
            {
                var trade = prefab.GetComponent<PopupTrade>();
                Set(trade, "myInv", new List<ItemSlotUI> { CurrentGameplay.Add<ItemSlotUI>(SceneWiring.Child("MyInv0", prefab.transform)), CurrentGameplay.Add<ItemSlotUI>(SceneWiring.Child("MyInv1", prefab.transform)) });
                Set(trade, "targetInv", new List<ItemSlotUI> { CurrentGameplay.Add<ItemSlotUI>(SceneWiring.Child("TargetInv0", prefab.transform)), CurrentGameplay.Add<ItemSlotUI>(SceneWiring.Child("TargetInv1", prefab.transform)) });
                Set(trade, "lockIcons", new List<GameObject> { SceneWiring.Child("Lock0", prefab.transform), SceneWiring.Child("Lock1", prefab.transform) });
                foreach (var list in new[] { "names", "Levels", "Vangs" })
                    Set(trade, list, new List<TMPro.TextMeshProUGUI> { SceneWiring.Child(list + "0", prefab.transform).AddComponent<TMPro.TextMeshProUGUI>(), SceneWiring.Child(list + "1", prefab.transform).AddComponent<TMPro.TextMeshProUGUI>() });
            }
            CurrentGameplay.Open();
            ScreenContent(prefab);
            CurrentGameplay.Open();
            // The consignment screen's two top tabs (buy, own listings) and the sale row's
            // state groups, which KyGuiSaleItem finds by name.
            if (type == typeof(PopupKyGui))
            {
                Set(prefab.GetComponent<PopupKyGui>(), "listBtnHeaderTop", new List<UnityEngine.UI.Button> { SceneWiring.Child("TabBuy", prefab.transform).AddComponent<UnityEngine.UI.Button>(), SceneWiring.Child("TabSale", prefab.transform).AddComponent<UnityEngine.UI.Button>() });
                foreach (var group in new[] { "UseAgain", "Sold" }) SceneWiring.Child(group, Object.FindObjectOfType<KyGuiSaleItem>(true).transform);
            }
            // The upgrade popup's bag slots (as many as the bag it shows), and its upgrade tab with its own slots and an
            // upgrade button drawn by an Image.
            if (type == typeof(PopupCuongHoa))
            {
                var cuongHoa = prefab.GetComponent<PopupCuongHoa>();
                cuongHoa.myBag.AddRange(Enumerable.Range(0, 32).Select(i => CurrentGameplay.Add<ItemSlotUI>(SceneWiring.Child("Bag" + i, prefab.transform))));
                var tab = CurrentGameplay.Add<TabNangCap>(SceneWiring.Child("TabNangCap", Get<Transform>(cuongHoa, "contenTab")));
                foreach (var slot in new[] { "equipSlot", "nextEquipSlot", "TinhThachSlot", "CoMayManSlot" })
                    Set(tab, slot, CurrentGameplay.Add<ItemSlotUI>(SceneWiring.Child(slot, tab.transform)));
                // The gem merge, star and recycle tabs with their own slots, and a button for each tab (TypeCuongHoa 1..10).
                var ghepNgoc = CurrentGameplay.Add<TabGhepNgoc>(SceneWiring.Child("TabGhepNgoc", Get<Transform>(cuongHoa, "contenTab")));
                foreach (var slot in new[] { "equipSlot", "nextEquipSlot" }) Set(ghepNgoc, slot, CurrentGameplay.Add<ItemSlotUI>(SceneWiring.Child(slot, ghepNgoc.transform)));
                var ducLo = CurrentGameplay.Add<TabDucLo>(SceneWiring.Child("TabDucLo", Get<Transform>(cuongHoa, "contenTab")));
                foreach (var slot in new[] { "equipSlot", "nextEquipSlot", "PhaLeSlot", "CoMayManSlot" }) Set(ducLo, slot, CurrentGameplay.Add<ItemSlotUI>(SceneWiring.Child(slot, ducLo.transform)));
                var taiChe = CurrentGameplay.Add<TabTaiChe>(SceneWiring.Child("TabTaiChe", Get<Transform>(cuongHoa, "contenTab")));
                foreach (var slot in new[] { "equipSlot", "nextEquipSlot" }) Set(taiChe, slot, CurrentGameplay.Add<ItemSlotUI>(SceneWiring.Child(slot, taiChe.transform)));
                Set(cuongHoa, "btnTab", Enumerable.Range(1, 10).Select(i => SceneWiring.Child("Tab" + i, prefab.transform).AddComponent<UnityEngine.UI.Button>()).ToList());
                CurrentGameplay.Open();
                var upgrade = Get<UnityEngine.UI.Button>(tab, "btnUpgrade");
                upgrade.targetGraphic = upgrade.gameObject.AddComponent<UnityEngine.UI.Image>();
            }
            // The bean tree popup's three harvest values (trees, harvestable, cost).
            if (type == typeof(PopupDauThan))
                Set(prefab.GetComponent<PopupDauThan>(), "valueTH", new List<TMPro.TMP_Text> { SceneWiring.Child("Value0", prefab.transform).AddComponent<TMPro.TextMeshProUGUI>(), SceneWiring.Child("Value1", prefab.transform).AddComponent<TMPro.TextMeshProUGUI>(), SceneWiring.Child("Value2", prefab.transform).AddComponent<TMPro.TextMeshProUGUI>() });
            // The top-up popup's three tabs (diamond exchange, coin exchange, VIP gifts), a tab button each.
            if (type == typeof(PopupNapTien))
            {
                Set(prefab.GetComponent<PopupNapTien>(), "btnTab", Buttons("Tab", 3, prefab.transform));
                var tabs = Get<Transform>(prefab.GetComponent<PopupNapTien>(), "tabContent");
                CurrentGameplay.Add<DoiKimCuong>(SceneWiring.Child("DoiKimCuong", tabs));
                CurrentGameplay.Add<DoiXu>(SceneWiring.Child("DoiXu", tabs));
                CurrentGameplay.Add<QuaVip>(SceneWiring.Child("QuaVip", tabs));
                CurrentGameplay.Open();
            }
            SocialPrefabContent(prefab);
            Resources.Register(path, prefab);
            return prefab;
        }

        /// <summary>
        /// What a screen's code reads from its prefab beyond the fields SceneWiring fills (the
        /// children it reads by index or looks up), one block a screen.
        /// </summary>
        private static void ScreenContent(GameObject prefab)
        {
            if (prefab.GetComponent<CreateGiaToc>() is CreateGiaToc createGiaToc)
            {
                // The create button's label, localized by its term.
                var label = SceneWiring.Child("Label", createGiaToc.btnCreate.transform);
                label.AddComponent<TMPro.TextMeshProUGUI>();
                label.AddComponent<I2.Loc.TermsBase>();
            }
            if (prefab.GetComponent<PopupCommunicate>() is PopupCommunicate communicate)
            {
                // Its action buttons, shown by the indices its code fixes (up to 10).
                Set(communicate, "listActionBtn", Enumerable.Range(0, 11).Select(i => SceneWiring.Child("Action" + i, prefab.transform).AddComponent<UnityEngine.UI.Button>()).ToArray());
            }
            if (prefab.GetComponent<ChienDich>() is ChienDich chienDich)
            {
                // Each header button's children: its red mark, idle look and two selected looks.
                foreach (var header in Get<List<UnityEngine.UI.Button>>(chienDich, "listBtnHeader")) Children(header.transform, 4);
            }
            if (prefab.GetComponent<TabTinhNang>() != null)
            {
                // Its tabs, which it finds by name under BodyTab: friends, party, settings.
                var body = SceneWiring.Child("BodyTab", prefab.transform);
                var friends = SceneWiring.Child("TabTinhNang1", body.transform);
                // The friend list's first child: the cell it copies for each row.
                CurrentGameplay.Add<FriendUiItem>(SceneWiring.Child("FriendUiItem", friends.transform));
                CurrentGameplay.Add<UiBanBe>(friends);
                CurrentGameplay.Add<UiToDoi>(SceneWiring.Child("TabTinhNang2", body.transform));
                CurrentGameplay.Add<UiCaiDat>(SceneWiring.Child("TabTinhNang3", body.transform));
            }
            if (prefab.GetComponent<PopupRanking>() is PopupRanking ranking)
            {
                // The first top-race tab, which it selects when it starts.
                Get<List<UnityEngine.UI.Button>>(ranking, "btnDuaTop").Add(SceneWiring.Child("DuaTop0", prefab.transform).AddComponent<UnityEngine.UI.Button>());
            }
            if (prefab.GetComponent<TabNhiemVu>() != null)
            {
                // The popup's root, which its open and close animations scale and fade.
                prefab.tag = "PopupRoot";
                prefab.AddComponent<CanvasGroup>();
            }
        }

        private static void Children(Transform parent, int count)
        {
            for (int i = parent.childCount; i < count; i++) SceneWiring.Child("Child" + i, parent);
        }

        /// <summary>A bag page's pool: the 32 slots UiHanhTrang keeps, each with its btnEquip.</summary>
        private static List<ItemSlotUI> BagSlots(Transform page)
        {
            var slots = Enumerable.Range(0, 32).Select(i => CurrentGameplay.Add<ItemSlotUI>(SceneWiring.Child("Slot" + i, page))).ToList();
            foreach (var slot in slots) SceneWiring.Child("btnEquip", slot.transform);
            return slots;
        }

        /// <summary>A prefab's row of buttons (each with its Image), as the layout holds them.</summary>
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

        /// <summary>
        /// The social screens: what their prefabs hold beyond the blank object, where the code reads it
        /// (a button's label, list entries read by index, an input's shown text).
        /// </summary>
        private static void SocialPrefabContent(GameObject prefab)
        {
            // A list's scroller is the popup's own child (SceneWiring takes the game-assembly
            // EnhancedScroller for a scene object shared by all and hidden).
            if (prefab.GetComponent<PopupRanking>() is PopupRanking rankingList)
            {
                rankingList._scroller = SceneWiring.Child("Scroller", prefab.transform).AddComponent<EnhancedUI.EnhancedScroller.EnhancedScroller>();
            }
            if (prefab.GetComponent<PopupBanbeReq>() is PopupBanbeReq requestList)
            {
                requestList._scroller = SceneWiring.Child("Scroller", prefab.transform).AddComponent<EnhancedUI.EnhancedScroller.EnhancedScroller>();
            }
            if (prefab.GetComponent<CreateGiaToc>() is CreateGiaToc create)
            {
                create.nameInput.textComponent = create.txtNameInput;
            }
            if (prefab.GetComponent<TabGiaToc>() is TabGiaToc guild)
            {
                // The header tabs, each with its label (child 0) and highlight (child 1).
                var headers = (List<UnityEngine.UI.Button>)typeof(TabGiaToc).GetField("listBtnHeader", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(guild);
                for (int i = 0; i < 5; i++)
                {
                    var header = SceneWiring.Child("Header" + i, prefab.transform);
                    SceneWiring.Child("Label", header.transform);
                    SceneWiring.Child("Highlight", header.transform);
                    headers.Add(header.AddComponent<UnityEngine.UI.Button>());
                }
                // The info tab's snapping list is a ScrollRect with its content.
                var snap = CurrentGameplay.Get<GiaTocThongTin>().scrollSnap;
                snap.gameObject.AddComponent<UnityEngine.UI.ScrollRect>().content = SceneWiring.Child("Content", snap.transform).GetComponent<RectTransform>();
                // The info page's pane holds its row of buttons (Content/Button), which the page hides by rank.
                var pane = CurrentGameplay.Get<GiaTocThongTin>().pane;
                pane.content = SceneWiring.Child("Content", pane.transform).GetComponent<RectTransform>();
                Children(SceneWiring.Child("Button", SceneWiring.Child("Content", pane.content).transform).transform, 2);
                // The history page's own scroller; the last header (GuildTab's last page) shows the page.
                guild.GetGiaTocLichSu()._scroller = SceneWiring.Child("Scroller", guild.GetGiaTocLichSu().transform).AddComponent<EnhancedUI.EnhancedScroller.EnhancedScroller>();
                PersistentCall.Add(headers[4], guild, nameof(TabGiaToc.ShowTabGiaTocLichSu));
            }
            if (prefab.GetComponent<TabTinhNang>() != null)
            {
                // The friend list's own scroller; the party tab's five member slots (a card and a
                // row each), its snapping member list and the holder its layout fits.
                var friendList = prefab.GetComponentInChildren<UiBanBe>(true);
                friendList._scroller = SceneWiring.Child("Scroller", friendList.transform).AddComponent<EnhancedUI.EnhancedScroller.EnhancedScroller>();
                // Its first child holds the rows the list marks by index (none before the first load).
                friendList._scroller.gameObject.AddComponent<UnityEngine.UI.ScrollRect>().content = SceneWiring.Child("Content", SceneWiring.Child("Viewport", friendList._scroller.transform).transform).GetComponent<RectTransform>();
                // A row's first child's first child holds the marks the lists set by index (9 to 13, images).
                var rowBody = SceneWiring.Child("Body", SceneWiring.Child("Frame", friendList.transform.GetChild(0)).transform);
                rowBody.transform.parent.SetAsFirstSibling();
                for (int i = 0; i < 14; i++) SceneWiring.Child("Mark" + i, rowBody.transform).AddComponent<UnityEngine.UI.Image>();
                var party = prefab.GetComponentInChildren<UiToDoi>(true);
                Set(party, "itemUIInfoSmalls", Enumerable.Range(0, 5).Select(i => CurrentGameplay.Add<ItemUIInfoSmall>(SceneWiring.Child("Member" + i, party.transform))).ToArray());
                Get<List<ItemToDoi>>(party, "itemToDois").AddRange(Enumerable.Range(0, 5).Select(i => CurrentGameplay.Add<ItemToDoi>(SceneWiring.Child("Slot" + i, party.transform))));
                Get<Transform>(party, "toDoiPlayerScoll").gameObject.AddComponent<ScrollSnap>();
                Get<Transform>(party, "_holderItemToDoi").gameObject.AddComponent<UnityEngine.UI.ContentSizeFitter>();
                // The other parties' list (hidden until it is filled), with its rows.
                var others = Get<GameObject>(party, "_timToDoiScoll");
                for (int i = 0; i < 2; i++) CurrentGameplay.Add<ItemToDoi>(SceneWiring.Child("Party" + i, others.transform));
                others.SetActive(false);
                CurrentGameplay.Open();
            }
            if (prefab.GetComponent<PhucLoi>() is PhucLoi welfare)
            {
                // Each tab button's mark (child 0) and its click, which shows its tab; the online
                // tab's milestone rows, each set to the time of its row in the milestone table.
                var tabs = Get<List<UnityEngine.UI.Button>>(welfare, "btnTab");
                for (int i = 0; i < tabs.Count; i++)
                {
                    Children(tabs[i].transform, 1);
                    PersistentCall.Add(tabs[i], welfare, nameof(PhucLoi.Onclick_ShowTab), i);
                }
                var online = Get<PhucLoiOnl>(welfare, "phucLoiOnl");
                Set(online, "itemPhucLoiOnls", ConfigJson.Get<List<PhucLoiOnl_Json>>("PhucLoiOnl_Json").Select((milestone, i) =>
                {
                    var row = CurrentGameplay.Add<ItemPhucLoiOnl>(SceneWiring.Child("Milestone" + i, online.transform));
                    Set(row, "time", milestone.time);
                    return row;
                }).ToArray());
                // The check-in tab's own scroller and its day row (hidden), which it copies for each day.
                var checkIn = Get<DiemDanh>(welfare, "diemDanh");
                checkIn.scroller = SceneWiring.Child("Scroller", checkIn.transform).AddComponent<EnhancedUI.EnhancedScroller.EnhancedScroller>();
                CurrentGameplay.Add<ItemDiemDanh>(checkIn.cellViewPrefab);
                CurrentGameplay.Open();
                checkIn.cellViewPrefab.SetActive(false);
            }
            if (prefab.GetComponent<PopupPhoBan>() is PopupPhoBan phoBan)
            {
                // The guild-war tab (hidden) under the tab holder, which the second header shows; its own
                // headers (each with its label) beside it, and its info panel's reward list.
                var war = CurrentGameplay.Add<GiaTocChien>(SceneWiring.Child("GiaTocChien", Get<Transform>(phoBan, "tabholder")));
                Set(phoBan, "giaTocChien", war);
                var header = Get<List<UnityEngine.UI.Button>>(phoBan, "listBtnHeader")[1];
                PersistentCall.Add(header, phoBan, nameof(PopupPhoBan.CloseAllTab));
                PersistentCall.Add(header, war, nameof(GiaTocChien.Show));
                var warTabs = Buttons("WarHeader", 3, phoBan.transform);
                foreach (var tab in warTabs)
                {
                    tab.targetGraphic = tab.GetComponent<UnityEngine.UI.Image>();
                    SceneWiring.Child("Label", tab.transform).AddComponent<TMPro.TextMeshProUGUI>();
                }
                Set(war, "listBtnHeader", warTabs);
                CurrentGameplay.Open();
                SceneWiring.Child("PhoBanRewardList", Get<GiaTocChienThongTin>(war, "GiaTocChienThongTin").transform);
                war.gameObject.SetActive(false);
                // The tournament tab (hidden), which the sixth header shows; its headers named as it
                // tells them apart (the second, its info panel, opens first), and its info panel's reward list.
                var cup = CurrentGameplay.Add<DhvtNhiDong>(SceneWiring.Child("DhvtNhiDong", Get<Transform>(phoBan, "tabholder")));
                Set(phoBan, "dhvtNhiDong", cup);
                var cupHeader = Get<List<UnityEngine.UI.Button>>(phoBan, "listBtnHeader")[5];
                PersistentCall.Add(cupHeader, phoBan, nameof(PopupPhoBan.CloseAllTab));
                PersistentCall.Add(cupHeader, cup, nameof(DhvtNhiDong.Show));
                Set(cup, "listBtnHeader", new[] { "Btn_BoQuaThongTin", "Btn_Ranking", "Btn_HuongDan" }.Select(n => SceneWiring.Child(n, cup.transform).AddComponent<UnityEngine.UI.Button>()).ToList());
                CurrentGameplay.Open();
                SceneWiring.Child("PhoBanRewardList", Get<DhvtNhiDongThongTin>(cup, "dauTruongThongTin").transform);
                cup.gameObject.SetActive(false);
                // The arena tab (hidden) with its info panel inside it, which the third header shows; its three headers
                // (the first, its info panel, opens first). Its header closes the other tabs, not the arena itself,
                // whose close hides it at the end of a tween.
                var arena = CurrentGameplay.Add<Dautruong>(SceneWiring.Child("Dautruong", Get<Transform>(phoBan, "tabholder")));
                Set(phoBan, "dautruong", arena);
                Set(arena, "dauTruongThongTin", CurrentGameplay.Add<DauTruongThongTin>(SceneWiring.Child("DauTruongThongTin", arena.transform)));
                var arenaHeader = Get<List<UnityEngine.UI.Button>>(phoBan, "listBtnHeader")[2];
                foreach (var tab in new PopupBase[] { war, cup })
                    PersistentCall.Add(arenaHeader, tab, nameof(PopupBase.Close));
                PersistentCall.Add(arenaHeader, arena, nameof(Dautruong.Show));
                Set(arena, "listBtnHeader", Buttons("ArenaHeader", 3, arena.transform));
                CurrentGameplay.Open();
                arena.gameObject.SetActive(false);
                // The guardian boss tab (hidden) under a holder of its own, which the sixteenth header shows, holding
                // its boss (Rebel, as PopupPhoBan.ActionHandle sends that one there); its header buttons found by
                // name, each with its highlight, and its ranking's panel.
                var boss = CurrentGameplay.Add<BossTg>(SceneWiring.Child("BossTg", SceneWiring.Child("BossTgHolder", Get<Transform>(phoBan, "tabholder")).transform));
                Set(phoBan, "bossTg", boss);
                boss.curentPbState = TypeBattle.Rebel;
                var bossHeader = Get<List<UnityEngine.UI.Button>>(phoBan, "listBtnHeader")[15];
                PersistentCall.Add(bossHeader, phoBan, nameof(PopupPhoBan.CloseAllTab));
                PersistentCall.Add(bossHeader, boss, nameof(BossTg.Show));
                foreach (var name in new[] { "Info_tab_btn", "Rank_tab_btn", "Guide_tab_btn" })
                {
                    var tabButton = SceneWiring.Child(name, boss.transform);
                    tabButton.AddComponent<UnityEngine.UI.Button>();
                    SceneWiring.Child("Highlight", tabButton.transform);
                }
                CurrentGameplay.Open();
                SceneWiring.Child("Panel", Get<BossTgXh>(boss, "BossTgXh").transform);
                boss.gameObject.SetActive(false);
                PersistentCall.Add(arenaHeader, boss, nameof(PopupBase.Close));
            }
            if (prefab.GetComponent<PopupSuKien_DoiNguyenLieu>() is PopupSuKien_DoiNguyenLieu exchange)
            {
                // The material exchange's five material slots, an icon and an amount each.
                Set(exchange, "_slotNguyenLieuIcons", Enumerable.Range(0, 5).Select(i => SceneWiring.Child("Icon" + i, prefab.transform).AddComponent<UnityEngine.UI.Image>()).ToArray());
                Set(exchange, "_slotNguyenLieuAmounts", Enumerable.Range(0, 5).Select(i => SceneWiring.Child("Amount" + i, prefab.transform).AddComponent<TMPro.TextMeshProUGUI>()).ToArray());
            }
            if (prefab.GetComponent<PopupGiftCode>() != null)
            {
                var tab = CurrentGameplay.Get<TabGifcode>();
                tab._scroller = SceneWiring.Child("Scroller", tab.transform).AddComponent<EnhancedUI.EnhancedScroller.EnhancedScroller>();
            }
        }

        /// <summary>
        /// A button's call set in the prefab (a persistent listener): a copy of the prefab
        /// calls the copy of its target, with the arguments given.
        /// </summary>
        private sealed class PersistentCall : MonoBehaviour
        {
            public Object target;
            public string method;
            public object[] arguments;

            public static void Add(UnityEngine.UI.Button button, Object target, string method, params object[] arguments)
            {
                var call = button.gameObject.AddComponent<PersistentCall>();
                call.target = target;
                call.method = method;
                call.arguments = arguments;
            }

            private void Start()
            {
                var method = target.GetType().GetMethod(this.method, arguments.Select(a => a.GetType()).ToArray());
                GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => method.Invoke(target, arguments));
            }
        }

        /// <summary>CanvasNotice's panels start hidden: it shows each one when it has something to say.</summary>
        private static void HideNotices(CanvasNotice notice)
        {
            foreach (var panel in new[] { notice.textNoticeObj, notice.thongBaoNoticeObj, notice.yesNoObj, notice.yesNoInputFieldObj, notice.yesNoInputFieldObjString })
            {
                panel.SetActive(false);
            }
        }

        /// <summary>A value the inspector holds.</summary>
        private static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        /// <summary>A value set in the inspector.</summary>
        private static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
        }
    }
}
