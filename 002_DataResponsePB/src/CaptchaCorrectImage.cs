/*
 * Runs a picture-choice captcha panel. Init stores the owning CaptchaManager, dims every choice
 * button's image to half opacity and shows the description text. Each CaptchaCorrectImageButton
 * sends its clicks to Select or Close.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class CaptchaCorrectImage : MonoBehaviour
{
	private CaptchaManager _captchaManager;

	private int _selectedIndex;

	public TMP_Text info;

	public List<CaptchaCorrectImageButton> listSellect;

	public Button btnConfirm;

	public Text txtError;

	public Button btnClose;

	/// <summary>
	/// Raised with the answer when the right picture is confirmed.
	/// </summary>
	public event UnityEngine.Events.UnityAction<string> OnCaptchaSuccess;

	private void Awake()
	{
	}

	public void Init(CaptchaManager parent, string des)
	{
		_captchaManager = parent;
		foreach (CaptchaCorrectImageButton item in listSellect)
		{
			// Every choice gets the same half alpha, so after Init no picture stands out from the
			// others.
			item.image.color = new Color(1f, 1f, 1f, 0.5f);
		}
		info.text = des;
	}

	public void Close()
	{
	}

	public void Select(int index)
	{
	}

	public void Check()
	{
	}

	private void ShowError(string msg)
	{
	}
}
