/*
 * Top-up popup with two tabs, each paired with a button in btnTab. Tab 1 shows tabNapThe and tab 2
 * shows tabGoiNapTet, and showing either one first hides both.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Collections.Generic;

public class NapTien : PopupBase
{
	[SerializeField]
	private List<Button> btnTab;

	[SerializeField]
	private TabNapThe tabNapThe;

	[SerializeField]
	private TabGoiNapTet tabGoiNapTet;

	public override void Init(UiManager _uiManager)
	{
		base.Init(_uiManager);
		Onclick_ShowTab(1);
		// This runs after Onclick_ShowTab(1), so the first tab's button ends up interactable again
		// even though its tab is open.
		ActiveAllBtnTab();
		btnTab[0].onClick.RemoveAllListeners();
		btnTab[0].onClick.AddListener(delegate ()
		{
			Onclick_ShowTab(1);
			btnTab[0].interactable = false;
			// OnClickSelectBtn re-enables every button, which undoes the disable just above; the
			// second tab's handler ends the same way.
			OnClickSelectBtn(btnTab[0]);
		});
		btnTab[1].onClick.AddListener(delegate ()
		{
			Onclick_ShowTab(2);
			btnTab[1].interactable = false;
			OnClickSelectBtn(btnTab[1]);
		});
	}
	public void UnActiveAllTab()
	{
		tabNapThe.gameObject.SetActive(false);
		tabGoiNapTet.gameObject.SetActive(false);
	}

	public void Onclick_ShowTab(int id)
	{
		UnActiveAllTab();
		// An id other than 1 or 2 leaves both tabs hidden.
		switch(id)
		{
			case 1:
			tabNapThe.gameObject.SetActive(true);
			btnTab[0].interactable = false;
			break;
			case 2:
			btnTab[1].interactable = false;
			tabGoiNapTet.gameObject.SetActive(true);
			break;
		}

	}

	public void ActiveAllBtnTab()
	{
		for(int i = 0; i < btnTab.Count; i++)
		{
			btnTab[i].interactable = true;
		}
	}

	public void OnClickSelectBtn(Button button1)
	{
		ActiveAllBtnTab();
	}


	public override void Show()
	{
		base.Show();
	}

	public override void Dispose()
	{
		base.Dispose();
	}

	public override void Close()
	{
		base.Close();
	}
}
