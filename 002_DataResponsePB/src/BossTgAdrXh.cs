/*
 * Ranking panel for the advent boss that feeds an EnhancedScroller as its delegate. Show reuses
 * the cached ranks while the last rank time is fresh and the sort check accepts them; otherwise it
 * asks GameManager for the leaderboard, and SetupDataRank stores the reply and rebuilds the view.
 * LoadScrollView keeps the first 50 valid players and makes sure the local player has an entry
 * through RankingUtils.InseartPlayerRankPB. It then reloads the scroller, which calls
 * GetNumberOfCells, GetCellViewSize and GetCellView. Each cell receives a ListPhoBanGif entry
 * chosen by its rank.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cysharp.Threading.Tasks;
using DataResponsePB;
using DG.Tweening;
using Newtonsoft.Json;
using Spine.Unity;
using Spine;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;
using RankPB = DataResponsePB.RankPB;
using Button = UnityEngine.UI.Button;
using Image = UnityEngine.UI.Image;

public class BossTgAdrXh : PopupBase, IEnhancedScrollerDelegate
{
    /// <summary>
    /// Rank time from the last reply, read as DateTime ticks; 0 means no reply has arrived yet and
    /// forces a request.
    /// </summary>
    private long DataTimes;
    /// <summary>
    /// Rows the scroller shows, including the local player's own row.
    /// </summary>
    private SmallList<RankPB> _dataPlayer;
    public EnhancedScroller _scroller;
    private RankingItem cellViewPrefab;
    private RankingState currentRankingState;
    
    
    /// <summary>
    /// Ranks from the last leaderboard reply; LoadScrollView works on a copy of this list.
    /// </summary>
    private List<RankPB> rankPBFide1 = new List<RankPB>();
    private List<RankPB> rankPBFide2 = new List<RankPB>();
    
    private long DataTimesRankFide1;
    private long DataTimesRankFide2;

    private void Start()
    {
    }

    public override void Close()
    {
        StopAllCoroutines();
        this.gameObject.SetActive(false);
    }

    public override void Dispose()
    {
    }

    public override void Init(UiManager _uiManager)
    {
        base.Init(_uiManager);
    }
    
    public override void Show()
    {
        Debug.Log("BossTgAdrXh Show1");
        JalnoVia.DesignPattern.ObserverMultiThread.Instance.NotifySub("BigBossDisable");
        
        bool hasData = DataTimes != 0;
        // Whole minutes since the rank time decide freshness: 3 min 50 s floors to 3 and keeps the
        // cache, while 4 min 0 s gives 4, which is over 3, so a new request goes out.
        if (!hasData || Math.Floor( (DateTime.UtcNow - new DateTime(DataTimes)).TotalMinutes ) >3)
        {
            // The reply (LeaderBoardPB) comes back through SetupDataRank, which loads the view.
            GameManager.Instance.SendGetLeaderBoard(currentRankingState);
        }
        else
        {
            

            if (_dataPlayer != null)
            {
                bool condition2 = _dataPlayer.Count >= 0;
                // The cached rows are reloaded only when
                // RankingUtils._CheckServerSortLeaderBoardRanking accepts their order.
                bool isRuleSort = RankingUtils._CheckServerSortLeaderBoardRanking(cachedRank: _dataPlayer);
                if ( condition2 && isRuleSort)
                    LoadScrollView();
                else
                {
                    // On a failed sort check the list is requested again after 1.5 s; the reply
                    // reloads it through SetupDataRank.
                    DOVirtual.DelayedCall(1.5f, () =>
                    {
                        GameManager.Instance.SendGetLeaderBoard(currentRankingState);
                    });
                }
            }
        }

        // The panel is activated on every path, so after a request it stays visible with whatever
        // the scroller last loaded until SetupDataRank reloads it.
        this.gameObject.SetActive(true);
    }

    /// <summary>
    /// Sets the ranking state used for the request, the cell layout and RankLineCurent, then runs
    /// the usual Show.
    /// </summary>
    public void Show(RankingState rankingState)
    {
        currentRankingState = rankingState;
        Show();
    }
    
    public void LoadScrollView()
    {
        Debug.Log("BossTgAdrXh LoadScrollView");
        // Works on a copy, so filtering never changes rankPBFide1.
        List<RankPB> source =new List<RankPB>( rankPBFide1);
        // Invalid players are dropped before the cut, so up to 50 valid rows remain even when
        // earlier entries fail RankingUtils.IsValidPlayer.
        List<RankPB> validPlayers = source
            .Where(p => RankingUtils.IsValidPlayer(p))
            .Take(50)
            .ToList();
        SmallList<RankPB> list = new SmallList<RankPB>(validPlayers);
        
        int totalPlayers = list.Count;
        RankPB myRank = null;
        int idMyRank = -1;
        
        // Looks for the local player's row by id; the first match wins.
        for (int i = 0; i < totalPlayers; i++)
        {
            RankPB rank = list[i];
            if (rank != null && rank.playerId == GameManager.Instance.GetMyId())
            {
                myRank = rank;
                idMyRank = i;
                break;
            }
        }
        
        // When the local player is not among the kept rows, a new entry is built with their id and
        // name and with Value and Rank set to 9999.
        if (myRank == null)
        {
            myRank = new RankPB
            {
                playerId = GameManager.Instance.GetMyId(),
                Value = 9999,
                Name = GameManager.Instance.GetMyName(),
                Rank = 9999,
            };
        }
        
        // RankingUtils.InseartPlayerRankPB places that entry in the list, and its result becomes
        // the shown rows.
        list = RankingUtils.InseartPlayerRankPB(list, myRank);
        _dataPlayer = list;
                
        Debug.Log("BossTgAdrXh Show4");
        // The delegate is set before ReloadData, so the scroller queries this class for counts,
        // sizes and views.
        _scroller.Delegate = this;
        // Takes any RankingItem in the scene first and only falls back to the named child
        // under the scroller.
        cellViewPrefab =  FindAnyObjectByType<RankingItem>();
        if ( cellViewPrefab ==null)
        {
            var childS =_scroller.transform.SearchChildDepthFirst("CellView (RankingItem)");
            if (childS != null)
            {
                cellViewPrefab= childS.GetComponent<RankingItem>();
            }
        }
        
        // Makes the scroller call GetNumberOfCells, then the sizes and views for the visible rows.
        _scroller.ReloadData();
    }
    public void SetupDataRank(DataResponsePB.LeaderBoardPB leaderBoardPB)
    {
        // The reply's list is kept by reference, and its time becomes the freshness stamp for the
        // next Show.
        rankPBFide1 = leaderBoardPB.listRanks;
        DataTimes = leaderBoardPB.timeCalRank;
        LoadScrollView();
    }

    public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
        RankingItem cellView = scroller.GetCellView(cellViewPrefab) as RankingItem;
        // Cells are recycled by the scroller, so name, tier and rank data are set again from the
        // row at dataIndex on each call.
        RankPB data = _dataPlayer[dataIndex];
        if (cellView == null) cellView = scroller.GetCellView(cellViewPrefab) as RankingItem;
        cellView.name = dataIndex.ToString();
        // Rank numbers are 1-based: dataIndex 0 is rank 1.
        cellView.gif = GetGiff(dataIndex + 1);
        bool isMy=data.playerId == GameManager.Instance.GetMyId();
        // Records the local player's 1-based line for the current ranking state in the shared
        // RankingUtils map.
        if (isMy)
            RankingUtils.RankLineCurent[currentRankingState] = dataIndex + 1;

        cellView.SetDataRank(data, currentRankingState == RankingState.SeaServerRank,
            dataIndex + 1, s =>
            {
               
            }, currentRankingState);
        return cellView;
    }
    
    public ListPhoBanGif GetGiff(int rank)
    {
        // Returns the first entry whose rank is at or above the given rank, so list order decides
        // the tier; with entries ordered 1, 3, 10, rank 2 gets the entry for 3. It returns null
        // when the rank is past every entry.
        return UiManager.Instance.RanKBossAdrGifs.FirstOrDefault(t => rank <= t.rank);
    }

    public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
    {
        // Every row has the same fixed height of 100.
        return 100f;
    }


    public int GetNumberOfCells(EnhancedScroller scroller)
    {
        // Zero rows until both the scroller and the row data exist.
        if (_scroller == null)
        { 
            return 0;
        }

        if (_dataPlayer == null||_dataPlayer.Count==0)
            return 0;
        return _dataPlayer.Count;
    }
}
