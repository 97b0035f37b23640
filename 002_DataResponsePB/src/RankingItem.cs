using System.Collections.Generic;
using ConfigPB;
using DataResponsePB;
using EnhancedUI.EnhancedScroller;
using Multiplayer;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Cell views are recycled by the EnhancedScroller, so one instance shows different rows over time
/// and its fields describe only the last row loaded.
/// </summary>
public class RankingItem : EnhancedScrollerCellView
{
	private long id;

	public Image avatar;

	public Image iconRank;

	public TextMeshProUGUI txtIconRank;

	[SerializeField] private TextMeshProUGUI txtName;

	[SerializeField] private TextMeshProUGUI txtGiaToc;

	[SerializeField] private TextMeshProUGUI txtLevel;

	[SerializeField] private TextMeshProUGUI txtSucManh;

	[SerializeField] private List<Sprite> sprites;

	[SerializeField] private Button btnShow;

	private UiManager _uiManager;

	private RankPB _rankPB;

	private RankingState _curState;

	[SerializeField] private Button btnCopyID;

	private void Start()
	{
	}

	/// <summary>
	/// Runs each time the scroller binds this recycled cell to a row.
	/// </summary>
	public void LoadData(RankPB rankPB, RankingState state, UiManager uiManager)
	{
	}

	private void Awake()
	{
	}

	private void ShowInfo()
	{
	}

	private void SetupValue(RankPB rankPB, RankingState state)
	{
	}

	private void CopyfakeId()
	{
	}

	private int GetLevelByExp(long exp) {
		return default(int);
	}
}
