/// <summary>
/// What a sub-menu request asks of the HUD (GameManager.CallSub_OpenSubMenu); closeSubmenu closes
/// the open sub-menu.
/// </summary>
public enum SubMenuType
{
	closeSubmenu
}
