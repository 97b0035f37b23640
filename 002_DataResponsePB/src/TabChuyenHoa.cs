/// <summary>
/// Transfer tab of PopupCuongHoa (TypeCuongHoa.CHUYEN_HOA). Its popup only holds it as a field; no member of its own is called yet.
/// </summary>
public class TabChuyenHoa : PopupBase
{
}
