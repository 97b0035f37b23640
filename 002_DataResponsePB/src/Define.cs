/// <summary>
/// Ids of the special skills whose descriptions PopupUpgradeSkill fills slot by slot (sword
/// "kiem_" and "lincude_" skills). The sources do not give their numbers: they take the implicit
/// values in this order and must be set to the skill table's ids once it is known.
/// </summary>
public enum Define
{
	kiem_TranThienQuyet,
	kiem_ThanKiem,
	kiem_KiemTamMenhLoi,
	kiem_KiemTanNguyetDuoc,
	kiem_TuongTuLucKiem,
	kiem_TieuPhongKiem,
	kiem_NhatKiem,
	kiem_Trac,
	kiem_BatTuoc,
	kiem_LiuTinh,
	kiem_BichAnhPhongBao,
	lincude_HungBao,
	lincude_DeTu,
	lincude_Xung,
	lincude_Trong,
	lincude_Dam,
	lincude_ThienLoiDieuPhong,
}
