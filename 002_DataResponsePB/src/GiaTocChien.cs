/*
 * A tabbed popup whose three header buttons all open the same GiaTocChienThongTin info tab.
 * Clicking a header recolors the previously selected button to normal and highlights the clicked
 * one. Init wires the buttons and initialises the info panel, and Show resets the highlight to the
 * first button each time the popup opens.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Random = System.Random;

public class GiaTocChien : PopupBase
{
	public override void Close()
	{
		base.Close();
	}

	public override void Dispose()
	{
	}

	public override void Init(UiManager _uiManager)
	{
		this.uiManager = _uiManager;
		// Requires at least three header buttons. Each closure names its button by a fixed index.
		this.listBtnHeader[0].onClick.AddListener(delegate()
		{
			this.OnClick_Header_Btn(this.listBtnHeader[0]);
		});
		this.listBtnHeader[1].onClick.AddListener(delegate()
		{
			this.OnClick_Header_Btn(this.listBtnHeader[1]);
		});
		this.listBtnHeader[2].onClick.AddListener(delegate()
		{
			this.OnClick_Header_Btn(this.listBtnHeader[2]);
		});
		// Its info panel listens for the registration count from here on.
		this.GiaTocChienThongTin.Init(_uiManager);
	}

	public override void Show()
	{
		// Each opening moves the highlight back to the first tab, whichever tab was last chosen.
		if (this.lastbtnHeader == null)
		{
			this.lastbtnHeader = this.listBtnHeader[0];
		}
		this.lastbtnHeader.GetComponentInChildren<TextMeshProUGUI>().color = Color.black;
		this.lastbtnHeader.image.color = Color.white;
		this.lastbtnHeader = this.listBtnHeader[0];
		this.lastbtnHeader.GetComponentInChildren<TextMeshProUGUI>().color = Color.white;
		this.lastbtnHeader.image.color = Color.red;
		base.Show();
		base.gameObject.SetActive(true);
	}

	public void OnClick_Header_Btn(UnityEngine.UI.Button btn)
	{
		if (this.lastbtnHeader == null)
		{
			this.lastbtnHeader = this.listBtnHeader[0];
		}
		this.lastbtnHeader.GetComponentInChildren<TextMeshProUGUI>().color = Color.black;
		this.lastbtnHeader.image.color = Color.white;
		this.lastbtnHeader = btn;
		this.lastbtnHeader.GetComponentInChildren<TextMeshProUGUI>().color = Color.white;
		this.lastbtnHeader.image.color = Color.red;
		// Closing before showing makes the info panel rerun its Show, which disables the join
		// button and shows the waiting text again.
		this.CloseAllTab();
		this.GiaTocChienThongTin.Show();
	}

	public void CloseAllTab()
	{
		if (this.GiaTocChienThongTin != null)
		{
			this.GiaTocChienThongTin.Close();
		}
	}

	/// <summary>
	/// The arguments go straight to the info panel's Setup, so args[0] should be an InfoPhoBanPB.
	/// </summary>
	public void SetupThongTin(params object[] args)
	{
		this.GiaTocChienThongTin.Setup(args);
	}

	private void ShowThongTinTab()
	{
		this.GiaTocChienThongTin.Show();
	}

	private void ShowChienDichPopup()
	{
		this.uiManager.ShowPopupDungeonChienDich();
	}

	private void DelayBxhDataStart()
	{
		// Both delay handlers just reload the ranking scroll view.
		this.GiaTocChienBxh.LoadScrollView();
	}

	private void DelayBxhDataRestart()
	{
		this.GiaTocChienBxh.LoadScrollView();
	}

	private UnityEngine.UI.Button lastbtnHeader;

	[SerializeField]
	private List<UnityEngine.UI.Button> listBtnHeader;

	[SerializeField]
	private GiaTocChienThongTin GiaTocChienThongTin;

	[SerializeField]
	private GameObject GiaTocChienHuongDan;

	[SerializeField]
	private GiaTocChienXh GiaTocChienBxh;
}
