/// <summary>
/// Open/close state of a popup that animates in and out (PopupBase._status, UeThoPopup,
/// PopupCommunicate).
/// </summary>
public enum StatusShowPopup
{
    Opening,
    Opened,
    Closing,
    Closed,
}
