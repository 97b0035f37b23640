/*
 * Holds one buff's type and value, set by Setup. Matches reports whether both equal a given pair.
 */
using Spine.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ThucTinhBuffCell : MonoBehaviour
{
	[SerializeField] private TextMeshProUGUI txt;

	[SerializeField] private Image bg;
	[SerializeField] private Sprite spriteActive;
	[SerializeField] private Sprite spriteInactive;

	[SerializeField] private SkeletonGraphic bgSpine;

	[SerializeField] private int spineBgId;

	/// <summary>
	/// A grey with each channel at 94/255, about 0.37.
	/// </summary>
	private static readonly Color NormalColor =
		new Color(float.Parse("94") / 255f, float.Parse("94") / 255f, float.Parse("94") / 255f);

	public int TypeBuff { get; private set; }
	public int ValueBuff { get; private set; }

	public void Setup(int typeBuff, int value)
	{
		TypeBuff = typeBuff;
		ValueBuff = value;
	}

	public void SetHighlight(bool on)
	{
	}

	private void ApplyBgSpine(bool on)
	{
	}

	/// <summary>
	/// Both the type and the value must be equal. For example, a cell set up with (2, 10) matches
	/// (2, 10) but not (2, 11).
	/// </summary>
	public bool Matches(int typeBuff, int valueBuff)
		=> TypeBuff == typeBuff && ValueBuff == valueBuff;
}
