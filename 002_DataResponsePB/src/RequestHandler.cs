using System;
using DataResponsePB;
using UnityEngine.Events;

/// <summary>
/// Ranking requests with a reply callback: asks GameManager for the board and runs onReply once,
/// on the first LeaderBoardPB of that board that UiManager's ranking handlers receive.
/// </summary>
public static partial class RequestHandler
{
    public static void DauTruongRankTheoNgayRequest(int page, Action<LeaderBoardPB> onReply)
    {
        RequestRank(RankingState.Day, onReply);
    }

    public static void DauTruongRankTheoThangRequest(int page, Action<LeaderBoardPB> onReply)
    {
        RequestRank(RankingState.Month, onReply);
    }

    private static void RequestRank(RankingState state, Action<LeaderBoardPB> onReply)
    {
        UnityAction<LeaderBoardPB> once = null;
        once = (LeaderBoardPB pb) =>
        {
            if (pb.typeRank != (int)state)
                return;
            UiManager.Instance.RemoveHandleUpgradeRanking(once);
            onReply(pb);
        };
        UiManager.Instance.AddHandleUpgradeRanking(once);
        GameManager.Instance.SendGetLeaderBoard(state);
    }
}
