using System.Linq;
using DataResponsePB;
using GameStart;
using UnityEngine;
using Xunit;

// Combat from the map reached through the start: the server's messages bring enemies, the HUD's
// buttons pick targets and attack, and the screens show what the server says.
public class CombatTests
{
    /// <summary>
    /// Type id shared by the table entry's Id and each placed enemy's enemyId. The name checks
    /// expect "Slime", the table entry's name, so the two must match.
    /// </summary>
    private const int Slime = 7;

    /// <summary>The map again (INFOR_ROOM) with its monster table and one slime at (2, 0).</summary>
    private static void MapWithASlime(GameSession s, int idInMap = 11, OtherCharacterPB other = null)
    {
        // infoEnemys is created here because the next line adds to its listEnemies.
        var map = new InfoMapToPlayerJoinPB { mapId = 0, infoEnemys = new ListEnemyPB() };
        map.infoEnemys.listEnemies.Add(new EnemyInfoPB { Id = Slime, Name = "Slime", Hp = 100, Level = 3 });
        // idInMap defaults to 11, the id the tests look the enemy up by and expect as a target.
        // Cx, Cy (2, 0) is the position the first test expects as (2, 0, 0).
        map.enemyDatas.Add(new EnemyDataPB { idInMap = idInMap, enemyId = Slime, Cx = 2, Cy = 0, currentHP = 100, maxHp = 100 });
        // The own player, keyed by GetMyId, is listed first. An extra player such as the rival
        // with id 77 follows it, and the tests later find that player through PlayerManager.
        var me = new OtherCharacterPB { Id = GameManager.Instance.GetMyId() };
        map.otherPlayers.Add(me);
        if (other != null) map.otherPlayers.Add(other);
        // Deliver has already run one frame past dispatch; Frames adds two more before callers
        // look the enemy up.
        s.Deliver(CMDClient.INFOR_ROOM, map);
        GameSession.Frames();
    }

    /// <summary>
    /// Null once the enemy has died, as the first test asserts; the same id is found again after
    /// RENEW_ENEMY.
    /// </summary>
    private static Enemy EnemyOf(int idInMap) => EnemyManager.Instance.GetEnemyByIdInMap(idInMap);

    /// <summary>
    /// The HUD's action panel (UiManager.panelActionBtn), shown as the HUD shows it: nothing of the
    /// first commit shows it yet.
    /// </summary>
    private static PanelActionBtn ActionPanel(GameSession s)
    {
        // The panel is switched on and two frames run before it is returned, so the buttons the
        // tests press are used only after those frames.
        s.Ui.panelActionBtn.gameObject.SetActive(true);
        GameSession.Frames();
        return s.Ui.panelActionBtn;
    }

    [Fact]
    public void EnemiesAppearMoveLoseHpDieAndComeBack()
    {
        using var s = GameSession.InMap();
        MapWithASlime(s);
        Enemy slime = EnemyOf(11);
        Assert.NotNull(slime);
        Assert.Equal("Slime", slime.prop.EnemyName);
        // Cx and Cy become the x and y of the world position, with z at 0.
        Assert.Equal(new Vector3(2, 0, 0), slime.transform.position);

        s.Deliver(CMDClient.ENEMY_MOVE, new PBEnemyTP { enemyId = 11, Cx = 4, Cy = 1, dirRight = true });
        // The move is waited for over frames, up to RunUntil's 30 seconds. The teleport below is
        // checked straight after Deliver. Both land on the message's Cx, Cy.
        Assert.True(GameSession.RunUntil(() => slime.transform.position == new Vector3(4, 1, 0)));
        s.Deliver(CMDClient.ENEMY_TP_TO_TARGET, new PBEnemyTP { enemyId = 11, Cx = -3, Cy = 0 });
        Assert.Equal(new Vector3(-3, 0, 0), slime.transform.position);

        // The server hides the enemy (nobody can tap it) and shows it again.
        s.Deliver(CMDClient.ACTIVE_ENEMY, new PBIntBool { Value1 = 11, Value2 = false });
        // Only the tap target's object is checked, and the same slime reference is shown again by
        // the next message.
        Assert.False(slime.OnClickTarget.gameObject.activeSelf);
        s.Deliver(CMDClient.ACTIVE_ENEMY, new PBIntBool { Value1 = 11, Value2 = true });
        Assert.True(slime.OnClickTarget.gameObject.activeSelf);

        // currentValue is what HeathPointCur takes: 100 with addValue -60 leaves 40, the value
        // asserted.
        s.Deliver(CMDClient.UPDATE_HP_ENEMY, new UpdateValuePB { Id = 11, currentValue = 40, addValue = -60 });
        Assert.Equal(40, slime.prop.HeathPointCur);
        // News of an enemy the map does not hold is passed over.
        s.Deliver(CMDClient.UPDATE_HP_ENEMY, new UpdateValuePB { Id = 99, currentValue = 1 });
        // Neither message for id 99 has an assertion of its own; the closing check on Exceptions
        // is what covers them.
        s.Deliver(CMDClient.ENEMY_MOVE, new PBEnemyTP { enemyId = 99, Cx = 1, Cy = 1 });

        s.Deliver(CMDClient.ENEMY_DIE, new PBInt { Value = 11 });
        // The dead slime's reference still reports IsDead, while the lookup by id gives null.
        Assert.True(slime.IsDead);
        Assert.Null(EnemyOf(11));

        // The respawn reuses idInMap 11 and the table's type 7, so the lookup finds an enemy
        // again.
        s.Deliver(CMDClient.RENEW_ENEMY, new EnemyDataPB { idInMap = 11, enemyId = Slime, Cx = 2, Cy = 0, currentHP = 100, maxHp = 100 });
        Assert.NotNull(EnemyOf(11));

        // A new kind of enemy comes with its info.
        s.Deliver(CMDClient.SPAM_ENEMY, new SpawnEnemyNewPB
        {
            enemyInfo = new EnemyInfoPB { Id = 8, Name = "Golem", Hp = 500 },
            enemyData = new EnemyDataPB { idInMap = 12, enemyId = 8, Cx = 5, Cy = 0, currentHP = 500, maxHp = 500 }
        });
        // Type 8 was never in the map's table; its name comes from the enemyInfo sent with the
        // spawn.
        Assert.Equal("Golem", EnemyOf(12).prop.EnemyName);
        Assert.Empty(s.Exceptions);
    }

    [Fact]
    public void TheSkillButtonAttacksTheTargetAndTheServersAnswersShow()
    {
        using var s = GameSession.InMap();
        MapWithASlime(s);
        PanelActionBtn panel = ActionPanel(s);
        var skills = new ListSkillDataPB();
        skills.listSkills.Add(new SkillInfoPB { idSkill = 101, Name = "Punch", Cooldown = 3 });
        s.Deliver(CMDClient.DATA_SKILL_INFO, skills);
        // Only skill 101 is unlocked and slot 0 holds it, so ListBtnNhanThuat[0] below is the
        // Punch button.
        var mine = new SkillDataPB { listSkillUnlocks = new[] { 101 } };
        mine.mapSkillSlots[0] = 101;
        s.Deliver(CMDClient.SKILL_DATA, mine);
        BtnAttackSkill punch = panel.ListBtnNhanThuat[0];
        // Clearing here drops whatever login and setup sent, so the checks below see only the
        // presses.
        s.ClearRequests();

        // No target yet: the press sends nothing.
        punch.BtnActive.onClick.Invoke();
        // Five frames give a request time to arrive. An empty list after them is the test's proof
        // that nothing was sent.
        GameSession.Frames(5);
        Assert.Empty(s.Requests(CMDClient.PLAYER_ATTACK_ENEMY));

        // The slime, idInMap 11, is the only enemy. Switching target picks it, and the attack
        // names it as targetMainId.
        panel.BtnChangeTarget.onClick.Invoke();
        punch.BtnActive.onClick.Invoke();
        var attack = s.Request<ClienSendAttackPB>(CMDClient.PLAYER_ATTACK_ENEMY);
        Assert.Equal(101, attack.idSkill);
        Assert.Equal(11, attack.targetMainId);

        // The server's answers: the cooldown on the button, the hit, the effects and the player's bars.
        s.Deliver(CMDClient.COOL_DOWN_SKILL, new PBCooldownSkill { skillId = 101, timeCooldown = 3, currentMana = 20 });
        // The button shows timeCooldown as text and turns off. INVALID_ATTACK below, for the same
        // skill id, turns it back on.
        Assert.Equal("3", punch.txtCooldown.text);
        Assert.False(punch.BtnActive.interactable);
        s.Deliver(CMDClient.PLAYER_ATTACK_SUCCESS, new ClienCreateBulletPB { playerId = GameManager.Instance.GetMyId(), idSkill = 101, enemyId = 11 });
        // HP follows currentValue: 70 after a hit of -30 from 100.
        s.Deliver(CMDClient.ENEMY_BURNING, new UpdateValuePB { Id = 11, currentValue = 70, addValue = -30 });
        Assert.Equal(70, EnemyOf(11).prop.HeathPointCur);
        var burn = new ListHieuUngPB();
        burn.listHieuUngPbs.Add(new HieuUngPB { Id = 11 });
        // The effect table is indexed by the EffectType value cast to int, and the enemy's
        // HieuUngs array is read the same way.
        burn.listHieuUngPbs[0].listHieuUngs[(int)EffectType.DOC] = 2;
        s.Deliver(CMDClient.UPDATE_HIEU_UNG, burn);
        Assert.Equal(2, EnemyOf(11).prop.HieuUngs[(int)EffectType.DOC]);
        // Key carries the cooldown value, 2, and Value the player id it applies to.
        s.Deliver(CMDClient.UPDATE_COOLDOWN_DANH_THUONG, new PBIntLong { Key = 2, Value = GameManager.Instance.GetMyId() });
        Assert.Equal(2, GameManager.Instance.MyPlayerRef.GetProperties().CooldownAtkBasic);
        s.Deliver(CMDClient.INVALID_ATTACK, new PBInt { Value = 101 });
        Assert.True(punch.BtnActive.interactable);

        long me = GameManager.Instance.GetMyId();
        // Key is the attacking enemy's idInMap and Value the attacked player.
        s.Deliver(CMDClient.ENEMY_ATTACK_PLAYER, new PBIntLong { Key = 11, Value = me });
        Assert.True(EnemyOf(11).HasAttack);
        s.Deliver(CMDClient.UPDATE_HP, new UpdateValuePB { Id = me, currentValue = 55, addValue = -5 });
        s.Deliver(CMDClient.UPDATE_MANA, new UpdateValuePB { Id = me, currentValue = 12 });
        s.Deliver(CMDClient.UPDATE_EXP, new UpdateValuePB { Id = me, currentValue = 400 });
        s.Deliver(CMDClient.EXP_FLY, new PBLong { Value = 25 });
        // EXP_FLY's 25 must show as "+25" on one of the TextUp objects, read through their _text
        // field.
        Assert.Contains(Object.FindObjectsOfType<TextUp>(), t => PlayerAtScreen.Field<TMPro.TMP_Text>(t, "_text").text == "+25");
        MyPlayerProperties props = GameManager.Instance.MyPlayerRef.GetMyProperties();
        Assert.Equal(55, props.HeathPointCur);
        Assert.Equal(12, props.ManaPointCur);
        Assert.Equal(400, props.ExpCurrent);
        Assert.Empty(s.Exceptions);
    }

    [Fact]
    public void DeathShowsTheDeathScreenAndTheFreeRevivalStandsThePlayerAgain()
    {
        using var s = GameSession.InMap();
        long me = GameManager.Instance.GetMyId();
        // Value is the id of the player who died, here the own one.
        s.Deliver(CMDClient.PLAYER_DIE, new PBLong { Value = me });
        var die = s.Ui.GetPopup<DiePopup>();
        // The test checks the popup's panelBG child, not the popup object, for shown and hidden.
        Assert.True(PlayerAtScreen.Field<GameObject>(die, "panelBG").activeInHierarchy);
        Assert.True(GameManager.Instance.MyPlayerRef.IsDie);
        s.ClearRequests();

        var freeRevival = PlayerAtScreen.Field<UnityEngine.UI.Button>(die, "btnFreeRev");
        freeRevival.onClick.Invoke();
        // The request is waited for rather than read at once, and exactly one must arrive.
        Assert.True(GameSession.RunUntil(() => s.Requests(CMDClient.REVIVAL).Length == 1));

        // currentValue, 80, becomes the revived player's CurHp.
        s.Deliver(CMDClient.REVIVAL, new UpdateValuePB { Id = me, currentValue = 80 });
        Assert.False(GameManager.Instance.MyPlayerRef.IsDie);
        Assert.Equal(80, GameManager.Instance.MyPlayerRef.CurHp);
        Assert.False(PlayerAtScreen.Field<GameObject>(die, "panelBG").activeInHierarchy);

        // Alive again: a second press is refused with a notice and sends nothing.
        freeRevival.onClick.Invoke();
        Assert.True(CanvasNotice.Instance.textNoticeObj.activeSelf);
        GameSession.Frames(5);
        // Single rather than Empty, because the first press's request is still recorded; no
        // ClearRequests ran since.
        Assert.Single(s.Requests(CMDClient.REVIVAL));
        Assert.Empty(s.Exceptions);
    }

    [Fact]
    public void DropsLieOnTheGroundAndASecondTapPicksTheOwnOneUp()
    {
        using var s = GameSession.InMap();
        long me = GameManager.Instance.GetMyId();
        // Two potions of the item table.
        var drops = new ListDropItemPB();
        // Both drops are item type 3. Drop 9001 belongs to the own player and 9002 to the id one
        // higher, another player.
        drops.listDrops.Add(new BattleDropItemPB { Id = 9001, infoId = 3, Number = 1, Cx = 1, Cy = 0, playerId = me });
        drops.listDrops.Add(new BattleDropItemPB { Id = 9002, infoId = 3, Number = 1, Cx = 2, Cy = 0, playerId = me + 1 });
        s.Deliver(CMDClient.DROP_ITEM, drops);
        // dropItems is keyed by the drop's Id, not its infoId.
        ItemDropOnGround mine = GameManager.Instance.dropItems[9001];
        ItemDropOnGround theirs = GameManager.Instance.dropItems[9002];
        Assert.Equal(new Vector3(1, 0, 0), mine.transform.position);
        s.ClearRequests();

        // Another player's drop is refused with a notice until it is free for all.
        theirs.OnPointerClick(null);
        // Two taps, matching the own drop below, since the second tap is the one that would pick
        // up.
        theirs.OnPointerClick(null);
        Assert.True(CanvasNotice.Instance.textNoticeObj.activeSelf);
        GameSession.Frames(5);
        Assert.Empty(s.Requests(CMDClient.COLLECT_BATTLE_ITEM));

        mine.OnPointerClick(null);
        mine.OnPointerClick(null);
        // The first tap alone is not asserted on. After the second, the newest collect request
        // carries the drop id 9001.
        Assert.Equal(9001, s.Request<PBLong>(CMDClient.COLLECT_BATTLE_ITEM).Value);
        // REMOVE_ITEM starts the fly-off. The count label shows at once, but the object turns
        // inactive only after frames, hence RunUntil.
        s.Deliver(CMDClient.REMOVE_ITEM, new PBLong { Value = 9001 });
        // It flies to the player showing its count, then goes back to the pool.
        Assert.True(PlayerAtScreen.Field<TMPro.TMP_Text>(mine, "_number").gameObject.activeInHierarchy);
        Assert.True(GameSession.RunUntil(() => !mine.gameObject.activeSelf));
        Assert.False(GameManager.Instance.dropItems.ContainsKey(9001));
        // The next drop takes the pooled one and can be hovered and tapped again.
        drops = new ListDropItemPB();
        drops.listDrops.Add(new BattleDropItemPB { Id = 9003, infoId = 3, Number = 1, Cx = 3, Cy = 0, playerId = me });
        s.Deliver(CMDClient.DROP_ITEM, drops);
        // Same instance: the pooled object is reused for 9003, and its collider, checked next, is
        // enabled again.
        Assert.Same(mine, GameManager.Instance.dropItems[9003]);
        Assert.True(PlayerAtScreen.Field<Collider2D>(mine, "_col").enabled);

        s.ClearRequests();
        // ITEM_ALL_PICK frees 9002 for everyone, so the same two taps that were refused above now
        // send its id.
        s.Deliver(CMDClient.ITEM_ALL_PICK, new PBLong { Value = 9002 });
        theirs.OnPointerClick(null);
        theirs.OnPointerClick(null);
        Assert.Equal(9002, s.Request<PBLong>(CMDClient.COLLECT_BATTLE_ITEM).Value);
        Assert.Empty(s.Exceptions);
    }

    [Fact]
    public void AFightAskedIsAcceptedAndTheFlagAndPkPointsShow()
    {
        using var s = GameSession.InMap();
        MapWithASlime(s, other: new OtherCharacterPB { Id = 77, Name = "Rival" });
        long me = GameManager.Instance.GetMyId();
        s.ClearRequests();

        // Asked by a player who is not in the map: no question.
        s.Deliver(CMDClient.PLAYER_ASK_PK, new PlayerAcceptPkPB { Player1 = 78, Player2 = me });
        Assert.False(CanvasNotice.Instance.yesNoObj.activeSelf);

        s.Deliver(CMDClient.PLAYER_ASK_PK, new PlayerAcceptPkPB { Player1 = 77, Player2 = me });
        Assert.True(CanvasNotice.Instance.yesNoObj.activeSelf);
        // The question text begins with the asker's name from the room list.
        Assert.StartsWith("Rival", CanvasNotice.Instance.textYesNo.text);
        CanvasNotice.Instance.yesBtn.onClick.Invoke();
        // The answer keeps the asker in Player1 and sets Accept.
        var answer = s.Request<PlayerAcceptPkPB>(CMDClient.PLAYER_ACCEPT_PK);
        Assert.True(answer.Accept);
        Assert.Equal(77, answer.Player1);

        s.Deliver(CMDClient.PLAYER_ACCEPT_PK, new PlayerAcceptPkPB { Accept = true, Player1 = 77, Player2 = me });
        // Once the server confirms, the rival's own click target is the focused one.
        Assert.True(GameManager.Instance.IsOnClickFocus(PlayerManager.Instance.GetPlayerById(77).GetOnClickTarget()));
        s.Deliver(CMDClient.UPDATE_DIEM_TAN_AC, new PBInt { Value = 5 });
        Assert.Equal(5, GameManager.Instance.MyPlayerRef.GetProperties().DiemTanAc);

        // The PK popup: the flag buttons ask for a flag, the server's answer shows.
        s.Ui.ShowPopupPk();
        var pk = s.Ui.GetPopup<PopupPk>();
        Assert.True(pk.gameObject.activeSelf);
        // btnAction is read as a list of buttons. Index 1 asks for flag 1, and the popup closes on
        // the press.
        var flags = PlayerAtScreen.Field<System.Collections.Generic.List<UnityEngine.UI.Button>>(pk, "btnAction");
        flags[1].onClick.Invoke();
        Assert.Equal(1, s.Request<PBInt>(CMDClient.SET_FLAG_ID).Value);
        Assert.False(pk.gameObject.activeSelf);
        // Key is the flag id and Value the player. Reopening the popup shows the label for flag 1
        // and disables that flag's button.
        s.Deliver(CMDClient.SET_FLAG_ID, new PBIntLong { Key = 1, Value = me });
        s.Ui.ShowPopupPk();
        Assert.Equal("flag_1", PlayerAtScreen.Field<TMPro.TextMeshProUGUI>(pk, "txtTrangThai").text);
        Assert.False(flags[1].interactable);
        Assert.Empty(s.Exceptions);
    }

    [Fact]
    public void TheDungeonClosesTheDragonLandsForItsCallerAndTheGiftsShow()
    {
        using var s = GameSession.InMap();
        long me = GameManager.Instance.GetMyId();
        s.Ui.showPopupPhoBan();
        var phoBan = s.Ui.GetPopup<PopupPhoBan>();
        Assert.True(phoBan.gameObject.activeSelf);
        // A bare PBInt is enough to close the open dungeon popup.
        s.Deliver(CMDClient.CLOSE_PHO_BAN, new PBInt());
        Assert.False(phoBan.gameObject.activeSelf);

        // Another player's dragon lands by that player: no wish screen for this one.
        s.Deliver(CMDClient.PLAYER_JOIN_ROOM, new OtherCharacterPB { Id = me + 1, Name = "Caller", Cx = 5, Cy = 2 });
        // Key is the dragon type cast to int and Value the caller's id. The dragon must stand at
        // the caller's position, (5, 2, 0).
        s.Deliver(CMDClient.TRIEU_HOI_RONG_THAN, new PBIntLong { Key = (int)TypeRong.Rong_Thuong, Value = me + 1 });
        Assert.Null(s.Ui.GetPopupUocRongThan());
        Assert.Equal(new Vector3(5, 2, 0), GameManager.Instance.GetRong().transform.position);
        // The wish popup is expected only when the caller is the own player, with the dragon at
        // the own player's position.
        s.Deliver(CMDClient.TRIEU_HOI_RONG_THAN, new PBIntLong { Key = (int)TypeRong.Rong_Thuong, Value = me });
        var wish = s.Ui.GetPopupUocRongThan();
        Assert.True(wish.gameObject.activeSelf);
        Assert.Equal(GameManager.Instance.MyPlayerRef.GetTransform().position, GameManager.Instance.GetRong().transform.position);
        // Value names the caller whose dragon leaves; the wish popup hides.
        s.Deliver(CMDClient.REMOVE_RONG_THAN, new PBIntLong { Value = me });
        Assert.False(wish.gameObject.activeSelf);

        // The dungeon's two gifts (items of the reward table) show in their slots; the close button closes the popup.
        var gifts = new ListGiftItemPB();
        gifts.listGifts.Add(new GeneralItemPB { infoId = 3, Number = 3, Quality = 11 });
        gifts.listGifts.Add(new GeneralItemPB { infoId = 4, Number = 2, Quality = 12 });
        s.Deliver(CMDClient.LIST_GIFT_ITEM, gifts);
        var reward = s.Ui.GetPopup<PopupReward>();
        Assert.True(reward.gameObject.activeSelf);
        // The first two slots must hold each gift's infoId and its count as text, in order.
        // Quality is not checked.
        Assert.Equal(new[] { (3L, "3"), (4L, "2") }, reward.itemSlotUIs.Take(2).Select(slot => (slot.idInfoItem, slot.Number.text)));
        var close = PlayerAtScreen.Field<UnityEngine.UI.Button>(reward, "btnClose");
        // The close button is waited for up to 3 seconds before it is pressed.
        Assert.True(GameSession.RunUntil(() => close.enabled, 3));
        close.onClick.Invoke();
        Assert.False(reward.gameObject.activeSelf);
        Assert.Empty(s.Exceptions);
    }

    [Fact]
    public void ABattlesStateShowsTheBannerWithItsTimerAndAnEndedStateShowsTheWait()
    {
        using var s = GameSession.InMap();
        // State 1 brings the banner for map "Namek", whose name must show framed by dashes.
        s.Deliver(CMDClient.UPDATE_STATE_BATTLE, new BattleStatePB { State = 1, Time = -125, Type = 1, nameMap = "Namek" });

        var banner = Object.FindObjectOfType<BattleUiPopup>();
        Assert.NotNull(banner);
        Assert.Equal("- Namek -", PlayerAtScreen.Field<TMPro.TextMeshProUGUI>(banner, "txtMapName").text);
        // The time counts toward zero; it showed 02:05 when it came.
        GameSession.Frames();
        // 125 seconds is 2 minutes 5 seconds. The pattern allows 01 or 02 minutes, so the check
        // holds whichever second the countdown has reached.
        Assert.Matches("^0[12]:[0-5][0-9]$", PlayerAtScreen.Field<TMPro.TextMeshProUGUI>(banner, "txtTime").text);

        s.Deliver(CMDClient.UPDATE_STATE_BATTLE, new BattleStatePB { State = 0 });
        // State 0 ends the battle and the timer must read "00:00".
        Assert.Equal("00:00", PlayerAtScreen.Field<TMPro.TextMeshProUGUI>(banner, "txtTime").text);
        Assert.Empty(s.Exceptions);
    }

    [Fact]
    public void TheSwitchTargetButtonSelectsTheNearestEnemyATapSelectsAPlayerAndTheHudShowsThem()
    {
        using var s = GameSession.InMap();
        MapWithASlime(s, other: new OtherCharacterPB { Id = 77, Name = "Rival" });
        PanelActionBtn panel = ActionPanel(s);
        s.ClearRequests();

        panel.BtnChangeTarget.onClick.Invoke();

        // The only enemy, 11, is the nearest, so CHANGE_TARGET carries 11.
        Assert.Equal(11, s.Request<PBLong>(CMDClient.CHANGE_TARGET).Value);
        var board = s.Ui.PlayerTargetInfoUI;
        Assert.True(PlayerAtScreen.Field<GameObject>(board, "_board").activeSelf);
        Assert.Equal("Slime", PlayerAtScreen.Field<TMPro.TextMeshProUGUI>(board, "_txtName").text);
        Assert.Equal(11, board.IdTarget);
        // The target board, its IdTarget and the click state must all agree on 11.
        Assert.Equal(11, GameManager.Instance.OnClick.IdTargetCurrent());

        // The target dies: the board goes away.
        s.Deliver(CMDClient.ENEMY_DIE, new PBInt { Value = 11 });
        Assert.False(PlayerAtScreen.Field<GameObject>(board, "_board").activeSelf);

        // A tap on another player selects that player.
        s.ClearRequests();
        // OnPointerClick is called with null. The rival, id 77, becomes the target and the board
        // shows its name.
        PlayerManager.Instance.GetPlayerById(77).GetOnClickTarget().OnPointerClick(null);
        Assert.Equal(77, s.Request<PBLong>(CMDClient.CHANGE_TARGET).Value);
        Assert.Equal("Rival", PlayerAtScreen.Field<TMPro.TextMeshProUGUI>(board, "_txtName").text);
        Assert.True(GameManager.Instance.OnClick.TargetIsPlayer());
        Assert.Empty(s.Exceptions);
    }
}
