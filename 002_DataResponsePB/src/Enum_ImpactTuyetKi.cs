/// <summary>
/// Values 1 to 11 run consecutively, then ThanLaThienChinh is 13 and TuLoiThuat 15.
/// </summary>
public enum Enum_ImpactTuyetKi
{
	ThienThuQuanAm = 1,
	DiaBocThienTinh,
	HoaThuGioiGiangLam,
	HaoHoaDietKhuoc,
	HoThuaKhoiBocTrat,
	ThuyLongDan,
	PhiLoiThanThuat,
	HamCaMap,
	SusanooToanChanThe,
	TrieuHoiCuuVi,
	ThiQuyPhongTan,
	ThanLaThienChinh = 13,
	TuLoiThuat = 15
}
