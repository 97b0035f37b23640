/// <summary>
/// Enhance tab of PopupCuongHoa (TypeCuongHoa.CUONG_HOA). Its popup only holds it as a field; no member of its own is called yet.
/// </summary>
public class TabCuongHoa : PopupBase
{
}
