/*
 * Shows the Fide boss leaderboard in an EnhancedScroller, with this class acting as the scroller's
 * delegate. LoadScrollView asks the server for the board of currentRankingState, and the reply
 * arrives in SetupDataRank. SetupDataRank splits "rankGodwar" ranks by their Star value into three
 * lists and copies the one chosen by the state into _dataPlayer. The scroller then pulls row
 * counts and cell views from that list, and each row is paired with the gift for its rank. Show
 * plays a scale-in and displays the star-1 list.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;
using DataResponsePB;
using DG.Tweening;
using TMPro;
using UnityEngine.UI;

public class BossTgFideXh : PopupBase, IEnhancedScrollerDelegate
{
    [SerializeField]
    private TextMeshProUGUI txtNoData;
    /// <summary>
    /// Ranking time (timeCalRank) of the list currently being shown.
    /// </summary>
    private long DataTimes;
    private SmallList<RankPB> _dataPlayer;
    public EnhancedScroller _scroller;
    [SerializeField] private RankingItem cellViewPrefab;
    /// <summary>
    /// Picks which star list SetupDataRank shows and is sent with the leaderboard request.
    /// </summary>
    private RankingState currentRankingState = RankingState.X;

    /// <summary>
    /// Rank lists for Star 1, 2 and 3, filled only by a "rankGodwar" reply and null before the
    /// first one.
    /// </summary>
    private List<RankPB> rankPBFide1, rankPBFide2, rankPBFide3;
    private long DataTimesRankFide1 = 0;
    private long DataTimesRankFide2 = 0;
    private long DataTimesRankFide3 = 0;

    private void Start()
    {
        // The delegate must be set before ReloadData, otherwise the scroller has no source for row
        // counts or cells.
        _scroller.Delegate = this;
        _scroller.ReloadData();
    }

    public override void Close()
    {
        base.Close();
    }

    public override void Dispose()
    {
        foreach (var view in _scroller.ActiveCellViews)
        {
            if (view is RankingItem)
            {
                var ct = view as RankingItem;
                ct.Dispose();
            }
        }
    }

    public override void Init(UiManager _uiManager)
    {
        this.uiManager = _uiManager;
    }

    public override void Show()
    {
        var rectTransform = transform.GetChild(0).GetComponent<RectTransform>();
        // The first child starts at zero scale and grows to full size over 0.3 s with an OutBack
        // ease.
        rectTransform.localScale = Vector3.zero;

        base.Show();
        rectTransform.DOScale(Vector3.one, 0.3f).SetEase(Ease.OutBack);
        _dataPlayer = new SmallList<RankPB>();
        // Show always loads the star-1 list and its time, whatever currentRankingState holds.
        _dataPlayer.ReferanceList(rankPBFide1);
        DataTimes = DataTimesRankFide1;
        _scroller.ReloadData();
    }

    public void Show(RankingState rankingState)
    {
        currentRankingState = rankingState;
        Show();
    }


    public void LoadScrollView ()
    {
        // The reply (LeaderBoardPB) comes back through SetupDataRank.
        GameManager.Instance.SendGetLeaderBoard(currentRankingState);
    }

    /// <summary>
    /// Only the "rankGodwar" key updates the data; any other key changes nothing but still triggers
    /// the reload below.
    /// </summary>
    public void SetupDataRank(LeaderBoardPB leaderBoardPB)
    {
        switch (leaderBoardPB.InternalKey)
        {
            case "rankGodwar":
                // Example: stars [1, 3, 1, 2] give two entries in list 1 and one each in lists 2
                // and 3. Ranks with any other Star value appear in none of the lists.
                rankPBFide1 = leaderBoardPB.listRanks.Where(p => p.Star == 1).ToList();
                rankPBFide2 = leaderBoardPB.listRanks.Where(p => p.Star == 2).ToList();
                rankPBFide3 = leaderBoardPB.listRanks.Where(p => p.Star == 3).ToList();
                // All three lists share the one ranking time from the reply.
                DataTimesRankFide1 = leaderBoardPB.timeCalRank;
                DataTimesRankFide2 = leaderBoardPB.timeCalRank;
                DataTimesRankFide3 = leaderBoardPB.timeCalRank;
                var leaderBoardPBDATA = rankPBFide1;
                // This first no-data check uses the star-1 list. States C, B and A recheck it
                // against their own list, while X keeps this result.
                if (leaderBoardPBDATA == null || leaderBoardPBDATA.Count == 0)
                {
                    txtNoData.gameObject.SetActive(true);
                }
                else
                {
                    txtNoData.gameObject.SetActive(false);
                }
                // X and C show star 1, B shows star 2 and A shows star 3. Any other state leaves
                // _dataPlayer and DataTimes unchanged.
                switch (currentRankingState)
                {
                    case RankingState.X:
                        _dataPlayer = new SmallList<RankPB>();
                        foreach (var item in leaderBoardPBDATA) _dataPlayer.Add(item);
                        DataTimes = DataTimesRankFide1;
                        break;
                    case RankingState.C:
                        leaderBoardPBDATA = rankPBFide1;
                        _dataPlayer = new SmallList<RankPB>();
                        if (leaderBoardPBDATA == null || leaderBoardPBDATA.Count == 0)
                        {
                            txtNoData.gameObject.SetActive(true);
                        }
                        else
                        {
                            txtNoData.gameObject.SetActive(false);
                        }
                        foreach (var item in leaderBoardPBDATA) _dataPlayer.Add(item);
                        DataTimes = DataTimesRankFide1;
                        break;
                    case RankingState.B:
                        leaderBoardPBDATA = rankPBFide2;
                        _dataPlayer = new SmallList<RankPB>();
                        if (leaderBoardPBDATA == null || leaderBoardPBDATA.Count == 0)
                        {
                            txtNoData.gameObject.SetActive(true);
                        }
                        else
                        {
                            txtNoData.gameObject.SetActive(false);
                        }
                        foreach (var item in leaderBoardPBDATA) _dataPlayer.Add(item);
                        DataTimes = DataTimesRankFide2;
                        break;
                    case RankingState.A:
                        leaderBoardPBDATA = rankPBFide3;
                        _dataPlayer = new SmallList<RankPB>();
                        if (leaderBoardPBDATA == null || leaderBoardPBDATA.Count == 0)
                        {
                            txtNoData.gameObject.SetActive(true);
                        }
                        else
                        {
                            txtNoData.gameObject.SetActive(false);
                        }
                        foreach (var item in leaderBoardPBDATA) _dataPlayer.Add(item);
                        DataTimes = DataTimesRankFide3;
                        break;
                }

                break;
        }

        // The scroller is reloaded and scrolled to the top only while the popup's GameObject is
        // active.
        if (this.gameObject.activeSelf)
        {
            _scroller.ReloadData();
            _scroller.JumpToDataIndex(0);
        }
    }

    public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
        var cellView = scroller.GetCellView(cellViewPrefab) as RankingItem;
        // Rows are ranked from one, so data index 0 becomes "Cell 1" and asks for the rank-1 gift.
        int rank = dataIndex + 1;
        cellView.name = "Cell " + rank;
        // If the index falls outside the list, the recycled cell is returned without new data.
        if (dataIndex < _dataPlayer.Count)
        {
            var rankPB = _dataPlayer[dataIndex];
            // Row position is the rank, so the gift is the Fide boss gift row with rank equal to
            // index plus one, or null if none matches.
            var gift = GetGiff(rank);

            cellView.SetData(rankPB, gift);
        }
        return cellView;
    }

    public ListPhoBanGif GetGiff(int rank)
    {
        var gifts = UiManager.Instance.RanKBossFideGifs;
        return gifts.Find(r => r.rank == rank);
    }

    /// <summary>
    /// Every row has the same fixed height of 102.
    /// </summary>
    public float GetCellViewSize(EnhancedScroller scroller, int dataIndex) { return 102f; }
    /// <summary>
    /// Returns zero rows until a list exists.
    /// </summary>
    public int GetNumberOfCells(EnhancedScroller scroller) { return _dataPlayer != null ? _dataPlayer.Count : 0; }
}
