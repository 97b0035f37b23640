/// <summary>
/// The endless-tower tab of PopupPhoBan (also used for the event tower); the popup only holds
/// and closes it.
/// </summary>
public class ThapVoTan : PopupBase
{
}
