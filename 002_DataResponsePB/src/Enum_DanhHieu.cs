public enum Enum_DanhHieu
{
	KhongDanhHieu,
	/// <summary>
	/// Numbering restarts at 13001 here, so FanCung is 13002 and later members count up from it.
	/// </summary>
	TanBinh = 13001,
	FanCung,
	TinhAnh,
	ThoSanQuy,
	DoiTruong,
	ThuLinh,
	DanChoi,
	TongTai,
	TongTaiBaDao,
	TaiPhiet,
	TrumTaiPhiet,
	ThuyTru,
	ViemTru,
	LoiTru,
	/// <summary>
	/// Explicit 13023 skips the values after LoiTru, so TrumTaiPhiet2 becomes 13024.
	/// </summary>
	TrumTaiPhiet1 = 13023,
	TrumTaiPhiet2
}
