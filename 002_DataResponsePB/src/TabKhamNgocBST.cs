/// <summary>
/// Gem-socket tab of the collection popup PopupBST. Its popup only holds it as a field; no member of its own is called yet.
/// </summary>
public class TabKhamNgocBST : PopupBase
{
}
