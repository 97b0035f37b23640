public enum ChucVuGiaToc
{
	/// <summary>
	/// Starts at 1, so PHO_BANG is 2, MEMBER 3, TRUONG_LAO 4, and zero matches none.
	/// </summary>
	BANG_CHU = 1,
	PHO_BANG,
	MEMBER,
	TRUONG_LAO,
	HoTong = 5 // No number in the sources.
}
