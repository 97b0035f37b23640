using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pager widget of the consignment and guide screens: previous/next buttons and a page text.
/// Changing page calls CallDataPageAction with the new page. Init() counts pages from 1 (the
/// server's InfoShopKiGuiPB.Page), Init(totalPage, gotoPage) from 0 (local lists).
/// </summary>
public class SelectPage : MonoBehaviour
{
	[SerializeField]
	private Button btnPrev;

	[SerializeField]
	private Button btnNext;

	[SerializeField]
	private TextMeshProUGUI txtPage;

	private int _firstPage = 1;

	private int _currentPage = 1;

	private int _totalPage = 1;

	public Action<int> CallDataPageAction;

	public int CurrentPage
	{
		get => _currentPage;
		set { _currentPage = value; UpdateText(); }
	}

	public int TotalPage
	{
		get => _totalPage;
		set { _totalPage = value; UpdateText(); }
	}

	public void Init()
	{
		_firstPage = 1;
		AddListeners();
	}

	public void Init(int totalPage, Action<int> gotoPage)
	{
		_firstPage = 0;
		CallDataPageAction = gotoPage;
		AddListeners();
		_totalPage = totalPage;
		CurrentPage = 0;
	}

	public void SetCurentPage(int page)
	{
		CurrentPage = page;
	}

	public void Close()
	{
		CurrentPage = _firstPage;
	}

	private void AddListeners()
	{
		if (btnPrev != null)
		{
			btnPrev.onClick.RemoveAllListeners();
			btnPrev.onClick.AddListener(() => GoTo(_currentPage - 1));
		}
		if (btnNext != null)
		{
			btnNext.onClick.RemoveAllListeners();
			btnNext.onClick.AddListener(() => GoTo(_currentPage + 1));
		}
	}

	private void GoTo(int page)
	{
		if (page < _firstPage || page > _totalPage - 1 + _firstPage)
		{
			return;
		}
		CurrentPage = page;
		CallDataPageAction?.Invoke(page);
	}

	private void UpdateText()
	{
		if (txtPage != null)
		{
			txtPage.text = $"{_currentPage - _firstPage + 1}/{Mathf.Max(1, _totalPage)}";
		}
	}
}
