using UnityEngine;

/// <summary>
/// The chat/messages tab of the character popup (tab 3), opened by UiManager.ShowTabTinNhan.
/// </summary>
public class TabTinNhan : PopupBase
{
}
