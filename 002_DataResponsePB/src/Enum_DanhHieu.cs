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
	TrumTaiPhiet2,

	NonePremium = 13025, // No number in the sources.
	Member1 = 13026, // No number in the sources.
	Member2 = 13027, // No number in the sources.
	Member3 = 13028, // No number in the sources.
	MemberVIP = 13029, // No number in the sources.
}
