/*
 * Shows the daily check-in list. Start reads the DiemDanh JSON text asset from Resources into a
 * SmallList, makes this popup the scroller's delegate and reloads it, so each entry becomes an
 * ItemDiemDanh row 270 units high. Show registers Setupdate with the UiManager for check-in
 * replies, and Dispose removes it. Each reply records the day and the collected flag, then opens a
 * popup for that day.
 */
using System;
using System.Collections.Generic;
using DataResponsePB;
using DG.Tweening;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;




public class DiemDanh : PopupBase, IEnhancedScrollerDelegate
{
	private SmallList<DiemDanhJson> _data;
	public EnhancedScroller scroller;
	public GameObject cellViewPrefab;

	/// <summary>
	/// Set from the stored login preference after the list loads, then overwritten by the day in
	/// each server reply to Setupdate.
	/// </summary>
	private int daylogin = 0; //ngay hom nay
	private bool collected = false;

	void Start()
	{
		// Begin data load.
		LoadDataJson();
	}
	public override void Close()
	{
		base.Close();
	}

	public override void Dispose()
	{
		base.Dispose();
		uiManager.RemoveHandleInfodiemdanh(Setupdate);
	}

	public override void Init(UiManager _uiManager)
	{
		base.Init(_uiManager);
	}

	public override void Show()
	{
		base.Show();
		uiManager.AddHandleInfodiemdanh(Setupdate);
	}
	public void LoadDataJson()
	{
		string jsonData = Resources.Load<TextAsset>("DiemDanh").text;
		List<DiemDanhJson> dataConverts = JsonConvert.DeserializeObject<List<DiemDanhJson>>(jsonData.ToString());
		_data = new SmallList<DiemDanhJson>();

		_data.Clear();
		for(int i = 0; i < dataConverts.Count; i++)
		{
			_data.Add(dataConverts[i]);
		}
		// Tell our scroller to reload
		scroller.Delegate = this;
		// The delegate is assigned just before this because the reload asks it for the cell count
		// and the cell sizes.
		scroller.ReloadData();
		daylogin = Shortcut.GetPreferenceLogin();
	}

	#region EnhancedUI
	public int GetNumberOfCells(EnhancedScroller scroller)
	{
		return _data.Count;
	}

	public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
	{
		return 270;
	}

	public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
	{
		ItemDiemDanh cellView = scroller.GetCellView(cellViewPrefab.GetComponent<EnhancedScrollerCellView>()) as ItemDiemDanh;
		cellView.SetData(_data[dataIndex]);
		return cellView;
	}
	public void Setupdate(DataResponsePB.PBIntBool pBIntBool)
	{
		collected = pBIntBool.Value2;
		this.collected = collected;
		daylogin = pBIntBool.Value1;
		uiManager.OpenPopUpGetIp(daylogin, 1, null);
	}
	#endregion

}
