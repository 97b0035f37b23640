using System.Collections.Generic;
using DataResponsePB;
using EnhancedUI;

/// <summary>
/// Shared help for the ranking tabs (BossTgAdrXh, BossTgFide): which rows are shown, the player's
/// own row, and the per-board caches the tabs keep between opens.
/// </summary>
public static class RankingUtils
{
    /// <summary>Rows kept per board, the time each board was ranked at, and the player's line on it.</summary>
    public static Dictionary<RankingState, List<RankPB>> RankADData = new Dictionary<RankingState, List<RankPB>>();
    public static Dictionary<RankingState, long> RankDataTime = new Dictionary<RankingState, long>();
    public static Dictionary<RankingState, int> RankLineCurent = new Dictionary<RankingState, int>();

    /// <summary>A row names a player: it is there and has a player id.</summary>
    public static bool IsValidPlayer(RankPB rank)
    {
        return rank != null && rank.playerId != 0;
    }

    /// <summary>
    /// True when the cached rows are in the server's order (ascending rank).
    /// </summary>
    public static bool _CheckServerSortLeaderBoardRanking(SmallList<RankPB> cachedRank)
    {
        for (int i = 1; i < cachedRank.Count; i++)
        {
            if (cachedRank[i - 1].Rank > cachedRank[i].Rank) return false;
        }
        return true;
    }

    /// <summary>
    /// Adds the player's own row after the listed rows, so the tab always shows it.
    /// </summary>
    public static SmallList<RankPB> InseartPlayerRankPB(SmallList<RankPB> list, RankPB myRank)
    {
        list.Add(myRank);
        return list;
    }
}
