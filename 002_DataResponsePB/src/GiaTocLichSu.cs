/*
 * Guild history popup. Show slides the panel in and sends GUILD_LOG_INFO, and LoadDataNote
 * receives the reply, fills the list in reversed order and scrolls to the last row. As the
 * scroller's delegate, it builds rows from fakeitem at a fixed height. Init must run first,
 * because it creates the list that LoadDataNote clears.
 */
using System.Collections.Generic;
using DataResponsePB;
using DG.Tweening;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;

public class GiaTocLichSu : PopupBase, IEnhancedScrollerDelegate
{
	private SmallList<GuildLogInfoPB> _dataPlayer;

	public EnhancedScroller _scroller;

	private ItemLichSuGiaToc cellViewPrefab;

	[SerializeField]
	private ItemLichSuGiaToc fakeitem;

	/// <summary>
	/// The scroll view under the scroller; Init turns it off and on again.
	/// </summary>
	[SerializeField]
	private ScrollRect ScrollView;

	private void Start()
	{
	}

	public override void Close()
	{
		base.Close();
	}

	public override void Show()
	{
		base.Show();
		Vector2 vector = new Vector2(0f, 300f);
		RectTransform component = base.transform.GetComponent<RectTransform>();
		component.anchoredPosition = vector;
		component.DOAnchorPos(new Vector2(0f, 0f), 0.3f).SetEase(Ease.Linear).SetEase(Ease.Linear)
			.SetDelay(0f);
        NetworkManager.Instance.SendOut(5, CMDClient.GUILD_LOG_INFO);
	}

	public override void Dispose()
	{
		base.Dispose();
		this.fakeitem.DestroyComponent();
	}

	public override void Init(UiManager _uiManager)
	{
		base.Init(_uiManager);
		this._dataPlayer = new SmallList<GuildLogInfoPB>();
		ScrollView.enabled = false;
		ScrollView.enabled = true;
		this._scroller.Delegate = this;
	}

	public void LoadDataNote(ListGuildLogInfoPB listGuildLogInfoPB)
	{
		this._dataPlayer.Clear();
		this._dataPlayer.AddRange(listGuildLogInfoPB.listGuildLogs);
		// The list is reversed after adding, so the server's first entry becomes the last row, the
		// one the jump below targets.
		this._dataPlayer.Reverse();
		if (this._dataPlayer.Count > 0)
		{
			// Before the reload, the last entry is loaded into a cell taken through GetCellView.
			this.GetCellView(this._scroller, this._dataPlayer.Count - 1, 0).GetComponent<ItemLichSuGiaToc>().LoadData(this._dataPlayer[this._dataPlayer.Count - 1]);
		}
		Debug.LogWarning(this._scroller.NormalizedScrollPosition);
		this._scroller.ReloadData();
		// The jump runs 0.01 seconds later, after ReloadData. SetUpdate(true) makes the sequence
		// ignore Time.timeScale, so it still runs when the time scale is 0.
		DOTween.Sequence().AppendInterval(0.01f).AppendCallback(delegate
		{
			this._scroller.JumpToDataIndex(this._dataPlayer.Count - 1);
		})
			.AppendInterval(0.2f)
			.SetUpdate(true);
		Debug.LogWarning(this._scroller.NormalizedScrollPosition);
		Debug.LogWarning(this._dataPlayer.Count);
	}

	public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
	{
		cellViewPrefab = (ItemLichSuGiaToc)scroller.GetCellView(fakeitem);
		cellViewPrefab.name = "NoteUIScrollView" + cellIndex;
		// An index past the end of the list gets a cell with no data loaded.
		if (dataIndex < this._dataPlayer.Count)
		{
			cellViewPrefab.LoadData(this._dataPlayer[dataIndex]);
		}
		return cellViewPrefab;
	}

	public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
	{
		// Every row is 111 units tall, so 8 entries make 888 units of content.
		return 111f;
	}

	public int GetNumberOfCells(EnhancedScroller scroller)
	{
		return this._dataPlayer.Count;
	}
}
