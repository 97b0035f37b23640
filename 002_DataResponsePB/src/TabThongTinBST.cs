/// <summary>
/// Info tab of the collection popup PopupBST. Its popup only holds it as a field; no member of its own is called yet.
/// </summary>
public class TabThongTinBST : PopupBase
{
}
