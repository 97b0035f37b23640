using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class CaptchaCorrectImageButton : MonoBehaviour
{
	public int index;

	public CaptchaCorrectImage captchaCorrectImage;

	private void Start()
	{
		// Index -1 marks the close button. Every other index selects that choice.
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
