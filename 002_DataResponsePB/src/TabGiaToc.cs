/*
 * Runs a guild popup that switches among five tab pages through a row of header buttons.
 * Show(ShowType) records the mode in IsType. Show then closes the tabs, activates the popup and
 * picks the first header: index 1 after a scale-in tween when viewing another guild, index 3 for
 * the player's own guild, and index 0 otherwise. OnClick_Header_Btn hides every page through
 * ResetHeader and moves the highlight from the previous header to the clicked one; it does not
 * activate a page itself. GetGiaTocInfo keeps the guild response and fills the info page's texts
 * and buttons only while the popup is active.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TabGiaToc : PopupBase
{
	/// <summary>
	/// Header currently raised. It is null until the first click, so that call skips the step that
	/// lowers the previous header.
	/// </summary>
	private Button lastbtnHeader;

	[SerializeField]
	private List<Button> listBtnHeader = new List<Button>();

	[SerializeField]
	private Button closeBtn;

	/// <summary>
	/// The guild's tab pages, set on the popup as the scene holds them; the Get… accessors return them.
	/// </summary>
	[SerializeField]
	private ChuaCoGiaToc chuaCoGiaToc;

	[SerializeField]
	private GiaTocNhanThuat giaTocNhanThuat;

	[SerializeField]
	private GiaTocSyvazaVien giaTocSyvazaVien;

	[SerializeField]
	private GiaTocThongTin giaTocThongTin;

	[SerializeField]
	private GiaTocLichSu giaTocLichSu;

	/// <summary>
	/// Last response passed to GetGiaTocInfo, stored even when the popup is inactive and the texts
	/// are not filled.
	/// </summary>
	private DataResponsePB.GuildInfoPBResponse _guildInfoPBResponse;

	/// <summary>
	/// What the popup is opened for: another guild, the player's own guild, no guild yet, or creating one.
	/// </summary>
	public enum ShowType
	{
		XEM_GIA_TOC,
		GIA_TOC_CUA_TOI,
		GIA_TOC_CHUA_CO,
		TAO_GIA_TOC
	}

	/// <summary>
	/// The tab currently shown.
	/// </summary>
	public enum GuildTab
	{
		None,
		ChuaCoGiaToc,
		GiaTocThongTin,
		GiaTocSyvazaVien,
		GiaTocNhanThuat,
		GiaTocLichSu
	}

	/// <summary>
	/// Defaults to XEM_GIA_TOC, the first enum value, until Show(ShowType) sets it. Init, Show,
	/// AciveHeaderBtn and GetGiaTocInfo each branch on it.
	/// </summary>
	private ShowType IsType;

	/// <summary>
	/// Starts as None. The ShowTab methods set it, and each CloseTab method checks it before hiding
	/// its page.
	/// </summary>
	private GuildTab CurrentState;

	/// <summary>
	/// Sets the mode before calling Show, because Show picks the first header from IsType.
	/// </summary>
	public void Show(ShowType type)
	{
		IsType = type;
		Show();
	}

	/// <summary>
	/// The join-request list of the guild is open.
	/// </summary>
	private bool IsReqListOpen()
	{
		PopupBanbeReq req = uiManager.GetUiBanBeReq();
		return req != null && req.gameObject.activeSelf;
	}

	/// <summary>
	/// Only plays the click sound and deactivates the GameObject. Listeners and tab state are kept,
	/// so a later Show reuses them.
	/// </summary>
	public override void Close()
	{
		AudioManager.Instance.PlayClickUI();
		if (transform != null)
		{
			transform.gameObject.SetActive(value: false);
		}
	}

	/// <summary>
	/// Hides the popup, removes every click listener from the header buttons and closeBtn, and then
	/// hands off to the base Dispose.
	/// </summary>
	public override void Dispose()
	{
		AudioManager.Instance.PlayClickUI();
		Close();
		foreach (Button listBtn in listBtnHeader)
		{
			listBtn.onClick.RemoveAllListeners();
		}
		closeBtn.onClick.RemoveAllListeners();
		if (gameObject.activeSelf)
		{
			if (giaTocThongTin != null)
			{
				giaTocThongTin.gameObject.SetActive(false);
			}
			if (giaTocSyvazaVien != null)
			{
				giaTocSyvazaVien.gameObject.SetActive(false);
			}
			if (giaTocLichSu != null)
			{
				giaTocLichSu.gameObject.SetActive(false);
			}
			if (giaTocNhanThuat != null)
			{
				giaTocNhanThuat.gameObject.SetActive(false);
			}
		}
		base.Dispose();
	}

	/// <summary>
	/// Uses IsType as it stands when Init runs: viewing another guild hides header 3, and the
	/// player's own guild hides header 1. A later Show(ShowType) does not repeat this hiding. Only
	/// the history and info pages receive uiManager here.
	/// </summary>
	public override void Init(UiManager _uiManager)
	{
		uiManager = _uiManager;
		giaTocLichSu.Init(uiManager);
		giaTocThongTin.Init(uiManager);
		gameObject.SetActive(false);
		for (int i = 0; i < listBtnHeader.Count; i++)
		{
			if (IsType == ShowType.XEM_GIA_TOC)
			{
				if (i == 3)
				{
					listBtnHeader[i].gameObject.SetActive(false);
				}
			}
			else if (IsType == ShowType.GIA_TOC_CUA_TOI && i == 1)
			{
				listBtnHeader[i].gameObject.SetActive(false);
			}
			// Copying into a local gives each closure its own button. Capturing i would make every
			// click read the loop's final value.
			Button btn = listBtnHeader[i];
			listBtnHeader[i].onClick.AddListener(delegate
			{
				OnClick_Header_Btn(btn);
			});
		}
	}

	public override void Show()
	{
		// Tabs are closed before activation, so the previous page does not flash while the new
		// header is chosen.
		CloseAllTab();
		gameObject.SetActive(true);
		if (IsType == ShowType.XEM_GIA_TOC)
		{
			gameObject.SetActive(true);
			// Scales from zero to one over 0.2 seconds with InBack easing. Header 1 is selected
			// only when the tween completes.
			transform.localScale = Vector3.zero;
			transform.DOScale(Vector3.one, 0.2f).SetEase(Ease.InBack).OnComplete(delegate
			{
				OnClick_Header_Btn(listBtnHeader[1]);
			});
		}
		else if (IsType == ShowType.GIA_TOC_CUA_TOI)
		{
			OnClick_Header_Btn(listBtnHeader[3]);
		}
		else
		{
			OnClick_Header_Btn(listBtnHeader[0]);
		}
	}

	/// <summary>
	/// The clicked button's label rises 15 units and its indicator turns on. The previous header
	/// goes back to 0 and loses its indicator. Clicking the same header twice lowers it and then
	/// raises it again.
	/// </summary>
	public void OnClick_Header_Btn(Button btn)
	{
		ResetHeader();
		if (lastbtnHeader != null)
		{
			lastbtnHeader.transform.GetChild(0).GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 0f);
			lastbtnHeader.transform.GetChild(1).gameObject.SetActive(false);
		}
		btn.transform.GetChild(0).GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 15f);
		btn.transform.GetChild(1).gameObject.SetActive(true);
		lastbtnHeader = btn;
	}

	private void ResetHeader()
	{
		if (chuaCoGiaToc != null)
		{
			chuaCoGiaToc.gameObject.SetActive(false);
		}
		if (giaTocNhanThuat != null)
		{
			giaTocNhanThuat.gameObject.SetActive(false);
		}
		if (giaTocSyvazaVien != null)
		{
			giaTocSyvazaVien.gameObject.SetActive(false);
		}
		if (giaTocThongTin != null)
		{
			giaTocThongTin.gameObject.SetActive(false);
		}
		if (giaTocLichSu != null)
		{
			giaTocLichSu.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Both platform branches of the first test reduce to IsReqListOpen(). If the join-request list
	/// is visible and the mode is not XEM_GIA_TOC, every header hides; otherwise every header takes
	/// Active. In XEM_GIA_TOC, header 3 is then hidden on mobile or while the request list is open.
	/// </summary>
	public void AciveHeaderBtn(bool Active)
	{
		if (((Application.isMobilePlatform && IsReqListOpen()) || (!Application.isMobilePlatform && IsReqListOpen())) && IsType != ShowType.XEM_GIA_TOC)
		{
			foreach (Button listBtn in listBtnHeader)
			{
				listBtn.gameObject.SetActive(false);
			}
		}
		else
		{
			foreach (Button listBtn2 in listBtnHeader)
			{
				listBtn2.gameObject.SetActive(Active);
			}
		}
		if (IsType == ShowType.XEM_GIA_TOC && (Application.isMobilePlatform || IsReqListOpen()))
		{
			listBtnHeader[3].gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Each CloseTab compares its page with CurrentState before hiding it, so which pages end up
	/// hidden depends on the last ShowTab call.
	/// </summary>
	public void CloseAllTab()
	{
		CloseTabChuaCoGiaToc();
		CloseTabGiaTocThongTin();
		CloseTabGiaTocSyvazaVien();
		CloseTabGiaTocNhanThuat();
		CloseTabGiaTocLichSu();
	}

	/// <summary>
	/// Reopens the popup in GIA_TOC_CHUA_CO mode, which selects header 0.
	/// </summary>
	public void GetListGiaToc(DataResponsePB.ListGuildInfoPB listGuildInfoPB)
	{
		Show(ShowType.GIA_TOC_CHUA_CO);
	}

	public void GetGiaTocInfo(DataResponsePB.GuildInfoPBResponse guildInfoPBResponse)
	{
		_guildInfoPBResponse = guildInfoPBResponse;
		// In creation mode the response is only stored and the popup re-shown; no info text is
		// filled.
		if (IsType == ShowType.TAO_GIA_TOC)
		{
			Show(ShowType.TAO_GIA_TOC);
			return;
		}
		giaTocThongTin.txtGiaTocNhanThuat.text = guildInfoPBResponse.typeMember.ToString();
		if (guildInfoPBResponse.typeMember == 4)
		{
		}
		else
		{
			// The member-list title is set even while the popup is hidden. The mobile label is the
			// shorter one.
			giaTocThongTin.txtTitle.text = (Application.isMobilePlatform ? "Thành viên" : "Thành viên - Thời gian gia nhập");
		}
		// Everything below runs only while the popup is active. The response is still kept in
		// _guildInfoPBResponse for later use.
		if (!gameObject.activeSelf)
		{
			return;
		}
		giaTocThongTin.txtGiaTocNhanThuat.text = guildInfoPBResponse.typeMember.ToString();
		giaTocThongTin.Show(guildInfoPBResponse);
		// Clears the snap offsets and moves the scroll content back to the origin, so the page
		// reopens at its start rather than where it was last scrolled.
		if (giaTocThongTin.scrollSnap != null)
		{
			giaTocThongTin.scrollSnap.manualOffSet.x = 0f;
			giaTocThongTin.scrollSnap.manualOffSet.y = 0f;
			giaTocThongTin.scrollSnap.GetComponent<ScrollRect>().content.localPosition = new Vector3(0f, 0f, 0f);
		}
		giaTocThongTin.txtNameGiaToc.text = guildInfoPBResponse.Name;
		// For example, 12 current and 30 maximum members display as 12/30.
		giaTocThongTin.txtNumberMember.text = $"{guildInfoPBResponse.currentMember}/{guildInfoPBResponse.maxMember}";
		// The values are cast to ulong because FormatNumber takes that type.
		giaTocThongTin.txtTaiSanHienTai.text = Utilities.FormatNumber((ulong)guildInfoPBResponse.guildGold);
		giaTocThongTin.txtPhucLoiHoatDong.text = Utilities.FormatNumber((ulong)guildInfoPBResponse.numberThamGiaPhoBan);
		TextMeshProUGUI txtMessage = giaTocThongTin.txtMessage;
		string text;
		// An empty or null slogan shows a placeholder. Otherwise SubstringName shortens it with
		// the arguments 23 and 4, while the edit field below gets the full slogan.
		if (string.IsNullOrEmpty(guildInfoPBResponse.Slogan))
		{
			text = "Chưa nhập giới thiệu";
		}
		else
		{
			text = uiManager.SubstringName(guildInfoPBResponse.Slogan, 23, 4);
		}
		txtMessage.text = text;
		giaTocThongTin.dropInputFieldNamePro.text = guildInfoPBResponse.Name;
		giaTocThongTin.dropInputFieldMessage.text = guildInfoPBResponse.Slogan;
		// The rank is compared as text. Any rank other than 2 hides btnGiao and shows btnOut,
		// while rank 2 leaves both as they were.
		if (guildInfoPBResponse.typeMember.ToString() != "2")
		{
			giaTocThongTin.btnGiao.gameObject.SetActive(false);
			giaTocThongTin.btnOut.gameObject.SetActive(true);
		}
		int guildMartialOfChar = guildInfoPBResponse.typeMember;
		// Ranks 0, 1 and 3 lose the delete button. On desktop they also lose the second child of
		// Content/Button, and on mobile btn0 and btn1. Any other rank, for example 2 or 4, shows
		// btn0.
		if ((0 <= guildMartialOfChar && guildMartialOfChar <= 1) || guildMartialOfChar == 3)
		{
			giaTocThongTin.btnDelete.gameObject.SetActive(false);
			if (!Application.isMobilePlatform)
			{
				giaTocThongTin.pane.content.Find("Content/Button").transform.GetChild(1).gameObject.SetActive(false);
			}
			else
			{
				giaTocThongTin.btn0.SetActive(false);
				giaTocThongTin.btn1.SetActive(false);
			}
		}
		else
		{
			giaTocThongTin.btn0.SetActive(true);
		}
	}

	public ChuaCoGiaToc GetChuaCoGiaTocTab()
	{
		return chuaCoGiaToc;
	}

	public GiaTocThongTin GetGiaTocThongTin()
	{
		return giaTocThongTin;
	}

	public GiaTocSyvazaVien GetGiaTocSyvazaVien()
	{
		return giaTocSyvazaVien;
	}

	public GiaTocNhanThuat GetGiaTocNhanThuat()
	{
		return giaTocNhanThuat;
	}

	public GiaTocLichSu GetGiaTocLichSu()
	{
		return giaTocLichSu;
	}

	public void ShowTabChuaCoGiaToc(DataResponsePB.ListGuildInfoPB listGuildInfoPB)
	{
		CurrentState = GuildTab.ChuaCoGiaToc;
		chuaCoGiaToc.gameObject.SetActive(true);
	}

	public void CloseTabChuaCoGiaToc()
	{
		if (CurrentState == GuildTab.ChuaCoGiaToc)
		{
			chuaCoGiaToc.gameObject.SetActive(false);
		}
	}

	public void ShowTabGiaTocThongTin(DataResponsePB.GuildInfoPBResponse guildInfoPBResponse)
	{
		CurrentState = GuildTab.GiaTocThongTin;
		giaTocThongTin.gameObject.SetActive(true);
	}

	public void CloseTabGiaTocThongTin()
	{
		if (CurrentState != GuildTab.GiaTocThongTin)
		{
			giaTocThongTin.gameObject.SetActive(false);
		}
	}

	public void ShowTabGiaTocSyvazaVien(DataResponsePB.GuildInfoPBResponse guildInfoPBResponse)
	{
		CurrentState = GuildTab.GiaTocSyvazaVien;
		giaTocSyvazaVien.gameObject.SetActive(true);
	}

	public void CloseTabGiaTocSyvazaVien()
	{
		if (CurrentState != GuildTab.GiaTocSyvazaVien)
		{
			giaTocSyvazaVien.gameObject.SetActive(false);
		}
	}

	public void ShowTabGiaTocNhanThuat(DataResponsePB.GuildInfoPBResponse guildInfoPBResponse)
	{
		CurrentState = GuildTab.GiaTocNhanThuat;
		giaTocNhanThuat.gameObject.SetActive(true);
	}

	public void CloseTabGiaTocNhanThuat()
	{
		if (CurrentState != GuildTab.GiaTocNhanThuat)
		{
			giaTocNhanThuat.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// The history page opens through its own Show instead of SetActive.
	/// </summary>
	public void ShowTabGiaTocLichSu()
	{
		CurrentState = GuildTab.GiaTocLichSu;
		giaTocLichSu.Show();
	}

	public void CloseTabGiaTocLichSu()
	{
		if (CurrentState != GuildTab.GiaTocLichSu)
		{
			giaTocLichSu.gameObject.SetActive(false);
		}
	}
}
