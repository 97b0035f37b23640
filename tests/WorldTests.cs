using System;
using System.Linq;
using DataResponsePB;
using UnityEngine;
using Xunit;

// The world's jobs from the map reached through the start: moving, other players,
// changing map, NPCs, areas, missions and auto play.
public class WorldTests
{
    private static Transform Me => GameManager.Instance.MyPlayerRef.GetTransform();

    [Fact]
    public void Move_TheKeysMoveThePlayer_ItsPositionGoesOutAndTheServerKeepsIt()
    {
        using var s = GameSession.InMap("walker", "Walker");
        float start = Me.position.x;
        s.ClearRequests();

        Input.Axes["Horizontal"] = 1f;
        try
        {
            GameSession.Frames(40);
        }
        finally
        {
            Input.Axes.Remove("Horizontal");
        }

        Assert.True(Me.position.x > start);
        // The move went out where it started.
        var moving = s.Request<UpdatePosPB>(CMDClient.UPDATE_POSTION);
        Assert.Equal(GameManager.Instance.GetMyId(), moving.idPlayer);
        Assert.Equal(start, moving.Cx);
        // Released, the player stops and sends where it stands.
        Assert.True(GameSession.RunUntil(() => s.Requests(CMDClient.POSITION_IDLE).Length > 0 && s.Request<UpdatePosPB>(CMDClient.POSITION_IDLE).Cx > start));
        var idle = s.Request<UpdatePosPB>(CMDClient.POSITION_IDLE);
        Assert.Equal(Me.position.x, idle.Cx, 3);

        // The map asked again puts the player where the server kept it (in whole units).
        Assert.NotEqual(MathF.Round(idle.Cx), idle.Cx);
        NetworkManager.Instance.SendOut(NetworkManager.GameServerTarget, CMDClient.INFOR_ROOM);
        Assert.True(GameSession.RunUntil(() => Me != null && Me.position.x == MathF.Round(idle.Cx)));
        Assert.Empty(s.Exceptions);
    }

    [Fact]
    public void Move_TheJoystickDraggedLeftMovesThePlayerLeft_ReleasedItStops()
    {
        using var s = GameSession.InMap("stick", "Stick");
        // The HUD's joystick panel, as the dash button reaches it.
        PanelJoystick stick = s.Ui.GetCanvasInfoFreze().GetPanelJoystick();
        Assert.True(stick.gameObject.activeInHierarchy);
        Vector2 centre = stick.transform.position;
        float start = Me.position.x;
        s.ClearRequests();

        // Pressed on its centre, the stick points nowhere: the player stays.
        stick.OnPointerDown(new UnityEngine.EventSystems.PointerEventData(null) { position = centre });
        GameSession.Frames(10);
        Assert.Equal(start, Me.position.x);
        Assert.Empty(s.Requests(CMDClient.UPDATE_POSTION));

        stick.OnDrag(new UnityEngine.EventSystems.PointerEventData(null) { position = centre + new Vector2(-40, 0) });
        GameSession.Frames(30);
        Assert.True(Me.position.x < start);
        Assert.Equal(start, s.Request<UpdatePosPB>(CMDClient.UPDATE_POSTION).Cx);

        stick.OnPointerUp(new UnityEngine.EventSystems.PointerEventData(null));
        Assert.True(GameSession.RunUntil(() => s.Requests(CMDClient.POSITION_IDLE).Length > 0 && s.Request<UpdatePosPB>(CMDClient.POSITION_IDLE).Cx < start));
        float stopped = Me.position.x;
        GameSession.Frames(10);
        Assert.Equal(stopped, Me.position.x);
        Assert.Empty(s.Exceptions);
    }

    [Fact]
    public void OtherPlayers_OneJoinsWalksToItsWaypointAndLeaves()
    {
        using var s = GameSession.InMap("watcher", "Watcher");
        var other = new OtherCharacterPB { Id = 900, Name = "Visitor", Level = 3, Cx = 2, Cy = 0 };

        s.Deliver(CMDClient.PLAYER_JOIN_ROOM, other);
        var shown = GameManager.Instance.PlayerManager.GetTransformPlayer(900);
        Assert.NotNull(shown);
        Assert.Equal(new Vector3(2, 0, 0), shown.position);
        // Joining twice shows it once.
        s.Deliver(CMDClient.PLAYER_JOIN_ROOM, other);
        Assert.Single(GameManager.Instance.PlayerManager);

        var move = new DataMoveToClientPB();
        move.mapDataMoves[900] = new DataMovePB();
        move.mapDataMoves[900].Datas.Add(new ToTargetPB { Cx = 6, Cy = 0 });
        s.Deliver(CMDClient.DATA_MOVE, move);
        Assert.True(GameSession.RunUntil(() => shown.position.x >= 6 && !GameManager.Instance.PlayerManager.GetPlayerById(900).CheckMove()));

        s.Deliver(CMDClient.PLAYER_QUIT_ROOM, new PBLong { Value = 900 });
        Assert.False(GameManager.Instance.PlayerManager.CheckExists(900));
        GameSession.Frames();
        Assert.True(shown == null);
        Assert.Empty(s.Exceptions);
    }

    [Fact]
    public void OtherPlayers_TheCardsDetailsAnswerFillsTheCardAndOpensTheOtherCharacterScreen()
    {
        using var s = GameSession.InMap("viewer", "Viewer");
        s.Ui.ShowPopupCommunicateFriend(new InfoCharacterPB { playerId = 900, Name = "Visitor", Level = 3 });
        var card = s.Ui.GetPopup<PopupCommunicate>();
        s.ClearRequests();
        // The card's details button asks the server.
        GameStart.PlayerAtScreen.Field<UnityEngine.UI.Button[]>(card, "listActionBtn")[0].onClick.Invoke();
        s.Request<InfoOtherPlayerPB>(CMDClient.OTHER_PLAYER_INFO);

        s.Deliver(CMDClient.OTHER_PLAYER_INFO, new InfoOtherPlayerPB { Character = new MainCharacterPB { Id = 900, Name = "Visitor", Level = 4, guildName = "Blades" } });
        Assert.Equal("Cấp:4", Text(card, "txtLevel"));
        Assert.Equal("Blades", Text(card, "txtGiaToc"));
        Assert.Equal("Visitor", card.currentPlayerProperties.PlayerName);
        Assert.True(s.Ui.GetComponentInChildren<PopupOtherCharacter>().gameObject.activeInHierarchy);

        // The own character screen still shows the own player, not the card's.
        s.Ui.ShowPopupMenu();
        s.Ui.GetComponentInChildren<PopupMenu>().btnNhanVat.onClick.Invoke();
        var own = s.Ui.GetComponentInChildren<PopupCharacter>().GetTabNhanVat();
        s.Deliver(CMDClient.INFO_MAIN_CHARACTER, new MainCharacterPB { Name = "Viewer", Level = 5 });
        Assert.Equal("Viewer", Text(own, "txtName"));
        Assert.NotEqual("Blades", Text(own, "txtGuild"));
        Assert.Empty(s.Exceptions);
    }

    /// <summary>The engine's message when the player's body enters a trigger collider.</summary>
    private static void Enter(MonoBehaviour trigger, Component body)
    {
        trigger.GetType().GetMethod("OnTriggerEnter2D", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
            .Invoke(trigger, new object[] { body.GetComponent<Collider2D>() });
    }

    private static void JoinAnswer(GameSession s, int mapId, int cx, int cy)
    {
        var pb = new InfoMapToPlayerJoinPB { Id = GameManager.Instance.GetMyId(), mapId = mapId, typeMap = (int)TypeBattle.NORMAL };
        pb.otherPlayers.Add(new OtherCharacterPB { Id = GameManager.Instance.GetMyId(), Name = GameManager.Instance.GetMyName(), Cx = cx, Cy = cy });
        s.Deliver(CMDClient.INFOR_ROOM, pb);
        Assert.True(GameSession.RunUntil(() => GameManager.Instance.IdMapCurrent == mapId && MapManager.Instance != null && Me.position == new Vector3(cx, cy, 0)), string.Join("\n", s.Exceptions));
    }

    [Fact]
    public void ChangeMap_WalkingIntoAnEdgeJoinsTheMapBehindIt_TheAnswerLoadsIt_TeleportMovesThePlayer()
    {
        using var s = GameSession.InMap("traveller", "Traveller");
        // The world map lists the map table's maps, the closed one locked and the player's marked.
        s.Ui.ShowPopupWorldMap();
        var entries = GameSession.Shown<PopupWorldMap>(s.Ui).itemSelectInWorldMaps;
        Assert.Equal(new[] { "Lang", "Rung", "Hang" }, entries.Select(e => GameStart.PlayerAtScreen.Field<TMPro.TextMeshProUGUI>(e, "txtNameMap").text));
        Assert.Equal(new[] { false, false, true }, entries.Select(e => GameStart.PlayerAtScreen.Field<GameObject>(e, "LockObj").activeSelf));
        Assert.True(GameStart.PlayerAtScreen.Field<GameObject>(entries[0], "InMapObj").activeSelf);

        // The map table: map 0 leads right to the open map 1 and left to the closed map 2.
        JoinAnswer(s, 0, 0, 0);
        var edges = MapManager.Instance.GetComponentsInChildren<EdgeOutSide>(true);
        s.ClearRequests();

        // The edge to a closed map lets the player through without a join.
        Enter(edges[2], Me);
        GameSession.Frames();
        Assert.Empty(s.Requests(CMDClient.JOIN_MAP));

        Enter(edges[3], Me);
        var join = s.Request<PBIntInt>(CMDClient.JOIN_MAP);
        Assert.Equal(1, join.Key);

        JoinAnswer(s, 1, 3, 0);
        Assert.Equal("Map_1(Clone)", MapManager.Instance.name);

        s.Deliver(CMDClient.TELE_POS, new UpdatePosPB { idPlayer = GameManager.Instance.GetMyId(), Cx = 7, Cy = 1 });
        Assert.Equal(new Vector3(7, 1, 0), Me.position);

        // Sent home, the player asks for the map it now stands in; the server stand-in answers with the one it keeps (0).
        s.ClearRequests();
        s.Deliver(CMDClient.PLAYER_GO_HOME, new PBInt());
        Assert.True(GameSession.RunUntil(() => s.Requests(CMDClient.INFOR_ROOM).Length > 0));
        Assert.True(GameSession.RunUntil(() => GameManager.Instance.IdMapCurrent == 0 && MapManager.Instance != null));
        Assert.Empty(s.Exceptions);
    }

    [Fact]
    public void Npcs_OneAppearsTappingItAsksForItsChatAndItGoes()
    {
        using var s = GameSession.InMap("talker", "Talker");
        s.Deliver(CMDClient.ADD_NEW_NPC, new NPCInfoPB { npcId = 13, Cx = 4, Cy = 1 });
        var npc = GameManager.Instance.GetNpcInMap(13);
        Assert.NotNull(npc);
        Assert.Equal("NPCVisual_13", npc.name);
        Assert.Equal(new Vector3(4, 1, 0), npc.transform.position);
        // Removing an NPC the map does not have changes nothing.
        s.Deliver(CMDClient.REMOVE_NPC, new PBInt { Value = 14 });
        Assert.NotNull(GameManager.Instance.GetNpcInMap(13));

        s.ClearRequests();
        npc.GetComponentInChildren<OnClickTargetNPC>().OnPointerClick(null);
        Assert.Equal(13, s.Request<PBInt>(CMDClient.NPC_CHAT_INFO).Value);

        s.Deliver(CMDClient.REMOVE_NPC, new PBInt { Value = 13 });
        Assert.Null(GameManager.Instance.GetNpcInMap(13));
        Assert.Empty(s.Exceptions);
    }

    [Fact]
    public void Npcs_TheServersChatOpensTheNpcChat_AQuestionsChosenAnswerGoesOut()
    {
        using var s = GameSession.InMap("listener", "Listener");
        // An empty line opens nothing.
        s.Deliver(CMDClient.NPC_CHAT_INFO, new PBIntString { Key = 5, Value = "" });
        Assert.False(s.Ui.IsOpenPopupNpcChat());

        s.Deliver(CMDClient.NPC_CHAT_INFO, new PBIntString { Key = 5, Value = "Welcome, traveller" });
        Assert.True(s.Ui.IsOpenPopupNpcChat());
        var chat = s.Ui.GetComponentInChildren<PopupNpcChat>();
        Assert.Equal("Welcome, traveller", Text(chat, "textChat"));

        // A question: its two answers are the chat's first two buttons (train, leave).
        s.Deliver(CMDClient.QUESTION_NPC, new QuestionNpcPb { npcId = 13, Notice = "Train with me?", actionTrue = 3, Actionfalse = 1 });
        Assert.True(s.Ui.IsOpenPopupNpcChat());
        Assert.Equal("Train with me?", Text(chat, "textChat"));
        var answers = GameStart.PlayerAtScreen.Field<System.Collections.Generic.List<UnityEngine.UI.Button>>(chat, "listBtnActions");
        Assert.Equal(new[] { true, true, false }, answers.Take(3).Select(b => b.gameObject.activeSelf));
        Assert.Equal("txt_Bat_Dau_Tap_Luyen", answers[0].transform.GetChild(1).GetComponent<UnityEngine.UI.Text>().text);
        s.ClearRequests();

        answers[0].onClick.Invoke();
        Assert.True(GameSession.RunUntil(() => s.Requests(CMDClient.INFO_DAU_THAN).Length == 1));
        Assert.Empty(s.Exceptions);
    }

    [Fact]
    public void Area_TheMapsAreasAreListedAndChoosingOneGoesOutOnce()
    {
        using var s = GameSession.InMap("wanderer", "Wanderer");
        JoinAnswer(s, 0, 0, 0);
        s.ClearRequests();

        // The minimap's area button.
        s.Ui.ShowPopUpKhuVuc();
        var ask = s.Request<PBIntInt>(CMDClient.PLAYER_GET_INFO_AREA);
        Assert.Equal(0, ask.Key);
        Assert.Equal((int)TypeBattle.NORMAL, ask.Value);
        var areas = new ListAreaInfoPB { mapId = 0 };
        areas.listInfoes.Add(new AreaInfoPB { idArea = 1000, numberPlayer = 3, maxPlayer = 10 });
        areas.listInfoes.Add(new AreaInfoPB { idArea = 1001, numberPlayer = 10, maxPlayer = 10 });
        s.Deliver(CMDClient.PLAYER_GET_INFO_AREA, areas);

        var popup = s.Ui.GetPopupKhuVuc();
        Assert.True(popup.gameObject.activeInHierarchy);
        Assert.Contains(popup.GetComponentsInChildren<TMPro.TextMeshProUGUI>(true), t => t.text == "Danh sách kênh : 1000,1001");
        var row = popup._scroller.Container.GetComponentInChildren<PopupKhuVucItem>();
        Assert.Equal("1001", row.TxtIndexs[1].text);
        Assert.Equal("10/10", row.TxtDanSo[1].text);

        row.Btns[1].onClick.Invoke();
        var change = s.Request<PBIntIntInt>(CMDClient.CHANGE_AREA);
        Assert.Equal(0, change.Value1);
        Assert.Equal(1001, change.Value2);
        // While the wait overlay is up a second choice sends nothing.
        row.Btns[0].onClick.Invoke();
        GameSession.Frames();
        Assert.Single(s.Requests(CMDClient.CHANGE_AREA));

        // The server's answer ends the wait: the next choice goes out.
        JoinAnswer(s, 0, 0, 0);
        s.Ui.ShowPopUpKhuVuc();
        s.Deliver(CMDClient.PLAYER_GET_INFO_AREA, areas);
        s.Ui.GetPopupKhuVuc()._scroller.Container.GetComponentInChildren<PopupKhuVucItem>().Btns[0].onClick.Invoke();
        Assert.True(GameSession.RunUntil(() => s.Requests(CMDClient.CHANGE_AREA).Length == 2));
        Assert.Equal(1000, s.Request<PBIntIntInt>(CMDClient.CHANGE_AREA).Value2);

        // An odd count: the last row shows its one area, its second slot hidden.
        JoinAnswer(s, 0, 0, 0);
        areas.listInfoes.Add(new AreaInfoPB { idArea = 1002, numberPlayer = 1, maxPlayer = 10 });
        s.Ui.ShowPopUpKhuVuc();
        s.Deliver(CMDClient.PLAYER_GET_INFO_AREA, areas);
        var last = s.Ui.GetPopupKhuVuc()._scroller.Container.GetComponentsInChildren<PopupKhuVucItem>().Last();
        Assert.Equal(("1002", false), (last.TxtIndexs[0].text, last.Btns[1].gameObject.activeSelf));
        Assert.Empty(s.Exceptions);
    }

    private static string Text(Component screen, string field)
    {
        var text = (TMPro.TMP_Text)screen.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(screen);
        return text.text;
    }

    [Fact]
    public void Missions_TheMissionTabShowsTheServersMissionsAndOpeningItCompletesTheFirstMissionsStep()
    {
        using var s = GameSession.InMap("seeker", "Seeker");
        // The first mission: its step "open the mission tab" is not done yet.
        var main = new MissionDataPB { currentMissionId = 1 };
        main.listChildMissions.Add(new ChildMissionPB { childId = (int)Enum_Step_Mission_1.TAB_NHIEM_VU, numberRequire = 1 });
        s.Deliver(CMDClient.MISSION_DATA, main);
        s.ClearRequests();

        // The HUD's mission button.
        s.Ui.ShowTabNhiemVu();
        GameSession.Frames();
        var tab = s.Ui.GetComponentInChildren<TabNhiemVu>();
        Assert.True(tab.gameObject.activeInHierarchy);
        Assert.True(GameSession.RunUntil(() => s.Requests(CMDClient.MISSION_DATA).Length > 0));
        Assert.Equal((int)Enum_Step_Mission_1.TAB_NHIEM_VU, s.Request<PBInt>(CMDClient.MISSION_UPDATE_CHILD).Value);
        // The server's answer shows the mission table's text of the first mission.
        s.Deliver(CMDClient.MISSION_DATA, main);
        Assert.Equal("Mo bang nhiem vu", Text(tab, "_txtNoiDung"));
        // Its reward from the table: two potions.
        var reward = GameStart.PlayerAtScreen.Field<ItemSlotUI[]>(tab, "_itemSlot")[0];
        Assert.True(reward.gameObject.activeSelf);
        Assert.Equal((3L, 2L), (reward.idInfoItem, reward.valueCount));

        var hidden = new MissionDataPB { currentMissionId = 7 };
        hidden.listChildMissions.Add(new ChildMissionPB { childId = 1, numberRequire = 10, numberCompleted = 3 });
        s.Deliver(CMDClient.MISSION_HIDDEN_DATA, hidden);
        Assert.Equal("(3/10)", Text(tab, "_txtProcessLvl"));
        s.Deliver(CMDClient.MISSION_HIDDEN_UPDATE_CHILD, new PBIntInt { Key = 1, Value = 4 });
        Assert.Equal("(4/10)", Text(tab, "_txtProcessLvl"));

        // The step done, opening the tab again sends it no more.
        s.Deliver(CMDClient.MISSION_UPDATE_CHILD, new PBIntInt { Key = (int)Enum_Step_Mission_1.TAB_NHIEM_VU, Value = 1 });
        s.ClearRequests();
        s.Ui.ShowTabNhiemVu();
        GameSession.Frames();
        Assert.Empty(s.Requests(CMDClient.MISSION_UPDATE_CHILD));
        Assert.Empty(s.Exceptions);
    }

    [Fact]
    public void Guide_AHelpLinkOpensTheGuide_WithItsTablesEntries()
    {
        using var s = GameSession.InMap("reader", "Reader");
        // A help link's tap (HuongDanClickableText) opens the guide on its table (Resources "HuongDan").
        s.Ui.ShowPopupHelp(new PopupHelpData { Title = "Guide" });
        GameSession.Frames(10);
        var guide = s.Ui.GetComponentInChildren<PopupHuongDan>();
        Assert.NotNull(guide);
        // Its five rows are made; its first filter shows the table's two entries of that kind.
        Assert.Equal(5, guide.GetComponentsInChildren<HuongDanItem>(true).Length);
        Assert.Equal(new[] { "Binh mau", "Da quy" }, guide.GetComponentsInChildren<HuongDanItem>().Select(i => GameStart.PlayerAtScreen.Field<TMPro.TextMeshProUGUI>(i, "nameItem").text));
        Assert.True(guide.gameObject.activeInHierarchy);
        // Closed by its button and opened again, it grows back to full size.
        GameStart.PlayerAtScreen.Field<UnityEngine.UI.Button>(guide, "btnClose").onClick.Invoke();
        Assert.True(GameSession.RunUntil(() => !guide.gameObject.activeSelf, 1));
        s.Ui.ShowPopupHelp(new PopupHelpData { Title = "Guide" });
        GameSession.RunUntil(() => false, 0.5);
        Assert.True(guide.gameObject.activeSelf);
        Assert.Equal(UnityEngine.Vector3.one, guide.transform.localScale);
        Assert.Empty(s.Exceptions);
    }

    [Fact]
    public void Auto_TheHudsSwitchTurnsAutoPlayOn_ItTargetsTheEnemyInReachAndAttacksIt()
    {
        using var s = GameSession.InMap("farmer", "Farmer");
        // The HUD's action panel (shown with the HUD on joining the map).
        var panel = s.Ui.panelActionBtn;
        panel.gameObject.SetActive(true);
        GameSession.Frames();
        bool stopped = false;
        GameManager.Instance.AddSub_StopAuto(stop => stopped = stop);
        s.ClearRequests();

        // An enemy in reach (the map again with its monster table) and a skill on the HUD's first button.
        var map = new InfoMapToPlayerJoinPB { mapId = 0, infoEnemys = new ListEnemyPB() };
        map.infoEnemys.listEnemies.Add(new EnemyInfoPB { Id = 7, Name = "Slime", Hp = 100, Level = 3 });
        map.enemyDatas.Add(new EnemyDataPB { idInMap = 11, enemyId = 7, Cx = 2, Cy = 0, currentHP = 100, maxHp = 100 });
        map.otherPlayers.Add(new OtherCharacterPB { Id = GameManager.Instance.GetMyId() });
        s.Deliver(CMDClient.INFOR_ROOM, map);
        var skills = new ListSkillDataPB();
        skills.listSkills.Add(new SkillInfoPB { idSkill = 101, Name = "Punch", Cooldown = 3 });
        s.Deliver(CMDClient.DATA_SKILL_INFO, skills);
        var mine = new SkillDataPB { listSkillUnlocks = new[] { 101 } };
        mine.mapSkillSlots[0] = 101;
        s.Deliver(CMDClient.SKILL_DATA, mine);
        GameSession.Frames(5);
        // Auto play off: nothing is attacked.
        Assert.Empty(s.Requests(CMDClient.PLAYER_ATTACK_ENEMY));

        panel.AutoAttackSwich.isOn = true;
        Assert.True(AutoScript.AutoFarm);
        Assert.False(stopped);
        var attack = s.Request<ClienSendAttackPB>(CMDClient.PLAYER_ATTACK_ENEMY);
        Assert.Equal(11, attack.targetMainId);
        Assert.Equal(101, attack.idSkill);

        panel.AutoAttackSwich.isOn = false;
        Assert.False(AutoScript.AutoFarm);
        Assert.True(stopped);
        Assert.Empty(s.Exceptions);
    }
}
