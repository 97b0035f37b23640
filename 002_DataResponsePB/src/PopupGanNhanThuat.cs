using UnityEngine;

/// <summary>
/// Popup that assigns a Nhan Thuat skill to a slot, opened by UiManager.ShowPopUpGanNhanThuat.
/// </summary>
public class PopupGanNhanThuat : PopupBase
{
}
