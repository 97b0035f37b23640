using System;
using System.Linq;
using DataResponsePB;
using UnityEngine;
using Xunit;

// Issue 13, the world's jobs from the map reached through the start: moving, other players,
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
        var moving = s.Request<UpdatePosPB>(CMDClient.UPDATE_POSTION);
        Assert.Equal(GameManager.Instance.GetMyId(), moving.idPlayer);
        Assert.True(moving.Cx > start);
        // Released, the player stops and sends where it stands.
        Assert.True(GameSession.RunUntil(() => s.Requests(CMDClient.POSITION_IDLE).Length > 0 && s.Request<UpdatePosPB>(CMDClient.POSITION_IDLE).Cx > start));
        var idle = s.Request<UpdatePosPB>(CMDClient.POSITION_IDLE);
        Assert.Equal(Me.position.x, idle.Cx, 3);

        // The map asked again puts the player where the server kept it.
        NetworkManager.Instance.SendOut(NetworkManager.GameServerTarget, CMDClient.INFOR_ROOM);
        Me.position = Vector3.zero;
        Assert.True(GameSession.RunUntil(() => Me != null && Me.position.x == MathF.Round(idle.Cx)));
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
}
