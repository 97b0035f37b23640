/*
 * Popup for a player with no guild. Its two buttons lead to a guild search and to guild creation,
 * and each opening slides the panel into place and sends a SEARCH_GUILD request. Init must run
 * before either Show, because it labels the buttons and attaches this object as the scroller's
 * delegate. Show() starts with empty lists, while Show(ListGuildInfoPB) fills _dataPlayer from a
 * received list. The delegate methods report no cells, so the list view stays empty whatever the
 * lists hold.
 */
using System;
using System.Collections.Generic;
using DataResponsePB;
using DG.Tweening;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;
using I2.Loc;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using JalnoVia.DesignPattern;

public class ChuaCoGiaToc : PopupBase, IEnhancedScrollerDelegate
{
	[SerializeField]
	private Button btnTimKiem;


	[SerializeField]
	private Button btnTao;

	private SmallList<GuildInfoPBResponse> _dataPlayer;

	private SmallList<GuildInfoPBResponse> _dataAllPlayer;

	public EnhancedScroller _scroller;

	private ItemScollTimKiemGiaToc cellViewPrefab;
	/// <summary>
	/// Where the popup sat when it opened another one, to slide back to (nothing reads it yet).
	/// </summary>
	private PopupSlideType popupType;

	private void Start()
	{
		btnTimKiem.onClick.AddListener(OpenPopupTimKiem);
		this.btnTao.onClick.AddListener(OpenPopupTaoGiaToc);
	}

	public override void Close()
	{
		base.Close();
	}

	public override void Dispose()
	{
		base.Dispose();
	}

	public override void Init(UiManager _uiManager)
	{
		base.Init(_uiManager);
		// Each label gets the translated text now and also the key on its TermsBase component.
		TextMeshProUGUI componentInChildren = btnTao.GetComponentInChildren<TextMeshProUGUI>();
		componentInChildren.text = LocalizationManager.GetTranslation("btn_create");
		componentInChildren.GetComponent<TermsBase>().Term = "btn_create";
		TextMeshProUGUI componentInChildren2 = btnTimKiem.GetComponentInChildren<TextMeshProUGUI>();
		componentInChildren2.text = LocalizationManager.GetTranslation("btn_searchguild");
		componentInChildren2.GetComponent<TermsBase>().Term = "btn_searchguild";
		_scroller.Delegate = this;
	}

	public void OpenPopupTimKiem()
	{
		// Records which side the popup was on before it closed. A world y of 0 or more picks
		// ChuaCoGiaToc_HienThi, so y = 0.5 picks it, while y = -2 picks ChuaCoGiaToc_AnBottom.
		popupType = ((this.transform.position.y >= 0f) ? PopupSlideType.ChuaCoGiaToc_HienThi : PopupSlideType.ChuaCoGiaToc_AnBottom);
		Close();
		uiManager.OpenPopup<ChuaCoGiaToc>();
	}

	public void OpenPopupTaoGiaToc()
	{
		popupType = ((this.transform.position.y >= 0f) ? PopupSlideType.ChuaCoGiaToc_HienThi : PopupSlideType.ChuaCoGiaToc_AnBottom);
		Close();
		uiManager.ShowPopupCreateGiaToc();
	}

    public override void Show()
	{
		// Both lists are replaced with new empty ones before ReloadData, so no rows from an
		// earlier opening carry over.
		this._dataAllPlayer = new SmallList<GuildInfoPBResponse>();
		_dataPlayer = new SmallList<GuildInfoPBResponse>();
		_scroller.ReloadData();
		base.Show();
		// The panel is placed 300 units above its anchor and moves linearly back to it in 0.3
		// seconds. The request goes out as soon as the tween starts, not after it ends.
		Vector2 vector = new Vector2(0f, 300f);
		RectTransform component = base.transform.GetComponent<RectTransform>();
		component.anchoredPosition = vector;
		component.DOAnchorPos(new Vector2(0f, 0f), 0.3f).SetEase(Ease.Linear).SetEase(Ease.Linear)
			.SetDelay(0f);
        NetworkManager.Instance.SendOut(5, CMDClient.SEARCH_GUILD);
	}

	public void Show(ListGuildInfoPB listGuildInfoPB)
	{
		this._dataAllPlayer = new SmallList<GuildInfoPBResponse>();
		_dataPlayer = new SmallList<GuildInfoPBResponse>();
		// Only _dataPlayer receives the guilds, and _dataAllPlayer stays empty.
		_dataPlayer.AddRange(listGuildInfoPB.listGuilds);
		_scroller.ReloadData();
		base.Show();
		Vector2 vector = new Vector2(0f, 300f);
		RectTransform component = base.transform.GetComponent<RectTransform>();
		component.anchoredPosition = vector;
		component.DOAnchorPos(new Vector2(0f, 0f), 0.3f).SetEase(Ease.Linear).SetEase(Ease.Linear)
			.SetDelay(0f);
		// Outside the home map, the received list is kept without asking the server again.
		if (Singleton<MapManager>.Instance.IsInHomeMap())
		{
            NetworkManager.Instance.SendOut(5, CMDClient.SEARCH_GUILD);
		}
	}

	public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
	{
		return null;
	}

	public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
	{
		return 0f;
	}

	public int GetNumberOfCells(EnhancedScroller scroller)
	{
		return 0;
	}

	public void SearchName(string _name)
	{
		_scroller.JumpToDataIndex(0 - 1);
	}
}
