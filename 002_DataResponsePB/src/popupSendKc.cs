/*
 * Declares a PopupBase popup with a player id field, a count field, a name label and check and
 * change buttons. Its overrides and handlers have empty bodies, so calling them changes nothing.
 */
using DataResponsePB;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class popupSendKc : PopupBase
{
	private int type;

	[SerializeField] public Button btnClose;

	[SerializeField] private TMP_InputField inputField_IdPlayer;

	[SerializeField] private TMP_InputField inputField_GifCount;

	[SerializeField] private Button btnCheckId;

	[SerializeField] private TMP_Text txtnamePlayer;

	private string namePlayer;

	[SerializeField] private Button btnDoiMk;

	public override void Close()
	{
	}

	public override void Dispose()
	{
	}

	public override void Init(UiManager _uiManager)
	{
	}

	public void Show(int _type)
	{
	}

	public override void Show()
	{
	}

	public void OnClick_CheckIdPlayer()
	{
	}

	public void ShowPlayerName(string name)
	{
	}

	private void OnIdPlayerFieldSelected(string text)
	{
	}

	public void Onclick_ChangeMk()
	{
	}
}
