using UnityEngine;

/// <summary>
/// Popup that shows another player's character, opened by UiManager.ShowPopupOtherCharacter.
/// </summary>
public class PopupOtherCharacter : PopupBase
{
}
