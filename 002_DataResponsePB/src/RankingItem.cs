using System.Collections.Generic;
using DataResponsePB;
using EnhancedUI.EnhancedScroller;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Cell views are recycled by the EnhancedScroller, so one instance shows different rows over time
/// and its fields describe only the last row loaded.
/// </summary>
public class RankingItem : EnhancedScrollerCellView
{
	public long id;

	public Image avatar;

	public Image iconRank;

	public TextMeshProUGUI txtIconRank;

	[SerializeField] public TextMeshProUGUI txtName;

	[SerializeField] public TextMeshProUGUI txtGiaToc;

	[SerializeField] public TextMeshProUGUI txtLevel;

	[SerializeField] public TextMeshProUGUI txtSucManh;

	[SerializeField] private List<Sprite> sprites;

	[SerializeField] private Button btnShow;

	private UiManager _uiManager;

	private RankPB _rankPB;

	private RankingState _curState;

	[SerializeField] private Button btnCopyID;

	// Rank bands and reward badges the ranking popups set on the cell.
	public TextMeshProUGUI TextLine1, TextLine2, TextLine3, TextLine4;

	public ListPhoBanGif gemStar1, gemStar2, gemStar3, gemStar4, gemStarGif, gif;

	private void Start()
	{
	}

	/// <summary>
	/// Runs each time the scroller binds this recycled cell to a row.
	/// </summary>
	public void LoadData(RankPB rankPB, RankingState state, UiManager uiManager)
	{
		_rankPB = rankPB;
		_curState = state;
		_uiManager = uiManager;
		id = rankPB.playerId;
		txtIconRank.text = rankPB.Rank.ToString();
		txtName.text = rankPB.Name;
		txtGiaToc.text = rankPB.subName;
		txtSucManh.text = Utilities.FormatNumber(rankPB.Value);
	}

	/// <summary>
	/// Binds a row together with the reward tier of its rank.
	/// </summary>
	public void SetData(RankPB rankPB, ListPhoBanGif gift)
	{
		gif = gift;
		LoadData(rankPB, _curState, _uiManager);
	}

	/// <summary>
	/// Binds a row of the given board; line is the 1-based row, onClick runs with the row's name.
	/// </summary>
	public void SetDataRank(RankPB rankPB, bool seaServer, int line, System.Action<string> onClick, RankingState state)
	{
		LoadData(rankPB, state, _uiManager);
		btnShow.onClick.RemoveAllListeners();
		btnShow.onClick.AddListener(() => onClick(rankPB.Name));
	}

	public void Dispose()
	{
		btnShow.onClick.RemoveAllListeners();
	}

	/// <summary>
	/// The row's button shows the player's card (a board that binds rows with SetDataRank sets its
	/// own), the copy button copies the player's shown id.
	/// </summary>
	private void Awake()
	{
		btnShow.onClick.AddListener(ShowInfo);
		btnCopyID.onClick.AddListener(CopyfakeId);
	}

	private void ShowInfo()
	{
		_uiManager.ShowPopupCommunicateRank(_rankPB);
	}

	private void SetupValue(RankPB rankPB, RankingState state)
	{
	}

	private void CopyfakeId()
	{
		GUIUtility.systemCopyBuffer = $"{_rankPB.idShow}";
		CanvasNotice.Instance.ShowTextThongBao("Đã sao chép ID: " + _rankPB.idShow);
	}

	private int GetLevelByExp(long exp) {
		return default(int);
	}
}
