/*
 * At Start, adds a Button to a choice picture. Index -1 makes that button close the captcha panel,
 * and any other index passes itself to the panel's Select.
 */
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class CaptchaCorrectImageButton : MonoBehaviour
{
	public int index;

	public CaptchaCorrectImage captchaCorrectImage;

	/// <summary>
	/// The picture of this choice, on the same object.
	/// </summary>
	public Image image => GetComponent<Image>();

	private void Start()
	{
		if (index == -1)
		{
			base.gameObject.AddComponent<Button>().onClick.AddListener(delegate
			{
				captchaCorrectImage.Close();
			});
		}
		else
		{
			base.gameObject.AddComponent<Button>().onClick.AddListener(delegate
			{
				captchaCorrectImage.Select(index);
			});
		}
	}
}
