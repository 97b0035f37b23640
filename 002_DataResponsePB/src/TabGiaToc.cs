using System;
using System.Collections.Generic;
using DG.Tweening;
using Game.Candidate;
using Game.Data;
using Game.Enums;
using Service.UI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Guild popup. Switches header tabs and fills guild details, showing or hiding controls by the
/// player's guild rank.
/// </summary>
public class TabGiaToc : PopupBase
{
	private Button lastbtnHeader;

	[SerializeField]
	private List<Button> listBtnHeader = new List<Button>();

	[SerializeField]
	private Button closeBtn;

	/// <summary>
	/// These tab fields are never assigned here, and the Get…Tab accessors always return null. Code
	/// that reads them must handle null.
	/// </summary>
	private ChuaCoGiaToc chuaCoGiaToc;

	private GiaTocNhanThuat giaTocNhanThuat;

	private GiaTocSyvazaVien giaTocSyvazaVien;

	private GiaTocThongTin giaTocThongTin;

	private GiaTocLichSu giaTocLichSu;

	private GuildProperties _guildInfoPBResponse;

	public override void Close()
	{
		SoundManager.PlaySfx(SoundId.SFX_CLOSE);
		if (transform != null)
		{
			transform.gameObject.SetActive(value: false);
		}
	}

	/// <summary>
	/// Plays the close sound twice, once here and once inside Close. The GiaToc subtabs are hidden
	/// only while that view's state is Showing.
	/// </summary>
	public override void Dispose()
	{
		SoundManager.PlaySfx(SoundId.SFX_CLOSE);
		BaseView.BackStackIgnored.Remove(ScreenId);
		Close();
		foreach (Button listBtn in listBtnHeader)
		{
			listBtn.onClick.RemoveAllListeners();
		}
		closeBtn.onClick.RemoveAllListeners();
		UIManager.UiManagerGuild.TuDoiCuokDoi.TuDoiView.canvasRect.gameObject.UpdateCurrencyMenuEvent();
		if (UIManager.UiManagerGuild.GiaToc.CurrentState == CandidateState.Showing)
		{
			if (UIManager.UiManagerGuild.GiaToc.GiaTocThongTin != null)
			{
				UIManager.UiManagerGuild.GiaToc.GiaTocThongTin.gameObject.SetActive(false);
			}
			if (UIManager.UiManagerGuild.GiaToc.GiaTocSyvazaVien != null)
			{
				UIManager.UiManagerGuild.GiaToc.GiaTocSyvazaVien.gameObject.SetActive(false);
			}
			if (UIManager.UiManagerGuild.GiaToc.GiaTocLichSu != null)
			{
				UIManager.UiManagerGuild.GiaToc.GiaTocLichSu.gameObject.SetActive(false);
			}
			if (UIManager.UiManagerGuild.GiaToc.GiaTocNhanThuat != null)
			{
				UIManager.UiManagerGuild.GiaToc.GiaTocNhanThuat.gameObject.SetActive(false);
			}
		}
		base.Dispose();
	}

	/// <summary>
	/// When viewing another guild, header tab 3 is hidden. For the player's own guild, tab 1 is
	/// hidden. Each button's listener captures its own copy of the button, so clicks go to the
	/// right tab and not to the last one in the loop.
	/// </summary>
	public override void Init(UiManager _uiManager)
	{
		UIManager = _uiManager;
		gameObject.SetActive(false);
		_uiManager.UiManagerGuild.GiaToc.gameObject.SetActive(false);
		for (int i = 0; i < listBtnHeader.Count; i++)
		{
			if (UIManager.UiManagerGuild.GiaToc.IsType == ShowType.XEM_GIA_TOC)
			{
				if (i == 3)
				{
					listBtnHeader[i].gameObject.SetActive(false);
				}
			}
			else if (UIManager.UiManagerGuild.GiaToc.IsType == ShowType.GIA_TOC_CUA_TOI && i == 1)
			{
				listBtnHeader[i].gameObject.SetActive(false);
			}
			Button btn = listBtnHeader[i];
			listBtnHeader[i].onClick.AddListener(delegate
			{
				OnClick_Header_Btn(btn);
			});
		}
		_uiManager.UiManagerGuild.GiaToc.TuDungIcon.gameObject.SetActive(false);
	}

	public override void Show()
	{
		UIManager.UiManagerGuild.GiaToc.UpdateView();
		UIManager.UiManagerGuild.TuDoiCuokDoi.TuDoiView.canvasRect.gameObject.UpdateCurrencyMenuEvent();
		CloseAllTab();
		gameObject.SetActive(true);
		// When viewing another guild, the scale-in tween runs first and tab 1 is selected only
		// after it finishes. Own guild opens on tab 3, and every other type opens on tab 0.
		if (UIManager.UiManagerGuild.GiaToc.IsType == ShowType.XEM_GIA_TOC)
		{
			UIManager.UiManagerGuild.GiaToc.gameObject.SetActive(true);
			UIManager.UiManagerGuild.GiaToc.transform.localScale = Vector3.zero;
			UIManager.UiManagerGuild.GiaToc.transform.DOScale(Vector3.one, 0.2f).SetEase(Ease.InBack).OnComplete(delegate
			{
				OnClick_Header_Btn(listBtnHeader[1]);
			});
		}
		else if (UIManager.UiManagerGuild.GiaToc.IsType == ShowType.GIA_TOC_CUA_TOI)
		{
			OnClick_Header_Btn(listBtnHeader[3]);
		}
		else
		{
			OnClick_Header_Btn(listBtnHeader[0]);
		}
	}

	/// <summary>
	/// Lowers the previous header and hides its highlight, then raises the new one by 15 units.
	/// Each header needs child 0 as its label and child 1 as its highlight.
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
	/// Hides all headers while the join-request list is the relevant screen, which is the current
	/// screen on mobile and the last screen on desktop, unless another guild is being viewed. When
	/// viewing another guild, tab 3 always ends up hidden on mobile or after that list.
	/// </summary>
	public void AciveHeaderBtn(bool Active)
	{
		if (((GameContext.IsMobile && UIManager.UiManagerGuild.GiaToc.ScreenManager.GetCurrentSceen() is AskForListGuild) || (!GameContext.IsMobile && UIManager.UiManagerGuild.GiaToc.ScreenManager.GetLastSceen() is AskForListGuild)) && UIManager.UiManagerGuild.GiaToc.IsType != ShowType.XEM_GIA_TOC)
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
		if (UIManager.UiManagerGuild.GiaToc.IsType == ShowType.XEM_GIA_TOC && (GameContext.IsMobile || UIManager.UiManagerGuild.GiaToc.ScreenManager.GetLastSceen() is AskForListGuild))
		{
			listBtnHeader[3].gameObject.SetActive(false);
		}
	}

	public void CloseAllTab()
	{
		CloseTabChuaCoGiaToc();
		CloseTabGiaTocThongTin();
		CloseTabGiaTocSyvazaVien();
		CloseTabGiaTocNhanThuat();
		CloseTabGiaTocLichSu();
	}

	public void GetListGiaToc(DataResponsePB.ListGuildInfoPB listGuildInfoPB)
	{
		UIManager.UiManagerGuild.GiaToc.Show(ShowType.GIA_TOC_CHUA_CO);
	}

	/// <summary>
	/// GuildMartialOfChar is the player's rank. Rank 4 selects desktop sidebar GIA_TOC_1, and any
	/// other rank selects GIA_TOC_0. Rank 2 keeps the Giao button. Ranks 0, 1 and 3 lose the delete
	/// button and the higher sidebar entries.
	/// </summary>
	public void GetGiaTocInfo(GuildProperties guildInfoPBResponse)
	{
		_guildInfoPBResponse = guildInfoPBResponse;
		// For the guild-creation type, the view is reshown and no details are filled in.
		if (UIManager.UiManagerGuild.GiaToc.IsType == ShowType.TAO_GIA_TOC)
		{
			UIManager.UiManagerGuild.GiaToc.Show(ShowType.TAO_GIA_TOC);
			return;
		}
		UIManager.UiManagerGuild.GiaToc.GiaTocThongTin.txtGiaTocNhanThuat.text = guildInfoPBResponse.GuildMartialOfChar.ToString();
		if (guildInfoPBResponse.GuildMartialOfChar == 4)
		{
			if (!GameContext.IsMobile)
			{
				// giaTocThongTin is never assigned in this class, so this desktop branch throws
				// when it is null.
				giaTocThongTin._sideBarDesktop.SetActiveButton(Sidebar.Type.GIA_TOC_1);
				giaTocThongTin._menuButtonList[0].image.sprite = giaTocThongTin._menuButtonList[0].pressedSprite;
				TextMeshProUGUI txtButton = giaTocThongTin._menuButtonList[0].txtButton;
				txtButton.color = giaTocThongTin.selectedColor;
				txtButton.fontStyle = FontStyles.Bold;
			}
		}
		else
		{
			UIManager.UiManagerGuild.GiaToc.GiaTocThongTin.txtTitle.text = (GameContext.IsMobile ? "Thành viên" : "Thành viên - Thời gian gia nhập");
			if (!GameContext.IsMobile)
			{
				giaTocThongTin._sideBarDesktop.SetActiveButton(Sidebar.Type.GIA_TOC_0);
				giaTocThongTin._menuButtonList[0].image.sprite = giaTocThongTin._menuButtonList[0].pressedSprite;
				TextMeshProUGUI txtButton2 = giaTocThongTin._menuButtonList[0].txtButton;
				txtButton2.color = giaTocThongTin.selectedColor;
				txtButton2.fontStyle = FontStyles.Bold;
			}
		}
		// Stops after the sidebar setup if the popup was disposed, so a late server reply does not
		// fill a closed view.
		if (_isDisposed)
		{
			return;
		}
		UIManager.UiManagerGuild.GiaToc.GiaTocThongTin.txtGiaTocNhanThuat.text = guildInfoPBResponse.GuildMartialOfChar.ToString();
		UIManager.UiManagerGuild.GiaToc.GiaTocThongTin.Show();
		if (UIManager.UiManagerGuild.GiaToc.GiaTocThongTin.scrollSnap != null)
		{
			UIManager.UiManagerGuild.GiaToc.GiaTocThongTin.scrollSnap.manualOffSet.x = 0f;
			UIManager.UiManagerGuild.GiaToc.GiaTocThongTin.scrollSnap.manualOffSet.y = 0f;
			UIManager.UiManagerGuild.GiaToc.GiaTocThongTin.scrollSnap.GetComponent<_ScrollRect>().content.localPosition = new Vector3(0f, 0f, 0f);
		}
		UIManager.UiManagerGuild.GiaToc.GiaTocThongTin.txtNameGiaToc.text = guildInfoPBResponse.Name;
		UIManager.UiManagerGuild.GiaToc.GiaTocThongTin.txtNumberMember.text = $"{guildInfoPBResponse.CurrentMembers}/{guildInfoPBResponse.MaxMembers}";
		UIManager.UiManagerGuild.GiaToc.GiaTocThongTin.txtTaiSanHienTai.text = GameContext.ConvertNumber((ulong)guildInfoPBResponse.Wealth);
		UIManager.UiManagerGuild.GiaToc.GiaTocThongTin.txtPhucLoiHoatDong.text = GameContext.ConvertNumber((ulong)guildInfoPBResponse.Activity);
		TextMeshProUGUI txtMessage = UIManager.UiManagerGuild.GiaToc.GiaTocThongTin.txtMessage;
		string text;
		// An empty or null introduction shows a placeholder. Otherwise the text is shortened
		// through SubstringName with 23 and 4.
		if (string.IsNullOrEmpty(guildInfoPBResponse.Introduction))
		{
			text = "Chưa nhập giới thiệu";
		}
		else
		{
			text = (UIManager as UiManager).SubstringName(guildInfoPBResponse.Introduction, 23, 4);
		}
		txtMessage.text = text;
		UIManager.UiManagerGuild.GiaToc.GiaTocThongTin.dropInputFieldNamePro.text = guildInfoPBResponse.Name;
		UIManager.UiManagerGuild.GiaToc.GiaTocThongTin.dropInputFieldMessage.text = guildInfoPBResponse.Introduction;
		// The rank is compared as text, so "2" means GuildMartialOfChar equals 2.
		if (guildInfoPBResponse.GuildMartialOfChar.ToString() != "2")
		{
			UIManager.UiManagerGuild.GiaToc.GiaTocThongTin.btnGiao.gameObject.SetActive(false);
			if (!GameContext.IsMobile)
			{
				UIManager.UiManagerGuild.GiaToc.GiaTocThongTin._sideBarDesktop.uiButtons[UIManager.UiManagerGuild.GiaToc.GiaTocThongTin._sideBarDesktop.uiButtons.Count - 1].transform.gameObject.SetActive(false);
			}
			UIManager.UiManagerGuild.GiaToc.GiaTocThongTin.btnOut.gameObject.SetActive(true);
		}
		int guildMartialOfChar = guildInfoPBResponse.GuildMartialOfChar;
		if ((0 <= guildMartialOfChar && guildMartialOfChar <= 1) || guildMartialOfChar == 3)
		{
			UIManager.UiManagerGuild.GiaToc.GiaTocThongTin.btnDelete.gameObject.SetActive(false);
			if (!GameContext.IsMobile)
			{
				for (int i = 2; i < UIManager.UiManagerGuild.GiaToc.GiaTocThongTin._sideBarDesktop.uiButtons.Count; i++)
				{
					UIManager.UiManagerGuild.GiaToc.GiaTocThongTin._sideBarDesktop.uiButtons[i].transform.gameObject.SetActive(false);
				}
			}
			if (!GameContext.IsMobile)
			{
				UIManager.UiManagerGuild.GiaToc.GiaTocThongTin.pane.content.Find("Content/Button").transform.GetChild(1).gameObject.SetActive(false);
			}
			else
			{
				UIManager.UiManagerGuild.GiaToc.GiaTocThongTin.btn0.SetActive(false);
				UIManager.UiManagerGuild.GiaToc.GiaTocThongTin.btn1.SetActive(false);
			}
		}
		else
		{
			UIManager.UiManagerGuild.GiaToc.GiaTocThongTin.btn0.SetActive(true);
		}
	}

	public ChuaCoGiaToc GetChuaCoGiaTocTab()
	{
		return null;
	}

	public GiaTocThongTin GetGiaTocThongTin()
	{
		return null;
	}

	public GiaTocSyvazaVien GetGiaTocSyvazaVien()
	{
		return null;
	}

	public GiaTocNhanThuat GetGiaTocNhanThuat()
	{
		return null;
	}

	public GiaTocLichSu GetGiaTocLichSu()
	{
		return null;
	}

	public void ShowTabChuaCoGiaToc(DataResponsePB.ListGuildInfoPB listGuildInfoPB)
	{
		UIManager.UiManagerGuild.GiaToc.GiaTocChuaCoGiaToc.gameObject.SetActive(true);
	}

	public void CloseTabChuaCoGiaToc()
	{
		if (UIManager.UiManagerGuild.GiaToc.CurrentState == CandidateState.ChuaCoGiaToc)
		{
			UIManager.UiManagerGuild.GiaToc.GiaTocChuaCoGiaToc.gameObject.SetActive(false);
		}
	}

	public void ShowTabGiaTocThongTin(GuildProperties guildInfoPBResponse)
	{
		UIManager.UiManagerGuild.GiaToc.GiaTocThongTin.gameObject.SetActive(true);
	}

	/// <summary>
	/// The tab stays open only while the state names that tab. CloseTabChuaCoGiaToc works the other
	/// way round and hides only when the state equals ChuaCoGiaToc.
	/// </summary>
	public void CloseTabGiaTocThongTin()
	{
		if (UIManager.UiManagerGuild.GiaToc.CurrentState != CandidateState.GiaTocThongTin)
		{
			UIManager.UiManagerGuild.GiaToc.GiaTocThongTin.gameObject.SetActive(false);
		}
	}

	public void ShowTabGiaTocSyvazaVien(GuildProperties guildInfoPBResponse)
	{
		UIManager.UiManagerGuild.GiaToc.GiaTocSyvazaVien.gameObject.SetActive(true);
	}

	public void CloseTabGiaTocSyvazaVien()
	{
		if (UIManager.UiManagerGuild.GiaToc.CurrentState != CandidateState.GiaTocSyvazaVien)
		{
			UIManager.UiManagerGuild.GiaToc.GiaTocSyvazaVien.gameObject.SetActive(false);
		}
	}

	public void ShowTabGiaTocNhanThuat(GuildProperties guildInfoPBResponse)
	{
		UIManager.UiManagerGuild.GiaToc.GiaTocNhanThuat.gameObject.SetActive(true);
	}

	public void CloseTabGiaTocNhanThuat()
	{
		if (UIManager.UiManagerGuild.GiaToc.CurrentState != CandidateState.GiaTocNhanThuat)
		{
			UIManager.UiManagerGuild.GiaToc.GiaTocNhanThuat.gameObject.SetActive(false);
		}
	}

	public void ShowTabGiaTocLichSu()
	{
		UIManager.UiManagerGuild.GiaToc.GiaTocLichSu.gameObject.SetActive(true);
	}

	public void CloseTabGiaTocLichSu()
	{
		if (UIManager.UiManagerGuild.GiaToc.CurrentState != CandidateState.GiaTocLichSu)
		{
			UIManager.UiManagerGuild.GiaToc.GiaTocLichSu.gameObject.SetActive(false);
		}
	}
}
