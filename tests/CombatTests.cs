using System.Linq;
using DataResponsePB;
using GameStart;
using UnityEngine;
using Xunit;

// Combat from the map reached through the start: the server's messages bring enemies, the HUD's
// buttons pick targets and attack, and the screens show what the server says.
public class CombatTests
{
    private const int Slime = 7;

    /// <summary>The map again (INFOR_ROOM) with its monster table and one slime at (2, 0).</summary>
    private static void MapWithASlime(GameSession s, int idInMap = 11)
    {
        var map = new InfoMapToPlayerJoinPB { mapId = 0, infoEnemys = new ListEnemyPB() };
        map.infoEnemys.listEnemies.Add(new EnemyInfoPB { Id = Slime, Name = "Slime", Hp = 100, Level = 3 });
        map.enemyDatas.Add(new EnemyDataPB { idInMap = idInMap, enemyId = Slime, Cx = 2, Cy = 0, currentHP = 100, maxHp = 100 });
        var me = new OtherCharacterPB { Id = GameManager.Instance.GetMyId() };
        map.otherPlayers.Add(me);
        s.Deliver(CMDClient.INFOR_ROOM, map);
        GameSession.Frames();
    }

    private static Enemy EnemyOf(int idInMap) => EnemyManager.Instance.GetEnemyByIdInMap(idInMap);

    /// <summary>The HUD's action panel, under the in-game HUD brought back.</summary>
    private static PanelActionBtn ActionPanel(GameSession s)
    {
        s.Ui.OpenMainGame();
        var panel = Object.FindObjectOfType<PanelCanvasInfoFreze>().GetPanelActionBtn();
        GameSession.Frames();
        return panel;
    }

    [Fact]
    public void EnemiesAppearMoveLoseHpDieAndComeBack()
    {
        using var s = GameSession.InMap();
        MapWithASlime(s);
        Enemy slime = EnemyOf(11);
        Assert.NotNull(slime);
        Assert.Equal("Slime", slime.prop.EnemyName);
        Assert.Equal(new Vector3(2, 0, 0), slime.transform.position);

        s.Deliver(CMDClient.ENEMY_MOVE, new PBEnemyTP { enemyId = 11, Cx = 4, Cy = 1, dirRight = true });
        Assert.True(GameSession.RunUntil(() => slime.transform.position == new Vector3(4, 1, 0)));
        s.Deliver(CMDClient.ENEMY_TP_TO_TARGET, new PBEnemyTP { enemyId = 11, Cx = -3, Cy = 0 });
        Assert.Equal(new Vector3(-3, 0, 0), slime.transform.position);

        s.Deliver(CMDClient.UPDATE_HP_ENEMY, new UpdateValuePB { Id = 11, currentValue = 40, addValue = -60 });
        Assert.Equal(40, slime.prop.HeathPointCur);

        s.Deliver(CMDClient.ENEMY_DIE, new PBInt { Value = 11 });
        Assert.True(slime.IsDead);
        Assert.Null(EnemyOf(11));

        s.Deliver(CMDClient.RENEW_ENEMY, new EnemyDataPB { idInMap = 11, enemyId = Slime, Cx = 2, Cy = 0, currentHP = 100, maxHp = 100 });
        Assert.NotNull(EnemyOf(11));
        Assert.Empty(s.Exceptions);
    }

    [Fact]
    public void TheSwitchTargetButtonSelectsTheNearestEnemyAndTheHudShowsIt()
    {
        using var s = GameSession.InMap();
        MapWithASlime(s);
        PanelActionBtn panel = ActionPanel(s);
        s.ClearRequests();

        panel.BtnChangeTarget.onClick.Invoke();

        Assert.Equal(11, s.Request<PBLong>(CMDClient.CHANGE_TARGET).Value);
        var board = s.Ui.PlayerTargetInfoUI;
        Assert.True(PlayerAtScreen.Field<GameObject>(board, "_board").activeSelf);
        Assert.Equal("Slime", PlayerAtScreen.Field<TMPro.TextMeshProUGUI>(board, "_txtName").text);
        Assert.Equal(11, board.IdTarget);
        Assert.Equal(11, GameManager.Instance.OnClick.IdTargetCurrent());

        // The target dies: the board goes away.
        s.Deliver(CMDClient.ENEMY_DIE, new PBInt { Value = 11 });
        Assert.False(PlayerAtScreen.Field<GameObject>(board, "_board").activeSelf);
        Assert.Empty(s.Exceptions);
    }
}
