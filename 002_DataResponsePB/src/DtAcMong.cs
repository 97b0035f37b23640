/*
 * A popup with header tab buttons that highlights the chosen tab and forwards a selection to its
 * DtAcMongInfo panel. Both click handlers pass the relevant button as the only argument to the
 * panel's Setup, and SetupThongTin forwards arbitrary arguments unchanged.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class DtAcMong : PopupBase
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
	}

	public override void Show()
	{
		base.Show();
		base.gameObject.SetActive(true);
	}

	public void OnClick_Header_Btn(UnityEngine.UI.Button btn)
	{
		// Passes the clicked button itself as the single Setup argument.
		this.chienDichInfo.Setup(new object[]
		{
			btn
		});
	}

	/// <summary>
	/// level is 1-based. Any value outside 1..Count, or one pointing at a null slot, does nothing.
	/// </summary>
	public void OnClick_Header_Btn(int level)
	{
		if (level >= 1 && level <= this.listBtnHeader.Count && this.listBtnHeader[level - 1] != null)
		{
			// On the first call there is no previous tab, so the target is first reset to black on
			// white and then highlighted white on red.
			if (this.lastbtnHeader == null)
			{
				this.lastbtnHeader = this.listBtnHeader[level - 1];
			}
			this.lastbtnHeader.GetComponentInChildren<TextMeshProUGUI>().color = UnityEngine.Color.black;
			this.lastbtnHeader.image.color = UnityEngine.Color.white;
			this.lastbtnHeader = this.listBtnHeader[level - 1];
			this.lastbtnHeader.GetComponentInChildren<TextMeshProUGUI>().color = UnityEngine.Color.white;
			this.lastbtnHeader.image.color = UnityEngine.Color.red;
			this.chienDichInfo.Setup(new object[]
			{
				this.lastbtnHeader
			});
		}
	}

	public void CloseAllTab()
	{
	}

	public void SetupThongTin(params object[] args)
	{
		this.chienDichInfo.Setup(args);
	}

	private UnityEngine.UI.Button lastbtnHeader;

	[SerializeField]
	private List<UnityEngine.UI.Button> listBtnHeader;

	[SerializeField]
	private DtAcMongInfo chienDichInfo;
}
