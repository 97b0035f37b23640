using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Events;

public class DoiXu : PopupBase
{
	[SerializeField]
	private Button buttonDoiThoiVang;

	public override void Init(UiManager _uiManager)
	{
		base.Init(_uiManager);
	}

	public override void Show()
	{
		base.Show();
		if(buttonDoiThoiVang != null)
		{
			// Runtime listeners are cleared before adding, so one click calls OpenNapTien once
			// however many times the popup is opened.
			buttonDoiThoiVang.onClick.RemoveAllListeners();
			buttonDoiThoiVang.onClick.AddListener(delegate ()
			{
				// Opens the top-up window on tab 3.
				uiManager.ShowPopupNapTien(3);
			});
		}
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
