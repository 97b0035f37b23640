/*
 * Shows the Star Guardian boss food ranking in an EnhancedScroller, with this class as its
 * delegate. SetupDataRank takes "starGuardianBossFood" replies, sorts the ranks by numeric FoodID
 * into _dataPlayer and reloads the scroller when the popup is active. Each row is paired with the
 * gift whose rank matches its position, taken from the SANBOSS_STARGUARDIAN config for map 1. Show
 * plays a scale-in and rebuilds the list from RankPBBoss.
 */
using System.Linq;
using UnityEngine;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;
using DataResponsePB;
using DG.Tweening;
using TMPro;
using UnityEngine.UI;

public class BossTgXh : PopupBase, IEnhancedScrollerDelegate
{
    [SerializeField]
    private TextMeshProUGUI txtNoData;
    private long DataTimes;
    private SmallList<RankPB> _dataPlayer;
    public EnhancedScroller _scroller;
    [SerializeField] private RankingItem cellViewPrefab;


    private void Start()
    {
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
        rectTransform.localScale = Vector3.zero;

        base.Show();
        rectTransform.DOScale(Vector3.one, 0.3f).SetEase(Ease.OutBack);
        _dataPlayer = new SmallList<RankPB>();
        // This overload replaces any list loaded by SetupDataRank with the contents of RankPBBoss.
        _dataPlayer.AddRange(RankPBBoss);
        DataTimes = TimeRankBoss;
        _scroller.ReloadData();
    }

    /// <summary>
    /// The ranking state is ignored; only the base Show runs, with no scale-in and no change to the
    /// data.
    /// </summary>
    public void Show(RankingState rankingState)
    {
        base.Show();
    }
    public void SetupDataRank(LeaderBoardPB leaderBoardPB)
    {
        // Only the "starGuardianBossFood" key updates the data, but the reload below runs for any
        // key.
        switch (leaderBoardPB.InternalKey)
        {
            case "starGuardianBossFood":
                _dataPlayer = new SmallList<RankPB>();
                // FoodID is parsed as an integer, so "10", "9", "2" sort as 2, 9, 10 rather than
                // in text order. A non-numeric FoodID throws FormatException.
                foreach (var item in leaderBoardPB.listRanks.OrderBy(p => int.Parse(p.FoodID)))
                {
                    _dataPlayer.Add(item);
                }
                DataTimes = leaderBoardPB.timeCalRank;
                var leaderBoardPBDATA = leaderBoardPB.listRanks;
                if (leaderBoardPBDATA == null || leaderBoardPBDATA.Count == 0)
                {
                    txtNoData.gameObject.SetActive(true);
                }
                else
                {
                    txtNoData.gameObject.SetActive(false);
                }
                break;
        }

        if (this.gameObject.activeSelf)
        {
            _scroller.ReloadData();
            _scroller.JumpToDataIndex(0);
        }
    }

    public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
    {

        var cellView = scroller.GetCellView(cellViewPrefab) as RankingItem;
        // Row position is the rank, so data index 0 asks for the rank-1 gift.
        int rank = dataIndex + 1;
        cellView.name = "Cell " + rank;

        if (dataIndex < _dataPlayer.Count)
        {

            var rankPB = _dataPlayer[dataIndex];
            var gift = GetGiff(rank);

            cellView.SetData(rankPB, gift);
        }
        return cellView;
    }
    public ListPhoBanGif GetGiff(int rank)
    {
        // The config list is fetched again for every cell, and the first entry whose rank matches
        // is returned, or null if none does.
        var gifts = GameManager.Instance.PhoBanConfig.GetPhoBanConfigByTypeAndMap(TypeBattle.SANBOSS_STARGUARDIAN, 1);
        return gifts.Find(r => r.rank == rank);
    }
    public float GetCellViewSize(EnhancedScroller scroller, int dataIndex) { return 102f; }
    /// <summary>
    /// Returns zero rows until a list exists.
    /// </summary>
    public int GetNumberOfCells(EnhancedScroller scroller) { return _dataPlayer != null ? _dataPlayer.Count : 0; }

    /// <summary>
    /// The boss ranking kept from the last reply and the time it was ranked at (nothing fills them
    /// yet).
    /// </summary>
    private System.Collections.Generic.List<RankPB> RankPBBoss = new System.Collections.Generic.List<RankPB>();
    private long TimeRankBoss;
}
