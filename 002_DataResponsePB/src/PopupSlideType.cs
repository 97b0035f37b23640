/// <summary>
/// Slide states a popup remembers before it hands over to another one: shown, or hidden at the bottom.
/// </summary>
public enum PopupSlideType
{
    ChuaCoGiaToc_HienThi,
    ChuaCoGiaToc_AnBottom
}
