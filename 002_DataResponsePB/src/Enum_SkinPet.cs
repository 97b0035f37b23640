/*
 * Serializable skin ids in two bands: Pet_ members are 11000 plus their number, and ThuCuoi_
 * members start at 12001.
 */
using System;

[Serializable]
public enum Enum_SkinPet
{
	Pet_1 = 11001,
	Pet_2,
	Pet_3,
	Pet_4,
	Pet_5,
	Pet_6,
	Pet_7,
	Pet_8,
	Pet_9,
	Pet_10,
	Pet_11,
	Pet_12,
	Pet_13,
	Pet_14,
	Pet_15,
	Pet_16,
	Pet_17,
	Pet_18,
	Pet_19,
	Pet_20,
	Pet_54 = 11054,
	Pet_55,
	Pet_56,
	Pet_57,
	Pet_58,
	ThuCuoi_SoiTuyet = 12001,
	ThuCuoi_KimNguu,
	ThuCuoi_KimNguuThan,
	ThuCuoi_ManhHo,
	ThuCuoi_ManhHoThan,
	ThuCuoi_SuTu,
	ThuCuoi_SuTuThan,
	/// <summary>
	/// Restarts at 12017 and 12054 leave 12008 to 12016 and 12021 to 12053 without members.
	/// </summary>
	ThuCuoi_HacLang = 12017,
	ThuCuoi_SyvazaLangVuong,
	ThuCuoi_XichLangThan,
	ThuCuoi_SuTuDiaNguc,
	ThuCuoi_ThuyToHungThu = 12054,
	ThuCuoi_TaLongMaVuong,
	ThuCuoi_KyLanTim,
	ThuCuoi_SuTuBongDem,
	ThuCuoi_HungThuThuongCo
}
