using TMPro;
using UnityEngine;

/// <summary>
/// Text helper of the upgrade tabs: colours a cost/limit label (TabDotPha marks a requirement as
/// met or not met with it).
/// </summary>
public static class TextUtils
{
	public static void InvokeSetCdnLimitColor(TMP_Text text, Color color)
	{
		text.color = color;
	}
}
