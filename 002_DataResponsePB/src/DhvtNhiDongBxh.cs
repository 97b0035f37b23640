/*
 * A daily or weekly ranking popup that fills an EnhancedScroller with one row per ranked player.
 * Show (or Show with a state) records which ranking is wanted, redraws the scroller with the rows
 * it already holds, and sends a leaderboard request for that state. When the reply arrives,
 * SetupDataRank copies its ranks into _dataPlayer and reloads the scroller. The scroller then
 * calls back GetNumberOfCells, GetCellViewSize and GetCellView through the delegate set in Start.
 */
using System;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using DataResponsePB;
using DG.Tweening;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;
using Newtonsoft.Json.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class DhvtNhiDongBxh : PopupBase, IEnhancedScrollerDelegate
{
	private void Start()
	{
		this.rankPBDay = new List<RankPB>();
		this.rankPBMonth = new List<RankPB>();
		if (this._scroller == null)
		{
			this._scroller = base.transform.Find("Scroller").GetComponent<EnhancedScroller>();
		}
		// Without this delegate the scroller has no source for row counts, sizes or cells, so
		// every ReloadData would draw nothing.
		this._scroller.Delegate = this;
	}

	public override void Close()
	{
		base.Close();
	}

	public override void Dispose()
	{
		// Clears the manager's current-popup reference before the base teardown runs.
		this.uiManager.popupCurrent = null;
		base.Dispose();
		int i = 0;
		if (this._dataPlayer != null)
		{
			for (i = this._dataPlayer.Count - 1; i >= 0; i--)
			{
				this._dataPlayer.RemoveAt(i);
			}
		}
	}

	public override void Init(UiManager _uiManager)
	{
		this.uiManager = _uiManager;
	}

	public override void Show()
	{
		base.Show();
		base.gameObject.SetActive(true);
		// After base.Show, whatever sits on top of the popup stack becomes the current popup.
		this.uiManager.popupCurrent = this.uiManager.popupStack.Peek();
		this.currentRankingState = RankingState.Ngay;
		// This draws the rows held right now: zero before the first reply, because
		// GetNumberOfCells returns 0 while _dataPlayer is null.
		this._scroller.ReloadData(0f);
		// The reply (a LeaderBoardPB) comes back to SetupDataRank.
		GameManager.Instance.SendGetLeaderBoard(this.currentRankingState);
	}

	/// <summary>
	/// Switches ranking while the popup is already open, without calling base.Show or touching
	/// popupCurrent.
	/// </summary>
	public void Show(RankingState rankingState)
	{
		this.currentRankingState = rankingState;
		this._scroller.ReloadData(0f);
		// The reply (a LeaderBoardPB) comes back to SetupDataRank.
		GameManager.Instance.SendGetLeaderBoard(this.currentRankingState);
	}

	public void SetupDataRank(LeaderBoardPB leaderBoardPB)
	{
		// A new list on every reply keeps rows from the previous ranking out of this one.
		this._dataPlayer = new SmallList<RankPB>();
		// A Tuan reply is stored in rankPBMonth and any other state goes to rankPBDay; the old
		// list object is emptied before the field is pointed at the reply's list.
		if (RankingState.Tuan == this.currentRankingState)
		{
			this.rankPBMonth.Clear();
			this.rankPBMonth = leaderBoardPB.listRanks;
		}
		else
		{
			this.rankPBDay.Clear();
			this.rankPBDay = leaderBoardPB.listRanks;
		}
		for (int i = 0; i < leaderBoardPB.listRanks.Count; i++)
		{
			this._dataPlayer.Add(leaderBoardPB.listRanks[i]);
		}
		this.LoadScrollView();
	}

	public void LoadScrollView()
	{
		this._scroller.ReloadData(0f);
	}

	public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
	{
		RankingItem thapVoTanRankingItem = scroller.GetCellView(this.cellViewPrefab) as RankingItem;
		int rank = (int)this._dataPlayer[dataIndex].Rank;
		thapVoTanRankingItem.txtIconRank.text = rank.ToString();
		thapVoTanRankingItem.txtName.text = this._dataPlayer[dataIndex].Name;
		// The label is hidden, so the score text set below is not visible.
		thapVoTanRankingItem.txtSucManh.gameObject.SetActive(false);
		thapVoTanRankingItem.txtLevel.text = "Lv." + ((int)this._dataPlayer[dataIndex].level).ToString();
		thapVoTanRankingItem.txtGiaToc.text = this._dataPlayer[dataIndex].subName;
		GlobalValue.SetAvatarSprite(this._dataPlayer[dataIndex].Avatar, thapVoTanRankingItem.avatar);
		thapVoTanRankingItem.txtSucManh.text = "Điểm tích Lũy " + this._dataPlayer[dataIndex].Value.ToString();
		thapVoTanRankingItem.id = this._dataPlayer[dataIndex].playerId;
		thapVoTanRankingItem.gemStarGif = this.GetGiff(rank);
		thapVoTanRankingItem.TextLine1.gameObject.SetActive(rank < 4);
		thapVoTanRankingItem.TextLine2.gameObject.SetActive(rank < 5 && rank > 1);
		thapVoTanRankingItem.TextLine3.gameObject.SetActive(rank < 6 && rank > 2);
		thapVoTanRankingItem.TextLine4.gameObject.SetActive(rank < 7 && rank > 3);
		return thapVoTanRankingItem as EnhancedScrollerCellView;
	}

	/// <summary>
	/// Ranks 1, 2 and 3 get their own gif. Any other rank below 6, including 4, 5, zero or a
	/// negative rank, gets gemStar4, and rank 6 and above get null. The gifs are read from the
	/// prefab, not from the recycled cell.
	/// </summary>
	public ListPhoBanGif GetGiff(int rank)
	{
		RankingItem thapVoTanRankingItem = this.cellViewPrefab;
		switch (rank)
		{
		case 1:
			return thapVoTanRankingItem.gemStar1;
		case 2:
			return thapVoTanRankingItem.gemStar2;
		case 3:
			return thapVoTanRankingItem.gemStar3;
		default:
			if (rank < 6)
			{
				return thapVoTanRankingItem.gemStar4;
			}
			break;
		}
		return null;
	}

	public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
	{
		// Every row has the same height, taken from the prefab's RectTransform.
		return this.cellViewPrefab.GetComponent<RectTransform>().sizeDelta.y;
	}

	public int GetNumberOfCells(EnhancedScroller scroller)
	{
		if (this._dataPlayer == null)
		{
			return 0;
		}
		return this._dataPlayer.Count;
	}

	[SerializeField]
	private TextMeshProUGUI TextTitle;

	/// <summary>
	/// Holds the last reply for any state other than Tuan.
	/// </summary>
	private List<RankPB> rankPBDay = new List<RankPB>();

	/// <summary>
	/// Holds the last reply received while the state was Tuan.
	/// </summary>
	private List<RankPB> rankPBMonth = new List<RankPB>();

	private RankingState currentRankingState;

	private long DataTimesRankMonth;

	private long DataTimesRankWeek;

	/// <summary>
	/// The rows the scroller draws. It stays null until the first reply.
	/// </summary>
	private SmallList<RankPB> _dataPlayer;

	public EnhancedScroller _scroller;

	[SerializeField] private RankingItem cellViewPrefab;
}
