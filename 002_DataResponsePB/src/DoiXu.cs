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
			// A listener is added on every Show and never removed, so repeated opens make one
			// click call OpenNapTien several times.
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
