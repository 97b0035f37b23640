using System.Collections.Generic;
using DG.Tweening;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Leaderboard tab for the arena; each show requests the player's rank and the leaderboard from the
/// server.
/// </summary>
public class DauTruongBxh : PopupBase, IEnhancedScrollerDelegate
{
    /// <summary>
    /// The popup's panel (scaled on open and close) and the canvas it lives on.
    /// </summary>
    [SerializeField]
    private GameObject panel;

    private Canvas Canvas;

    [SerializeField]
    TextMeshProUGUI TextTitle;
    /// <summary>
    /// rankPBDay and rankPBMonth are only read, never filled here; LoadScrollView lists rankPBMonth,
    /// which starts empty.
    /// </summary>
    List<DataResponsePB.RankPB> rankPBDay = null;
    List<DataResponsePB.RankPB> rankPBMonth = new List<DataResponsePB.RankPB>();
    private RankingState currentRankingState;
    private long DataTimesRankMonth;
    private long DataTimesRankWeek;
    SmallList<DataResponsePB.RankPB> _dataPlayer; // the scroller's data
    public EnhancedScroller _scroller; // reference to the EnhancedScroller component
    [SerializeField]
    RankingItem cellViewPrefab; // the cell view prefab

    void Start()
    {
        _scroller.Delegate = this;
    }

    public override void Close()
    {
        base.Close();
        panel.GetComponent<RectTransform>().DOScale(new Vector3(0.7f, 0.7f, 0.7f), 0.1f).OnComplete(() =>
        {
            gameObject.SetActive(false);

        });
    }

    public override void Dispose()
    {
        // The list is cleared instead of dropped, so GetNumberOfCells reports 0 after Dispose.
        if (_dataPlayer != null)
            _dataPlayer.Clear();

        base.Dispose();
    }

    public override void Init(UiManager _uiManager)
    {
        base.Init(_uiManager);

    }

    public override void Show()
    {
        Canvas = uiManager.transform.parent.parent.GetComponent<Canvas>();
        base.Show();

        TextTitle.SetText("Bảng xếp hạng đại chiến");
        GameManager.Instance.SendGetLeaderBoard(currentRankingState);
    }

    /// <summary>
    /// Same as Show() but records the ranking state first; the title is set after the requests are
    /// sent.
    /// </summary>
    public void Show(RankingState rankingState)
    {
        Canvas = uiManager.transform.parent.parent.GetComponent<Canvas>();
        base.Show();
        currentRankingState = rankingState;

        GameManager.Instance.SendGetLeaderBoard(currentRankingState);
        TextTitle.SetText("Bảng xếp hạng đại chiến");
    }

    /// <summary>
    /// Set data bảng xếp hạng.
    /// </summary>
    public void SetupDataRank(DataResponsePB.LeaderBoardPB leaderBoardPB)
    {
    }

    public void LoadScrollView()
    {
        _dataPlayer = new SmallList<DataResponsePB.RankPB>();
        // The list is empty at this point, so the left side is 0 and centering placeholders with
        // uid -1 are added whenever the scroller width is positive.
        if ((_dataPlayer.Count - 1 < 0 ? 0 : _dataPlayer.Count - 1) * cellViewPrefab.GetComponent<LayoutElement>().preferredWidth < ((RectTransform)_scroller.transform).sizeDelta.x)
        {
            //add placeholders for centering
            int numberToAdd = (int)(((_scroller.transform as RectTransform).sizeDelta.x - (_dataPlayer.Count - 1 < 0 ? 0 : _dataPlayer.Count - 1) * cellViewPrefab.GetComponent<LayoutElement>().preferredWidth) / (cellViewPrefab.GetComponent<LayoutElement>().preferredWidth));
            for (int i = 0; i < numberToAdd; i++)
            {
                //there is no concept of null data, as null is not a valid type for SmallList or LargeList
                DataResponsePB.RankPB _empty = new DataResponsePB.RankPB();
                _empty.playerId = -1;
                _dataPlayer.Add(_empty);
            }
        }
        for (int i = 0; i < rankPBMonth.Count; i++)
        {
            _dataPlayer.Add(rankPBMonth[i]);
        }
        _scroller.ReloadData();
    }

    /// <summary>
    /// This is our main function required by the scroller.
    /// </summary>
    /// <param name="scroller">The scroller requesting the cell</param>
    /// <param name="cellIndex">The index of the particular cell</param>
    /// <returns></returns>
    public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
        // Returning null means any non-empty data set gives the scroller no cell to show.
        return null;
    }
    public ListPhoBanGif GetGiff(int rank)
    {
        return null;
    }
    /// <summary>
    /// This tells the scroller what the size of a given cell will be. Cells can be any size and do not have
    /// to be uniform. For vertical scrollers the cell's width will be the width of the scroller, but the height
    /// will be whatever you return here.
    /// </summary>
    /// <param name="scroller">The scroller that is requesting the size</param>
    /// <returns>The size of the cell</returns>
    public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
    {
        // Every rank cell uses the same fixed size of 869.
        return 869f;
    }

    /// <summary>
    /// This tells the scroller the number of cells that should have room allocated. This should be the length of your data array.
    /// </summary>
    /// <param name="scroller">The scroller that is requesting the data size</param>
    /// <returns>The number of cells</returns>
    public int GetNumberOfCells(EnhancedScroller scroller)
    {
        if (_dataPlayer == null)
            return 0;
        // One cell per entry, placeholders included.
        return _dataPlayer.Count;
    }
}
