/// <summary>
/// The squad-battle tab of PopupPhoBan; the popup only holds and closes it.
/// </summary>
public class TieuDoiChien : PopupBase
{
}
