/*
 * Shows the arena ranking board as either a day list or a month list in an EnhancedScroller.
 * Show(rankingState) fetches each list from the server the first time it is empty and caches it.
 * Only the callback whose period matches the requested state sets the title and
 * currentRankingState and fills the view. SetupDataRank then picks the cached list by
 * currentRankingState, wraps it for the scroller, jumps to the top and registers the popup with
 * uiManager. The scroller reads the row count and row size back through the
 * IEnhancedScrollerDelegate members.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataResponsePB;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

using DG.Tweening;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;

public class DhvtNgoaiHangBxh : PopupBase, IEnhancedScrollerDelegate
{
    [SerializeField] private TextMeshProUGUI TextTitle;
    /// <summary>
    /// These caches are filled from server replies. A request is sent only while a list is empty,
    /// so an empty reply is requested again on the next Show.
    /// </summary>
    private List<RankPB> rankPBDay = new List<RankPB>();
    private List<RankPB> rankPBMonth = new List<RankPB>();
    private RankingState currentRankingState;
    private long DataTimesRankMonth = 0;
    private long DataTimesRankWeek = 0;

    private EnhancedUI.SmallList<RankPB> _dataPlayer;

    public EnhancedScroller _scroller;
    private RankingItem cellViewPrefab;

    // Unity Methods
    void Start()
    {
    }

    public override void Close()
    {
        base.Close();
    }

    /// <summary>
    /// Hàm giải phóng
    /// </summary>
    public override void Dispose()
    {
        uiManager.DismissLastState();
    }

    /// <summary>
    /// Hàm khởi tạo từ ban đầu
    /// Nhận về ui manager để quản lý màn lớn
    /// </summary>
    public override void Init(UiManager _uiManager)
    {
        base.Init(_uiManager);
    }

    /// <summary>
    /// Show Popup
    /// </summary>
    public override void Show()
    {
        base.Show();
    }

    public void Show(RankingState rankingState)
    {

        base.Show();
        // When both lists are empty, both requests go out at once whatever the state is. The reply
        // for the other period only fills its cache.
        if (rankPBDay.Count <= 0)
        {
            RequestHandler.DauTruongRankTheoNgayRequest(0, (list) =>
            {
                rankPBDay = list.listRanks.ToList();
                // Uses the rankingState captured when Show was called. When a list is already
                // cached, no request is sent and the cached list is redrawn.
                if (rankingState == RankingState.Day)
                {
                    TextTitle.text = "Bảng xếp hạng ngày";
                    currentRankingState = RankingState.Day;
                    DOVirtual.DelayedCall(0.4f, () => { Debug.LogError(currentRankingState); });

                    SetupDataRank(list);
                }
            });
        }
        else if (rankingState == RankingState.Day)
        {
            TextTitle.text = "Bảng xếp hạng ngày";
            currentRankingState = RankingState.Day;
            SetupDataRank(null);
        }

        if (rankPBMonth.Count <= 0)
        {
            RequestHandler.DauTruongRankTheoThangRequest(0, (list) =>
            {
                rankPBMonth = list.listRanks.ToList();

                if (rankingState == RankingState.Month)
                {
                    TextTitle.text = "Bảng xếp hạng tháng";
                    currentRankingState = RankingState.Month;
                    DOVirtual.DelayedCall(0.4f, () => { Debug.LogError(currentRankingState); });
                    SetupDataRank(list);
                }
            });
        }
        else if (rankingState == RankingState.Month)
        {
            TextTitle.text = "Bảng xếp hạng tháng";
            currentRankingState = RankingState.Month;
            SetupDataRank(null);
        }
    }

    /// <summary>
    /// The argument is not read. The rows come from the cached list chosen by currentRankingState,
    /// so that field has to be set before this call.
    /// </summary>
    public void SetupDataRank(LeaderBoardPB leaderBoardPB)
    {
        _scroller.ReloadData();

        if (currentRankingState == RankingState.Day)
            _dataPlayer = new EnhancedUI.SmallList<RankPB>(rankPBDay);
        else
            _dataPlayer = new EnhancedUI.SmallList<RankPB>(rankPBMonth);

        LoadScrollView();
        base.Show();
        uiManager.AddDisablePopup(GetType());
    }


    public void LoadScrollView()
    {
        _scroller.Delegate = this;
        _scroller.ReloadData();

        var visbitIndex = new List<int>();

        visbitIndex.Clear();

        // Builds the indices from last to first. Only their count is used, to skip the jump when
        // there are no rows.
        for (int i = _dataPlayer.Count - 1; i >= 0; --i)
        {
            visbitIndex.Add(i);
        }

        if (visbitIndex.Count <= 0)
            return;

        // The jump waits for the end of the frame, after ReloadData, and then moves to data index
        // 0 with a 0.2 s linear tween.
        CoroutineHelper.WaitForEndOfFrame(() =>
        {
            _scroller.JumpToDataIndex(0, .5f, .5f, false, EnhancedScroller.TweenType.linear, 0.2f);
        }, this);
    }

    public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
        return null;
    }

    public ListPhoBanGif GetGiff(int rank)
    {
        return null;
    }

    public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
    {
        // Every row is 160 units tall.
        return 160f;
    }

    public int GetNumberOfCells(EnhancedScroller scroller)
    {
        // The row count is the size of the list that SetupDataRank built last.
        return _dataPlayer.Count;
    }
}
