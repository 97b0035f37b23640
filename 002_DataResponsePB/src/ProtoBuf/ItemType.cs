/*
 * Declares ItemType, a protobuf-net enum that gives item kinds fixed integer codes. Every member
 * has an explicit value, so the numbers do not follow source order, and several names share one
 * number. When serialized, only the number is sent, as a varint, so each value here is a fixed
 * contract with whatever reads or writes the stream. Values run from 0 up to 51062. Some are
 * spread in runs of 1000, while others sit far from the run around them. Members from 51001 upward
 * carry no ProtoEnum attribute, unlike every member before them.
 */
namespace ProtoBuf
{
	/// <summary>
	/// ProtoContract lets protobuf-net treat this enum as a contract type. A field of type ItemType
	/// is written as its integer value, so renaming a member keeps the data readable, but changing
	/// a number does not.
	/// </summary>
	[global::ProtoBuf.ProtoContract()]
	public enum ItemType
	{
		/// <summary>
		/// NONE is 0, which is also default(ItemType). A new field, array slot or struct member of
		/// this type reads as NONE until something assigns it.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"NONE")]
		NONE = 0,
		/// <summary>
		/// Values 1 to 127 fit in one varint byte. BAC (1) is written as the single byte 0x01.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"BAC")]
		BAC = 1,
		[global::ProtoBuf.ProtoEnum(Name = @"KIM_CUONG")]
		KIM_CUONG = 2,
		[global::ProtoBuf.ProtoEnum(Name = @"EXP")]
		EXP = 3,
		/// <summary>
		/// TIEN_NAP and THOI_VANG below both equal 4. In C#, ItemType.TIEN_NAP ==
		/// ItemType.THOI_VANG is true, and converting 4 back to text yields only one of the two
		/// names.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"TIEN_NAP")]
		TIEN_NAP = 4,
		/// <summary>
		/// Because this shares 4 with TIEN_NAP, a switch with both names as case labels does not
		/// compile, and a dictionary keyed by ItemType treats them as one key.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"THOI_VANG")]
		THOI_VANG = 4,
		/// <summary>
		/// VANG takes 5, right after the shared 4, so no value between 1 and 7 is left unnamed.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"VANG")]
		VANG = 5,
		[global::ProtoBuf.ProtoEnum(Name = @"VANG_BANG_HOI")]
		VANG_BANG_HOI = 6,
		[global::ProtoBuf.ProtoEnum(Name = @"RUONG_NO_HU")]
		RUONG_NO_HU = 7,
		/// <summary>
		/// MO_RONG_HANH_TRANG jumps to 9. The value 8 is taken further down by TAY_TIEM_NANG, so
		/// the numbers 1 to 15 are all named, some of them out of source order.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"MO_RONG_HANH_TRANG")]
		MO_RONG_HANH_TRANG = 9,
		[global::ProtoBuf.ProtoEnum(Name = @"COM_NAM")]
		COM_NAM = 10,
		[global::ProtoBuf.ProtoEnum(Name = @"TEMPURA")]
		TEMPURA = 11,
		[global::ProtoBuf.ProtoEnum(Name = @"CA_RAN")]
		CA_RAN = 12,
		[global::ProtoBuf.ProtoEnum(Name = @"SASHIMI")]
		SASHIMI = 13,
		[global::ProtoBuf.ProtoEnum(Name = @"DUI_HEO_QUAY")]
		DUI_HEO_QUAY = 14,
		[global::ProtoBuf.ProtoEnum(Name = @"GA_QUAY")]
		GA_QUAY = 15,
		/// <summary>
		/// NGUYEN_KHI_DAN is 17, and no member uses 16. (ItemType)16 is still a legal value: it has
		/// no name, so ToString returns "16" and Enum.IsDefined returns false.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"NGUYEN_KHI_DAN")]
		NGUYEN_KHI_DAN = 17,
		[global::ProtoBuf.ProtoEnum(Name = @"SINH_LUC_DAN")]
		SINH_LUC_DAN = 18,
		[global::ProtoBuf.ProtoEnum(Name = @"LUC_PHACH_DAN")]
		LUC_PHACH_DAN = 19,
		[global::ProtoBuf.ProtoEnum(Name = @"KIM_CANG_DAN")]
		KIM_CANG_DAN = 20,
		/// <summary>
		/// TAY_TIEM_NANG is 8 although it follows 20 in the source. With explicit values, where a
		/// member sits in the source never affects its number.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"TAY_TIEM_NANG")]
		TAY_TIEM_NANG = 8,
		/// <summary>
		/// MO_RONG_BANG_HOI is 24. The values 21, 22 and 23 have no name in this enum.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"MO_RONG_BANG_HOI")]
		MO_RONG_BANG_HOI = 24,
		[global::ProtoBuf.ProtoEnum(Name = @"PHA_LE")]
		PHA_LE = 25,
		[global::ProtoBuf.ProtoEnum(Name = @"THE_KINH_NGHIEM")]
		THE_KINH_NGHIEM = 26,
		[global::ProtoBuf.ProtoEnum(Name = @"THE_DOANH_TRAI")]
		THE_DOANH_TRAI = 27,
		/// <summary>
		/// THE_HUAN_LUYEN is 2028, far from its neighbours 27 and 29. The value 28 belongs to
		/// TUI_TAN_THU, so the two do not collide. As a varint, 2028 takes two bytes: 2028 mod 128
		/// = 108, giving 0xEC with the continue bit set, and 2028 &gt;&gt; 7 = 15, giving 0x0F.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"THE_HUAN_LUYEN")]
		THE_HUAN_LUYEN = 2028,
		/// <summary>
		/// SHAIRINGAN shares 29 with VE_TANG_KIM_CUONG, which is declared later, so the two names
		/// compare equal.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"SHAIRINGAN")]
		SHAIRINGAN = 29,
		[global::ProtoBuf.ProtoEnum(Name = @"VE_TANG_THOI_VANG")]
		VE_TANG_THOI_VANG = 30,
		/// <summary>
		/// THE_X2_VANG shares 31 with TAY_KI_NANG further down.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"THE_X2_VANG")]
		THE_X2_VANG = 31,
		/// <summary>
		/// THE_X4_VANG shares 32 with THE_DOI_TEN further down. Code that dispatches on value
		/// cannot tell the two apart.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"THE_X4_VANG")]
		THE_X4_VANG = 32,
		/// <summary>
		/// The four BINH_HOI_PHUC members take 33 to 36 in source order, one apart.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"BINH_HOI_PHUC_NHO")]
		BINH_HOI_PHUC_NHO = 33,
		[global::ProtoBuf.ProtoEnum(Name = @"BINH_HOI_PHUC_VUA")]
		BINH_HOI_PHUC_VUA = 34,
		[global::ProtoBuf.ProtoEnum(Name = @"BINH_HOI_PHUC_TO")]
		BINH_HOI_PHUC_TO = 35,
		[global::ProtoBuf.ProtoEnum(Name = @"BINH_HOI_PHUC_LON")]
		BINH_HOI_PHUC_LON = 36,
		/// <summary>
		/// BANH_MY is 2038, not 38. The value 38 is held by TUI_MU and 37 by SACH_TIEM_NANG. A
		/// check such as value &lt; 100 leaves BANH_MY out even though its neighbours 36 and 39
		/// pass.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"BANH_MY")]
		BANH_MY = 2038,
		/// <summary>
		/// QUA_TAO shares 39 with SACH_KI_NANG further down.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"QUA_TAO")]
		QUA_TAO = 39,
		[global::ProtoBuf.ProtoEnum(Name = @"SALLAD")]
		SALLAD = 40,
		[global::ProtoBuf.ProtoEnum(Name = @"DUI_GA")]
		DUI_GA = 41,
		[global::ProtoBuf.ProtoEnum(Name = @"THONG_LENH_THO_REN")]
		THONG_LENH_THO_REN = 42,
		/// <summary>
		/// From MUC_NUONG (43) through GIAP_BO_HUNG (49), each value is also held by TUI_NGOC_LV1
		/// to TUI_NGOC_LV7, in the same order. For example, 45 is both DA_LUYEN_THU and
		/// TUI_NGOC_LV3.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"MUC_NUONG")]
		MUC_NUONG = 43,
		[global::ProtoBuf.ProtoEnum(Name = @"CUA_HOANG_DE")]
		CUA_HOANG_DE = 44,
		[global::ProtoBuf.ProtoEnum(Name = @"DA_LUYEN_THU")]
		DA_LUYEN_THU = 45,
		[global::ProtoBuf.ProtoEnum(Name = @"BO_KHI")]
		BO_KHI = 46,
		[global::ProtoBuf.ProtoEnum(Name = @"BO_HUYET")]
		BO_HUYET = 47,
		[global::ProtoBuf.ProtoEnum(Name = @"CUONG_NO")]
		CUONG_NO = 48,
		[global::ProtoBuf.ProtoEnum(Name = @"GIAP_BO_HUNG")]
		GIAP_BO_HUNG = 49,
		/// <summary>
		/// BUA_KINH_NGHIEM_7_NGAY (51) and BUA_KINH_NGHIEM_30_NGAY (52) share their numbers with
		/// RUONG_THUY_TRU and RUONG_VIEM_TRU.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"BUA_KINH_NGHIEM_7_NGAY")]
		BUA_KINH_NGHIEM_7_NGAY = 51,
		[global::ProtoBuf.ProtoEnum(Name = @"BUA_KINH_NGHIEM_30_NGAY")]
		BUA_KINH_NGHIEM_30_NGAY = 52,
		/// <summary>
		/// From 53 to 61, the BUA_PHONG_THU, BUA_SUC_DANH and BUA_THU_LINH groups each take three
		/// consecutive values, ordered 1, 7 and 30 as in their names.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"BUA_PHONG_THU_1_NGAY")]
		BUA_PHONG_THU_1_NGAY = 53,
		[global::ProtoBuf.ProtoEnum(Name = @"BUA_PHONG_THU_7_NGAY")]
		BUA_PHONG_THU_7_NGAY = 54,
		[global::ProtoBuf.ProtoEnum(Name = @"BUA_PHONG_THU_30_NGAY")]
		BUA_PHONG_THU_30_NGAY = 55,
		[global::ProtoBuf.ProtoEnum(Name = @"BUA_SUC_DANH_1_NGAY")]
		BUA_SUC_DANH_1_NGAY = 56,
		[global::ProtoBuf.ProtoEnum(Name = @"BUA_SUC_DANH_7_NGAY")]
		BUA_SUC_DANH_7_NGAY = 57,
		[global::ProtoBuf.ProtoEnum(Name = @"BUA_SUC_DANH_30_NGAY")]
		BUA_SUC_DANH_30_NGAY = 58,
		[global::ProtoBuf.ProtoEnum(Name = @"BUA_THU_LINH_1_NGAY")]
		BUA_THU_LINH_1_NGAY = 59,
		/// <summary>
		/// BUA_THU_LINH_7_NGAY (60) and BUA_THU_LINH_30_NGAY (61) share their numbers with
		/// RUONG_MAY_MAN and RUONG_TINH_XAO.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"BUA_THU_LINH_7_NGAY")]
		BUA_THU_LINH_7_NGAY = 60,
		[global::ProtoBuf.ProtoEnum(Name = @"BUA_THU_LINH_30_NGAY")]
		BUA_THU_LINH_30_NGAY = 61,
		/// <summary>
		/// VE_QUAY_BAC_C, _B, _A and _S take 62 to 65. The A member (64) also equals MAU_MAU_QUY.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"VE_QUAY_BAC_C")]
		VE_QUAY_BAC_C = 62,
		[global::ProtoBuf.ProtoEnum(Name = @"VE_QUAY_BAC_B")]
		VE_QUAY_BAC_B = 63,
		[global::ProtoBuf.ProtoEnum(Name = @"VE_QUAY_BAC_A")]
		VE_QUAY_BAC_A = 64,
		[global::ProtoBuf.ProtoEnum(Name = @"VE_QUAY_BAC_S")]
		VE_QUAY_BAC_S = 65,
		/// <summary>
		/// DA_BAO_HIEM_C is 66, but _B, _A and _S are 6667 to 6669. The values 67, 68 and 69 belong
		/// to TUI_MAU_MAU_QUY and the first two TUI_DO_SSS members. A range test from DA_BAO_HIEM_C
		/// to DA_BAO_HIEM_S would therefore cover every value from 66 to 6669, including the E_
		/// members from 1000 to 6000.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"DA_BAO_HIEM_C")]
		DA_BAO_HIEM_C = 66,
		/// <summary>
		/// 6667 is above 127, so this member takes two varint bytes while DA_BAO_HIEM_C takes one.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"DA_BAO_HIEM_B")]
		DA_BAO_HIEM_B = 6667,
		[global::ProtoBuf.ProtoEnum(Name = @"DA_BAO_HIEM_A")]
		DA_BAO_HIEM_A = 6668,
		[global::ProtoBuf.ProtoEnum(Name = @"DA_BAO_HIEM_S")]
		DA_BAO_HIEM_S = 6669,
		[global::ProtoBuf.ProtoEnum(Name = @"TUI_MAU_MAU_QUY")]
		TUI_MAU_MAU_QUY = 67,
		/// <summary>
		/// MAU_MAU_QUY is 64, the same number as VE_QUAY_BAC_A above.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"MAU_MAU_QUY")]
		MAU_MAU_QUY = 64,
		[global::ProtoBuf.ProtoEnum(Name = @"TUI_DO_SSS_CAP_40")]
		TUI_DO_SSS_CAP_40 = 68,
		[global::ProtoBuf.ProtoEnum(Name = @"TUI_DO_SSS_CAP_50")]
		TUI_DO_SSS_CAP_50 = 69,
		[global::ProtoBuf.ProtoEnum(Name = @"TUI_DO_SSS_CAP_60")]
		TUI_DO_SSS_CAP_60 = 70,
		/// <summary>
		/// DIEM_NANG_DONG is 72. No member here uses 71.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"DIEM_NANG_DONG")]
		DIEM_NANG_DONG = 72,
		/// <summary>
		/// The four RUONG_TOP members take 73 to 76, and the two BONG_TAI_PORATA members that
		/// follow take 77 and 78.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"RUONG_TOP_20_AKARA")]
		RUONG_TOP_20_AKARA = 73,
		[global::ProtoBuf.ProtoEnum(Name = @"RUONG_TOP_500")]
		RUONG_TOP_500 = 74,
		[global::ProtoBuf.ProtoEnum(Name = @"RUONG_TOP_20_DUOMA")]
		RUONG_TOP_20_DUOMA = 75,
		[global::ProtoBuf.ProtoEnum(Name = @"RUONG_TOP_500_DUOMA")]
		RUONG_TOP_500_DUOMA = 76,
		[global::ProtoBuf.ProtoEnum(Name = @"BONG_TAI_PORATA_2")]
		BONG_TAI_PORATA_2 = 77,
		[global::ProtoBuf.ProtoEnum(Name = @"BONG_TAI_PORATA_3")]
		BONG_TAI_PORATA_3 = 78,
		/// <summary>
		/// BUA_HOA_BINH_1_NGAY and _7_NGAY are 2077 and 2078, while _30_NGAY is 79. Sorting by
		/// value places the 30-day member first. 77 and 78 are held by the BONG_TAI_PORATA members.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"BUA_HOA_BINH_1_NGAY")]
		BUA_HOA_BINH_1_NGAY = 2077,
		[global::ProtoBuf.ProtoEnum(Name = @"BUA_HOA_BINH_7_NGAY")]
		BUA_HOA_BINH_7_NGAY = 2078,
		[global::ProtoBuf.ProtoEnum(Name = @"BUA_HOA_BINH_30_NGAY")]
		BUA_HOA_BINH_30_NGAY = 79,
		/// <summary>
		/// MANH_CAI_TRANG_THUY_TRU (82) and MANH_CAI_TRANG_TRUNG_TRU (167) are far apart, so these
		/// two are not one numeric run.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_CAI_TRANG_THUY_TRU")]
		MANH_CAI_TRANG_THUY_TRU = 82,
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_CAI_TRANG_TRUNG_TRU")]
		MANH_CAI_TRANG_TRUNG_TRU = 167,
		/// <summary>
		/// The four _3H members take 85 to 88. The first two also equal TRUNG_MANH_HO and
		/// TRUNG_SU_TU, declared later.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"BUA_KINH_NGHIEM_3H")]
		BUA_KINH_NGHIEM_3H = 85,
		[global::ProtoBuf.ProtoEnum(Name = @"BUA_SUC_DANH_3H")]
		BUA_SUC_DANH_3H = 86,
		[global::ProtoBuf.ProtoEnum(Name = @"BUA_PHONG_THU_3H")]
		BUA_PHONG_THU_3H = 87,
		[global::ProtoBuf.ProtoEnum(Name = @"BUA_BAO_VE_3H")]
		BUA_BAO_VE_3H = 88,
		/// <summary>
		/// BUA_BAO_VE_1_NGAY, _7_NGAY and _30_NGAY take 89 to 91, following BUA_BAO_VE_3H at 88.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"BUA_BAO_VE_1_NGAY")]
		BUA_BAO_VE_1_NGAY = 89,
		[global::ProtoBuf.ProtoEnum(Name = @"BUA_BAO_VE_7_NGAY")]
		BUA_BAO_VE_7_NGAY = 90,
		[global::ProtoBuf.ProtoEnum(Name = @"BUA_BAO_VE_30_NGAY")]
		BUA_BAO_VE_30_NGAY = 91,
		/// <summary>
		/// THE_THU_THACH is 2094, while DIEM_THU_THACH just below holds 94. Both lie between E_MU
		/// (2000) and E_QUAN (3000).
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"THE_THU_THACH")]
		THE_THU_THACH = 2094,
		[global::ProtoBuf.ProtoEnum(Name = @"DIEM_THU_THACH")]
		DIEM_THU_THACH = 94,
		[global::ProtoBuf.ProtoEnum(Name = @"VE_CHIEN_TRUONG")]
		VE_CHIEN_TRUONG = 95,
		[global::ProtoBuf.ProtoEnum(Name = @"VE_DAI_CHIEN_BANG_HOI")]
		VE_DAI_CHIEN_BANG_HOI = 96,
		/// <summary>
		/// NUOC_RUA_TOI is 151 although it sits between 96 and 98. No member here uses 97.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"NUOC_RUA_TOI")]
		NUOC_RUA_TOI = 151,
		[global::ProtoBuf.ProtoEnum(Name = @"MAY_DO_DA_QUY")]
		MAY_DO_DA_QUY = 98,
		[global::ProtoBuf.ProtoEnum(Name = @"MAY_DO_DA_QUY_VIP")]
		MAY_DO_DA_QUY_VIP = 99,
		[global::ProtoBuf.ProtoEnum(Name = @"CHIA_KHOA")]
		CHIA_KHOA = 100,
		/// <summary>
		/// From SACH_NANG_TUYET_KI_BAC_SSS (101) to _C (106), the value rises as the grade letters
		/// go from SSS down to C. A numeric comparison therefore ranks SSS lowest.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"SACH_NANG_TUYET_KI_BAC_SSS")]
		SACH_NANG_TUYET_KI_BAC_SSS = 101,
		[global::ProtoBuf.ProtoEnum(Name = @"SACH_NANG_TUYET_KI_BAC_SS")]
		SACH_NANG_TUYET_KI_BAC_SS = 102,
		[global::ProtoBuf.ProtoEnum(Name = @"SACH_NANG_TUYET_KI_BAC_S")]
		SACH_NANG_TUYET_KI_BAC_S = 103,
		[global::ProtoBuf.ProtoEnum(Name = @"SACH_NANG_TUYET_KI_BAC_A")]
		SACH_NANG_TUYET_KI_BAC_A = 104,
		[global::ProtoBuf.ProtoEnum(Name = @"SACH_NANG_TUYET_KI_BAC_B")]
		SACH_NANG_TUYET_KI_BAC_B = 105,
		[global::ProtoBuf.ProtoEnum(Name = @"SACH_NANG_TUYET_KI_BAC_C")]
		SACH_NANG_TUYET_KI_BAC_C = 106,
		/// <summary>
		/// MANH_SACH_NANG_CAP_KI_NANG runs the other way: C is 111 and S is 114. Grade order and
		/// numeric order point in opposite directions for these two groups.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_SACH_NANG_CAP_KI_NANG_C")]
		MANH_SACH_NANG_CAP_KI_NANG_C = 111,
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_SACH_NANG_CAP_KI_NANG_B")]
		MANH_SACH_NANG_CAP_KI_NANG_B = 112,
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_SACH_NANG_CAP_KI_NANG_A")]
		MANH_SACH_NANG_CAP_KI_NANG_A = 113,
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_SACH_NANG_CAP_KI_NANG_S")]
		MANH_SACH_NANG_CAP_KI_NANG_S = 114,
		/// <summary>
		/// Only the B member of this MANH_SACH_NANG_TUYET_KI_BAC set is present, at 115.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_SACH_NANG_TUYET_KI_BAC_B")]
		MANH_SACH_NANG_TUYET_KI_BAC_B = 115,
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_CAI_TRANG_LUYEN_TRU")]
		MANH_CAI_TRANG_LUYEN_TRU = 116,
		/// <summary>
		/// MANH_CAI_TRANG_XA_TRU is 156, though it is listed between 116 and 117.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_CAI_TRANG_XA_TRU")]
		MANH_CAI_TRANG_XA_TRU = 156,
		[global::ProtoBuf.ProtoEnum(Name = @"SACH_TK_KHIEN_THUY_THAN")]
		SACH_TK_KHIEN_THUY_THAN = 117,
		[global::ProtoBuf.ProtoEnum(Name = @"SACH_TK_HOA_AN_DIET_QUY")]
		SACH_TK_HOA_AN_DIET_QUY = 118,
		[global::ProtoBuf.ProtoEnum(Name = @"HUYET_SYVAZA_HA_HUYEN")]
		HUYET_SYVAZA_HA_HUYEN = 119,
		[global::ProtoBuf.ProtoEnum(Name = @"HUYET_SYVAZA_QUY")]
		HUYET_SYVAZA_QUY = 120,
		/// <summary>
		/// SACH_TK_PHI_HUYET_LIEM (122) comes before SACH_THUC_TINH (121) in the source. Only the
		/// explicit numbers decide the order.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"SACH_TK_PHI_HUYET_LIEM")]
		SACH_TK_PHI_HUYET_LIEM = 122,
		[global::ProtoBuf.ProtoEnum(Name = @"SACH_THUC_TINH")]
		SACH_THUC_TINH = 121,
		/// <summary>
		/// DA_THUC_TINH through DA_QUY take 201 to 204, consecutive in source order.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"DA_THUC_TINH")]
		DA_THUC_TINH = 201,
		[global::ProtoBuf.ProtoEnum(Name = @"NHAT_LUAN_THIET")]
		NHAT_LUAN_THIET = 202,
		[global::ProtoBuf.ProtoEnum(Name = @"TUI_DA_QUY")]
		TUI_DA_QUY = 203,
		[global::ProtoBuf.ProtoEnum(Name = @"DA_QUY")]
		DA_QUY = 204,
		/// <summary>
		/// The MANH_ members here take 123 to 127 and then jump to 131. No member uses 128 to 130.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_GUTAROU_DONG_PHUC")]
		MANH_GUTAROU_DONG_PHUC = 123,
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_NGOC_NE_DON")]
		MANH_NGOC_NE_DON = 124,
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_NGOC_SAT_THUONG_CHI_MANG")]
		MANH_NGOC_SAT_THUONG_CHI_MANG = 125,
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_NGOC_PHAN_SAT_THUONG")]
		MANH_NGOC_PHAN_SAT_THUONG = 126,
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_NGOC_CHINH_XAC")]
		MANH_NGOC_CHINH_XAC = 127,
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_NGOC_KINH_NGHIEM")]
		MANH_NGOC_KINH_NGHIEM = 131,
		/// <summary>
		/// The RUONG_ members take 206 to 213, and no member uses 205.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"RUONG_DA_QUY")]
		RUONG_DA_QUY = 206,
		[global::ProtoBuf.ProtoEnum(Name = @"RUONG_DA_QUY_VIP")]
		RUONG_DA_QUY_VIP = 207,
		[global::ProtoBuf.ProtoEnum(Name = @"RUONG_BI_AN")]
		RUONG_BI_AN = 208,
		[global::ProtoBuf.ProtoEnum(Name = @"RUONG_BI_AN_VIP")]
		RUONG_BI_AN_VIP = 209,
		[global::ProtoBuf.ProtoEnum(Name = @"RUONG_MANH_SACH_NANG_CAP")]
		RUONG_MANH_SACH_NANG_CAP = 210,
		[global::ProtoBuf.ProtoEnum(Name = @"RUONG_DAC_BIET")]
		RUONG_DAC_BIET = 211,
		[global::ProtoBuf.ProtoEnum(Name = @"RUONG_SACH_NANG_CAP_TUYET_KI")]
		RUONG_SACH_NANG_CAP_TUYET_KI = 212,
		[global::ProtoBuf.ProtoEnum(Name = @"RUONG_MANH_TUI_TRANG_BI")]
		RUONG_MANH_TUI_TRANG_BI = 213,
		/// <summary>
		/// TUI_TRANG_BI_4X to _8X take 214 to 218, so the digit in each name rises by one with each
		/// value.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"TUI_TRANG_BI_4X")]
		TUI_TRANG_BI_4X = 214,
		[global::ProtoBuf.ProtoEnum(Name = @"TUI_TRANG_BI_5X")]
		TUI_TRANG_BI_5X = 215,
		[global::ProtoBuf.ProtoEnum(Name = @"TUI_TRANG_BI_6X")]
		TUI_TRANG_BI_6X = 216,
		[global::ProtoBuf.ProtoEnum(Name = @"TUI_TRANG_BI_7X")]
		TUI_TRANG_BI_7X = 217,
		[global::ProtoBuf.ProtoEnum(Name = @"TUI_TRANG_BI_8X")]
		TUI_TRANG_BI_8X = 218,
		[global::ProtoBuf.ProtoEnum(Name = @"TUI_NGOC")]
		TUI_NGOC = 220,
		[global::ProtoBuf.ProtoEnum(Name = @"HOP_QUA_NANG_DONG")]
		HOP_QUA_NANG_DONG = 221,
		/// <summary>
		/// TUI_TAN_THU is 28, a number free because THE_HUAN_LUYEN above uses 2028.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"TUI_TAN_THU")]
		TUI_TAN_THU = 28,
		[global::ProtoBuf.ProtoEnum(Name = @"TUI_MU")]
		TUI_MU = 38,
		/// <summary>
		/// TUI_NGOC_LV1 to LV7 reuse 43 to 49, the values of MUC_NUONG through GIAP_BO_HUNG.
		/// TUI_NGOC_LV0, by contrast, is 440.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"TUI_NGOC_LV1")]
		TUI_NGOC_LV1 = 43,
		[global::ProtoBuf.ProtoEnum(Name = @"TUI_NGOC_LV2")]
		TUI_NGOC_LV2 = 44,
		[global::ProtoBuf.ProtoEnum(Name = @"TUI_NGOC_LV3")]
		TUI_NGOC_LV3 = 45,
		[global::ProtoBuf.ProtoEnum(Name = @"TUI_NGOC_LV4")]
		TUI_NGOC_LV4 = 46,
		[global::ProtoBuf.ProtoEnum(Name = @"TUI_NGOC_LV5")]
		TUI_NGOC_LV5 = 47,
		[global::ProtoBuf.ProtoEnum(Name = @"TUI_NGOC_LV6")]
		TUI_NGOC_LV6 = 48,
		[global::ProtoBuf.ProtoEnum(Name = @"TUI_NGOC_LV7")]
		TUI_NGOC_LV7 = 49,
		/// <summary>
		/// TUI_TRANG_BI_60_SSS is 50, a value no other member here uses.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"TUI_TRANG_BI_60_SSS")]
		TUI_TRANG_BI_60_SSS = 50,
		/// <summary>
		/// RUONG_THUY_TRU (51) and RUONG_VIEM_TRU (52) share their numbers with the two
		/// BUA_KINH_NGHIEM day members.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"RUONG_THUY_TRU")]
		RUONG_THUY_TRU = 51,
		[global::ProtoBuf.ProtoEnum(Name = @"RUONG_VIEM_TRU")]
		RUONG_VIEM_TRU = 52,
		/// <summary>
		/// RUONG_MAY_MAN (60) and RUONG_TINH_XAO (61) share their numbers with the BUA_THU_LINH 7-
		/// and 30-day members.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"RUONG_MAY_MAN")]
		RUONG_MAY_MAN = 60,
		[global::ProtoBuf.ProtoEnum(Name = @"RUONG_TINH_XAO")]
		RUONG_TINH_XAO = 61,
		/// <summary>
		/// TRUNG_KIM_NGUU is 84 while TRUNG_KIM_NGUU_BOSS is 155, so the two are not adjacent.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"TRUNG_KIM_NGUU")]
		TRUNG_KIM_NGUU = 84,
		[global::ProtoBuf.ProtoEnum(Name = @"TRUNG_KIM_NGUU_BOSS")]
		TRUNG_KIM_NGUU_BOSS = 155,
		/// <summary>
		/// TRUNG_MANH_HO (85) and TRUNG_SU_TU (86) equal BUA_KINH_NGHIEM_3H and BUA_SUC_DANH_3H.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"TRUNG_MANH_HO")]
		TRUNG_MANH_HO = 85,
		[global::ProtoBuf.ProtoEnum(Name = @"TRUNG_SU_TU")]
		TRUNG_SU_TU = 86,
		/// <summary>
		/// TRUNG_BACH_HO, TRUNG_VIEM_BAO and HOP_TIEP_TE take 108 to 110, just below the MANH_SACH
		/// group at 111.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"TRUNG_BACH_HO")]
		TRUNG_BACH_HO = 108,
		[global::ProtoBuf.ProtoEnum(Name = @"TRUNG_VIEM_BAO")]
		TRUNG_VIEM_BAO = 109,
		[global::ProtoBuf.ProtoEnum(Name = @"HOP_TIEP_TE")]
		HOP_TIEP_TE = 110,
		/// <summary>
		/// These four take 223 to 226. No member uses 222.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"TUI_QUA_TIM")]
		TUI_QUA_TIM = 223,
		[global::ProtoBuf.ProtoEnum(Name = @"HOP_QUA_KAKASHI")]
		HOP_QUA_KAKASHI = 224,
		[global::ProtoBuf.ProtoEnum(Name = @"CAPSULE_KI_BI")]
		CAPSULE_KI_BI = 225,
		[global::ProtoBuf.ProtoEnum(Name = @"CAPSULE_KIBI_VIP")]
		CAPSULE_KIBI_VIP = 226,
		/// <summary>
		/// MANH_RUONG_HOAN_MY and MANH_SACH_KI_NANG take 235 and 236.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_RUONG_HOAN_MY")]
		MANH_RUONG_HOAN_MY = 235,
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_SACH_KI_NANG")]
		MANH_SACH_KI_NANG = 236,
		/// <summary>
		/// SACH_KI_NANG is 39, the same as QUA_TAO.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"SACH_KI_NANG")]
		SACH_KI_NANG = 39,
		/// <summary>
		/// VE_TANG_KIM_CUONG is 29, the same as SHAIRINGAN.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"VE_TANG_KIM_CUONG")]
		VE_TANG_KIM_CUONG = 29,
		/// <summary>
		/// TAY_KI_NANG is 31, the same as THE_X2_VANG.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"TAY_KI_NANG")]
		TAY_KI_NANG = 31,
		/// <summary>
		/// The two RUONG_ members take 147 and 148.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"RUONG_HON_THIET_SO")]
		RUONG_HON_THIET_SO = 147,
		[global::ProtoBuf.ProtoEnum(Name = @"RUONG_LUYEN_COT_DON_LV1")]
		RUONG_LUYEN_COT_DON_LV1 = 148,
		/// <summary>
		/// The three VE_CHUYEN_HOA members take 241 to 243.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"VE_CHUYEN_HOA_SO_CAP")]
		VE_CHUYEN_HOA_SO_CAP = 241,
		[global::ProtoBuf.ProtoEnum(Name = @"VE_CHUYEN_HOA_TRUNG_CAP")]
		VE_CHUYEN_HOA_TRUNG_CAP = 242,
		[global::ProtoBuf.ProtoEnum(Name = @"VE_CHUYEN_HOA_CAO_CAP")]
		VE_CHUYEN_HOA_CAO_CAP = 243,
		/// <summary>
		/// THE_CHUYEN_HOA_TRANG_BI is 50010. As a varint it needs three bytes, because every value
		/// from 16384 up does.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"THE_CHUYEN_HOA_TRANG_BI")]
		THE_CHUYEN_HOA_TRANG_BI = 50010,
		/// <summary>
		/// GIAY_MAU through TUI_XU take 245 to 251, one apart. No member uses 244.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"GIAY_MAU")]
		GIAY_MAU = 245,
		[global::ProtoBuf.ProtoEnum(Name = @"KEO_DAN")]
		KEO_DAN = 246,
		[global::ProtoBuf.ProtoEnum(Name = @"LO_KIM_TUYEN")]
		LO_KIM_TUYEN = 247,
		[global::ProtoBuf.ProtoEnum(Name = @"TUI_NGUYEN_LIEU_THUONG")]
		TUI_NGUYEN_LIEU_THUONG = 248,
		[global::ProtoBuf.ProtoEnum(Name = @"TUI_NGUYEN_LIEU_VIP")]
		TUI_NGUYEN_LIEU_VIP = 249,
		[global::ProtoBuf.ProtoEnum(Name = @"TUI_RYO")]
		TUI_RYO = 250,
		[global::ProtoBuf.ProtoEnum(Name = @"TUI_XU")]
		TUI_XU = 251,
		/// <summary>
		/// THE_X2_BAC, _X4_BAC and _X8_BAC take 252 to 254, one apart, even though the multipliers
		/// in their names double.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"THE_X2_BAC")]
		THE_X2_BAC = 252,
		[global::ProtoBuf.ProtoEnum(Name = @"THE_X4_BAC")]
		THE_X4_BAC = 253,
		[global::ProtoBuf.ProtoEnum(Name = @"THE_X8_BAC")]
		THE_X8_BAC = 254,
		/// <summary>
		/// The four VE_TINH members take 255 to 258. 255 is the last value below 256, where the low
		/// varint byte wraps, but each value here still takes two bytes.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"VE_TINH_SINH_LUC")]
		VE_TINH_SINH_LUC = 255,
		[global::ProtoBuf.ProtoEnum(Name = @"VE_TINH_SUC_MANH")]
		VE_TINH_SUC_MANH = 256,
		[global::ProtoBuf.ProtoEnum(Name = @"VE_TINH_PHONG_THU")]
		VE_TINH_PHONG_THU = 257,
		[global::ProtoBuf.ProtoEnum(Name = @"VE_TINH_NANG_LUONG")]
		VE_TINH_NANG_LUONG = 258,
		/// <summary>
		/// NGOC_RONG_n_SAO equals 258 + n. For example, the 3 member is 258 + 3 = 261.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"NGOC_RONG_1_SAO")]
		NGOC_RONG_1_SAO = 259,
		[global::ProtoBuf.ProtoEnum(Name = @"NGOC_RONG_2_SAO")]
		NGOC_RONG_2_SAO = 260,
		[global::ProtoBuf.ProtoEnum(Name = @"NGOC_RONG_3_SAO")]
		NGOC_RONG_3_SAO = 261,
		[global::ProtoBuf.ProtoEnum(Name = @"NGOC_RONG_4_SAO")]
		NGOC_RONG_4_SAO = 262,
		[global::ProtoBuf.ProtoEnum(Name = @"NGOC_RONG_5_SAO")]
		NGOC_RONG_5_SAO = 263,
		[global::ProtoBuf.ProtoEnum(Name = @"NGOC_RONG_6_SAO")]
		NGOC_RONG_6_SAO = 264,
		[global::ProtoBuf.ProtoEnum(Name = @"NGOC_RONG_7_SAO")]
		NGOC_RONG_7_SAO = 265,
		/// <summary>
		/// THE_DOI_TEN is 32, the same as THE_X4_VANG. No member uses 266.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"THE_DOI_TEN")]
		THE_DOI_TEN = 32,
		/// <summary>
		/// The two members here take 267 and 268. No member uses 269.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"THE_DOI_SKILL_DE_TU")]
		THE_DOI_SKILL_DE_TU = 267,
		[global::ProtoBuf.ProtoEnum(Name = @"THE_TAY_TIEM_NANG_DE_TU")]
		THE_TAY_TIEM_NANG_DE_TU = 268,
		[global::ProtoBuf.ProtoEnum(Name = @"HUYET_THACH")]
		HUYET_THACH = 270,
		[global::ProtoBuf.ProtoEnum(Name = @"DE_TU_DAN")]
		DE_TU_DAN = 271,
		[global::ProtoBuf.ProtoEnum(Name = @"THE_X2_EXP_DE_TU")]
		THE_X2_EXP_DE_TU = 272,
		[global::ProtoBuf.ProtoEnum(Name = @"THE_DOI_NOI_TAI_DE_TU")]
		THE_DOI_NOI_TAI_DE_TU = 273,
		[global::ProtoBuf.ProtoEnum(Name = @"THE_DE_TU")]
		THE_DE_TU = 274,
		/// <summary>
		/// NGOC_RONG_n_SAO_DEN equals 274 + n, so 1 gives 275 and 7 gives 281.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"NGOC_RONG_1_SAO_DEN")]
		NGOC_RONG_1_SAO_DEN = 275,
		[global::ProtoBuf.ProtoEnum(Name = @"NGOC_RONG_2_SAO_DEN")]
		NGOC_RONG_2_SAO_DEN = 276,
		[global::ProtoBuf.ProtoEnum(Name = @"NGOC_RONG_3_SAO_DEN")]
		NGOC_RONG_3_SAO_DEN = 277,
		[global::ProtoBuf.ProtoEnum(Name = @"NGOC_RONG_4_SAO_DEN")]
		NGOC_RONG_4_SAO_DEN = 278,
		[global::ProtoBuf.ProtoEnum(Name = @"NGOC_RONG_5_SAO_DEN")]
		NGOC_RONG_5_SAO_DEN = 279,
		[global::ProtoBuf.ProtoEnum(Name = @"NGOC_RONG_6_SAO_DEN")]
		NGOC_RONG_6_SAO_DEN = 280,
		[global::ProtoBuf.ProtoEnum(Name = @"NGOC_RONG_7_SAO_DEN")]
		NGOC_RONG_7_SAO_DEN = 281,
		/// <summary>
		/// DAU_THAN_n equals 281 + n, so DAU_THAN_9 is 290.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"DAU_THAN_1")]
		DAU_THAN_1 = 282,
		[global::ProtoBuf.ProtoEnum(Name = @"DAU_THAN_2")]
		DAU_THAN_2 = 283,
		[global::ProtoBuf.ProtoEnum(Name = @"DAU_THAN_3")]
		DAU_THAN_3 = 284,
		[global::ProtoBuf.ProtoEnum(Name = @"DAU_THAN_4")]
		DAU_THAN_4 = 285,
		[global::ProtoBuf.ProtoEnum(Name = @"DAU_THAN_5")]
		DAU_THAN_5 = 286,
		[global::ProtoBuf.ProtoEnum(Name = @"DAU_THAN_6")]
		DAU_THAN_6 = 287,
		[global::ProtoBuf.ProtoEnum(Name = @"DAU_THAN_7")]
		DAU_THAN_7 = 288,
		[global::ProtoBuf.ProtoEnum(Name = @"DAU_THAN_8")]
		DAU_THAN_8 = 289,
		[global::ProtoBuf.ProtoEnum(Name = @"DAU_THAN_9")]
		DAU_THAN_9 = 290,
		/// <summary>
		/// THE_BIEN_DOI is 292. No member uses 291.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"THE_BIEN_DOI")]
		THE_BIEN_DOI = 292,
		[global::ProtoBuf.ProtoEnum(Name = @"THE_DOI_TEN_DE_TU")]
		THE_DOI_TEN_DE_TU = 293,
		[global::ProtoBuf.ProtoEnum(Name = @"NUOC_TANG_LUC_DE_TU")]
		NUOC_TANG_LUC_DE_TU = 294,
		[global::ProtoBuf.ProtoEnum(Name = @"SUA_DAU_DE_TU")]
		SUA_DAU_DE_TU = 295,
		[global::ProtoBuf.ProtoEnum(Name = @"GIAP_KIM_CUONG")]
		GIAP_KIM_CUONG = 296,
		[global::ProtoBuf.ProtoEnum(Name = @"BUA_EXP_DE_TU")]
		BUA_EXP_DE_TU = 297,
		[global::ProtoBuf.ProtoEnum(Name = @"BUA_TANG_TAN_CONG_DE_TU")]
		BUA_TANG_TAN_CONG_DE_TU = 298,
		[global::ProtoBuf.ProtoEnum(Name = @"BUA_GIAM_SAT_THUONG_DE_TU")]
		BUA_GIAM_SAT_THUONG_DE_TU = 299,
		/// <summary>
		/// THE_X2/X4/X8_SUC_MANH take 301 to 303, and the _DE variants take 305 to 307. No member
		/// uses 304.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"THE_X2_SUC_MANH")]
		THE_X2_SUC_MANH = 301,
		[global::ProtoBuf.ProtoEnum(Name = @"THE_X4_SUC_MANH")]
		THE_X4_SUC_MANH = 302,
		[global::ProtoBuf.ProtoEnum(Name = @"THE_X8_SUC_MANH")]
		THE_X8_SUC_MANH = 303,
		[global::ProtoBuf.ProtoEnum(Name = @"THE_X2_SUC_MANH_DE")]
		THE_X2_SUC_MANH_DE = 305,
		[global::ProtoBuf.ProtoEnum(Name = @"THE_X4_SUC_MANH_DE")]
		THE_X4_SUC_MANH_DE = 306,
		[global::ProtoBuf.ProtoEnum(Name = @"THE_X8_SUC_MANH_DE")]
		THE_X8_SUC_MANH_DE = 307,
		/// <summary>
		/// NRO_HAC_AM_nS equals 310 + n, so 1S is 311 and 7S is 317.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"NRO_HAC_AM_1S")]
		NRO_HAC_AM_1S = 311,
		[global::ProtoBuf.ProtoEnum(Name = @"NRO_HAC_AM_2S")]
		NRO_HAC_AM_2S = 312,
		[global::ProtoBuf.ProtoEnum(Name = @"NRO_HAC_AM_3S")]
		NRO_HAC_AM_3S = 313,
		[global::ProtoBuf.ProtoEnum(Name = @"NRO_HAC_AM_4S")]
		NRO_HAC_AM_4S = 314,
		[global::ProtoBuf.ProtoEnum(Name = @"NRO_HAC_AM_5S")]
		NRO_HAC_AM_5S = 315,
		[global::ProtoBuf.ProtoEnum(Name = @"NRO_HAC_AM_6S")]
		NRO_HAC_AM_6S = 316,
		[global::ProtoBuf.ProtoEnum(Name = @"NRO_HAC_AM_7S")]
		NRO_HAC_AM_7S = 317,
		/// <summary>
		/// MANH_DAI_NGU is 350, alone between 317 and 401.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_DAI_NGU")]
		MANH_DAI_NGU = 350,
		/// <summary>
		/// The eight members from TUI_MANH_HOP_QUA to MANH_SUPER_BROLY take 401 to 408.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"TUI_MANH_HOP_QUA")]
		TUI_MANH_HOP_QUA = 401,
		[global::ProtoBuf.ProtoEnum(Name = @"HOP_QUA_MADARA")]
		HOP_QUA_MADARA = 402,
		[global::ProtoBuf.ProtoEnum(Name = @"HOP_QUA_SUPER_BROLY")]
		HOP_QUA_SUPER_BROLY = 403,
		[global::ProtoBuf.ProtoEnum(Name = @"RUONG_KHO_BAU_BROLY")]
		RUONG_KHO_BAU_BROLY = 404,
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_HOP_QUA_SUPER_BROLY")]
		MANH_HOP_QUA_SUPER_BROLY = 405,
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_HOP_QUA_MABU")]
		MANH_HOP_QUA_MABU = 406,
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_MABU")]
		MANH_MABU = 407,
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_SUPER_BROLY")]
		MANH_SUPER_BROLY = 408,
		/// <summary>
		/// SACH_TIEM_NANG is 37, though it is listed among values above 400.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"SACH_TIEM_NANG")]
		SACH_TIEM_NANG = 37,
		/// <summary>
		/// RADAR_DO_NR_NAMEK is 410, and NGOC_NAMEK_n_SAO equals 410 + n.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"RADAR_DO_NR_NAMEK")]
		RADAR_DO_NR_NAMEK = 410,
		[global::ProtoBuf.ProtoEnum(Name = @"NGOC_NAMEK_1_SAO")]
		NGOC_NAMEK_1_SAO = 411,
		[global::ProtoBuf.ProtoEnum(Name = @"NGOC_NAMEK_2_SAO")]
		NGOC_NAMEK_2_SAO = 412,
		[global::ProtoBuf.ProtoEnum(Name = @"NGOC_NAMEK_3_SAO")]
		NGOC_NAMEK_3_SAO = 413,
		[global::ProtoBuf.ProtoEnum(Name = @"NGOC_NAMEK_4_SAO")]
		NGOC_NAMEK_4_SAO = 414,
		[global::ProtoBuf.ProtoEnum(Name = @"NGOC_NAMEK_5_SAO")]
		NGOC_NAMEK_5_SAO = 415,
		[global::ProtoBuf.ProtoEnum(Name = @"NGOC_NAMEK_6_SAO")]
		NGOC_NAMEK_6_SAO = 416,
		[global::ProtoBuf.ProtoEnum(Name = @"NGOC_NAMEK_7_SAO")]
		NGOC_NAMEK_7_SAO = 417,
		/// <summary>
		/// TUI_NGOC_LV0 is 440, apart from TUI_NGOC_LV1 to LV7, which use 43 to 49.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"TUI_NGOC_LV0")]
		TUI_NGOC_LV0 = 440,
		/// <summary>
		/// SACH_MO_TUYET_KI members take 501 to 524. Each of the MANH_SACH_TUYET_KI members at 601
		/// to 624 is 100 higher, in the same list position. The suffixes do not match name for name
		/// at 523/524 against 623/624, so pairing by number and pairing by suffix give different
		/// results there.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"SACH_MO_TUYET_KI_SUPER_KAMEJOKO")]
		SACH_MO_TUYET_KI_SUPER_KAMEJOKO = 501,
		[global::ProtoBuf.ProtoEnum(Name = @"SACH_MO_TUYET_KI_KHIEN_NANG_LUONG")]
		SACH_MO_TUYET_KI_KHIEN_NANG_LUONG = 502,
		[global::ProtoBuf.ProtoEnum(Name = @"SACH_MO_TUYET_KI_KAIOKEN")]
		SACH_MO_TUYET_KI_KAIOKEN = 503,
		[global::ProtoBuf.ProtoEnum(Name = @"SACH_MO_TUYET_KI_HOA_KHI_KHONG_LO")]
		SACH_MO_TUYET_KI_HOA_KHI_KHONG_LO = 504,
		[global::ProtoBuf.ProtoEnum(Name = @"SACH_MO_TUYET_KI_TROI")]
		SACH_MO_TUYET_KI_TROI = 505,
		[global::ProtoBuf.ProtoEnum(Name = @"SACH_MO_TUYET_KI_GENKIDAMA")]
		SACH_MO_TUYET_KI_GENKIDAMA = 506,
		[global::ProtoBuf.ProtoEnum(Name = @"SACH_MO_TUYET_KI_FINAL_EXPLOSION")]
		SACH_MO_TUYET_KI_FINAL_EXPLOSION = 507,
		[global::ProtoBuf.ProtoEnum(Name = @"SACH_MO_TUYET_KI_BEAM_CANNON")]
		SACH_MO_TUYET_KI_BEAM_CANNON = 508,
		[global::ProtoBuf.ProtoEnum(Name = @"SACH_MO_TUYET_KI_DICH_CHUYEN_TUC_THOI")]
		SACH_MO_TUYET_KI_DICH_CHUYEN_TUC_THOI = 509,
		[global::ProtoBuf.ProtoEnum(Name = @"SACH_MO_TUYET_KI_KHI_CONG_PHAO")]
		SACH_MO_TUYET_KI_KHI_CONG_PHAO = 510,
		[global::ProtoBuf.ProtoEnum(Name = @"SACH_MO_TUYET_KI_MA_PHONG_BA")]
		SACH_MO_TUYET_KI_MA_PHONG_BA = 511,
		[global::ProtoBuf.ProtoEnum(Name = @"SACH_MO_TUYET_KI_DAM_DRAGON")]
		SACH_MO_TUYET_KI_DAM_DRAGON = 512,
		[global::ProtoBuf.ProtoEnum(Name = @"SACH_MO_TUYET_KI_DEATH_REVENGE")]
		SACH_MO_TUYET_KI_DEATH_REVENGE = 513,
		[global::ProtoBuf.ProtoEnum(Name = @"SACH_MO_TUYET_KI_HUY_DIET")]
		SACH_MO_TUYET_KI_HUY_DIET = 514,
		[global::ProtoBuf.ProtoEnum(Name = @"SACH_MO_TUYET_KI_PHAN_THAN")]
		SACH_MO_TUYET_KI_PHAN_THAN = 515,
		[global::ProtoBuf.ProtoEnum(Name = @"SACH_MO_TUYET_KI_TANG_HINH")]
		SACH_MO_TUYET_KI_TANG_HINH = 516,
		[global::ProtoBuf.ProtoEnum(Name = @"SACH_MO_TUYET_KI_SUPER_NOVA")]
		SACH_MO_TUYET_KI_SUPER_NOVA = 517,
		[global::ProtoBuf.ProtoEnum(Name = @"SACH_MO_TUYET_KI_DE_TRUNG")]
		SACH_MO_TUYET_KI_DE_TRUNG = 518,
		[global::ProtoBuf.ProtoEnum(Name = @"SACH_MO_TUYET_KI_HOA_KHI_KHONG_LO2")]
		SACH_MO_TUYET_KI_HOA_KHI_KHONG_LO2 = 519,
		[global::ProtoBuf.ProtoEnum(Name = @"SACH_MO_TUYET_KI_HOA_KHONG_LO2")]
		SACH_MO_TUYET_KI_HOA_KHONG_LO2 = 520,
		[global::ProtoBuf.ProtoEnum(Name = @"SACH_MO_TUYET_KI_SFINAL_EXPLOSION")]
		SACH_MO_TUYET_KI_SFINAL_EXPLOSION = 521,
		[global::ProtoBuf.ProtoEnum(Name = @"SACH_MO_TUYET_KI_SBEAM_CANNON")]
		SACH_MO_TUYET_KI_SBEAM_CANNON = 522,
		[global::ProtoBuf.ProtoEnum(Name = @"SACH_MO_TUYET_KI_HOA_KHONG_LO3")]
		SACH_MO_TUYET_KI_HOA_KHONG_LO3 = 523,
		[global::ProtoBuf.ProtoEnum(Name = @"SACH_MO_TUYET_KI_HOA_KHI_KHONG_LO3")]
		SACH_MO_TUYET_KI_HOA_KHI_KHONG_LO3 = 524,
		/// <summary>
		/// This second SACH_MO_TUYET_KI run takes 551 to 562. Its MANH_ partners are 651 to 662,
		/// again 100 higher.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"SACH_MO_TUYET_KI_TANG_KINH_NGHIEM")]
		SACH_MO_TUYET_KI_TANG_KINH_NGHIEM = 551,
		[global::ProtoBuf.ProtoEnum(Name = @"SACH_MO_TUYET_KI_TANG_BAC")]
		SACH_MO_TUYET_KI_TANG_BAC = 552,
		[global::ProtoBuf.ProtoEnum(Name = @"SACH_MO_TUYET_KI_SAT_THUONG_DANH_QUAI")]
		SACH_MO_TUYET_KI_SAT_THUONG_DANH_QUAI = 553,
		[global::ProtoBuf.ProtoEnum(Name = @"SACH_MO_TUYET_KI_TI_LE_CHI_MANG")]
		SACH_MO_TUYET_KI_TI_LE_CHI_MANG = 554,
		[global::ProtoBuf.ProtoEnum(Name = @"SACH_MO_TUYET_KI_SUC_DANH")]
		SACH_MO_TUYET_KI_SUC_DANH = 555,
		[global::ProtoBuf.ProtoEnum(Name = @"SACH_MO_TUYET_KI_THE_LUC")]
		SACH_MO_TUYET_KI_THE_LUC = 556,
		[global::ProtoBuf.ProtoEnum(Name = @"SACH_MO_TUYET_KI_NE_DON")]
		SACH_MO_TUYET_KI_NE_DON = 557,
		[global::ProtoBuf.ProtoEnum(Name = @"SACH_MO_TUYET_KI_SAT_THUONG_CHI_MANG")]
		SACH_MO_TUYET_KI_SAT_THUONG_CHI_MANG = 558,
		[global::ProtoBuf.ProtoEnum(Name = @"SACH_MO_TUYET_KI_SIEU_THE_LUC")]
		SACH_MO_TUYET_KI_SIEU_THE_LUC = 559,
		[global::ProtoBuf.ProtoEnum(Name = @"SACH_MO_TUYET_KI_NE_HIEU_UNG")]
		SACH_MO_TUYET_KI_NE_HIEU_UNG = 560,
		[global::ProtoBuf.ProtoEnum(Name = @"SACH_MO_TUYET_KI_XUYEN_GIAP")]
		SACH_MO_TUYET_KI_XUYEN_GIAP = 561,
		[global::ProtoBuf.ProtoEnum(Name = @"SACH_MO_TUYET_KI_GIAP")]
		SACH_MO_TUYET_KI_GIAP = 562,
		/// <summary>
		/// The two SACH_TUYET_KI tang members take 564 and 565. No member uses 563.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"SACH_TUYET_KI_TANG_KI")]
		SACH_TUYET_KI_TANG_KI = 564,
		[global::ProtoBuf.ProtoEnum(Name = @"SACH_TUYET_KI_SIEU_TANG_KI")]
		SACH_TUYET_KI_SIEU_TANG_KI = 565,
		/// <summary>
		/// SACH_TUYET_KI_SIEU_CAP1 to CAP3 take 591 to 593.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"SACH_TUYET_KI_SIEU_CAP1")]
		SACH_TUYET_KI_SIEU_CAP1 = 591,
		[global::ProtoBuf.ProtoEnum(Name = @"SACH_TUYET_KI_SIEU_CAP2")]
		SACH_TUYET_KI_SIEU_CAP2 = 592,
		[global::ProtoBuf.ProtoEnum(Name = @"SACH_TUYET_KI_SIEU_CAP3")]
		SACH_TUYET_KI_SIEU_CAP3 = 593,
		/// <summary>
		/// From here the MANH_SACH_TUYET_KI members mirror the SACH_ runs at +100, starting with
		/// 601.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_SACH_TUYET_KI_SUPERKAME")]
		MANH_SACH_TUYET_KI_SUPERKAME = 601,
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_SACH_TUYET_KI_KHIEN_NANG_LUONG")]
		MANH_SACH_TUYET_KI_KHIEN_NANG_LUONG = 602,
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_SACH_TUYET_KI_KAIOKEN")]
		MANH_SACH_TUYET_KI_KAIOKEN = 603,
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_SACH_TUYET_KI_HOA_KHI")]
		MANH_SACH_TUYET_KI_HOA_KHI = 604,
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_SACH_TUYET_KI_TROI")]
		MANH_SACH_TUYET_KI_TROI = 605,
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_SACH_TUYET_KI_GENKIDAMA")]
		MANH_SACH_TUYET_KI_GENKIDAMA = 606,
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_SACH_TUYET_KI_FINAL_EXPLOSION")]
		MANH_SACH_TUYET_KI_FINAL_EXPLOSION = 607,
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_SACH_TUYET_KI_BEAM_CANNON")]
		MANH_SACH_TUYET_KI_BEAM_CANNON = 608,
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_SACH_TUYET_KI_DICH_CHUYEN_TUC_THOI")]
		MANH_SACH_TUYET_KI_DICH_CHUYEN_TUC_THOI = 609,
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_SACH_TUYET_KI_KHI_CONG_PHAO")]
		MANH_SACH_TUYET_KI_KHI_CONG_PHAO = 610,
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_SACH_TUYET_KI_MA_PHONG_BA")]
		MANH_SACH_TUYET_KI_MA_PHONG_BA = 611,
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_SACH_TUYET_KI_DAM_DRAGON")]
		MANH_SACH_TUYET_KI_DAM_DRAGON = 612,
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_SACH_TUYET_KI_DEATH_REVENGE")]
		MANH_SACH_TUYET_KI_DEATH_REVENGE = 613,
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_SACH_TUYET_KI_HUY_DIET")]
		MANH_SACH_TUYET_KI_HUY_DIET = 614,
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_SACH_TUYET_KI_PHAN_THAN")]
		MANH_SACH_TUYET_KI_PHAN_THAN = 615,
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_SACH_TUYET_KI_TANG_HINH")]
		MANH_SACH_TUYET_KI_TANG_HINH = 616,
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_SACH_TUYET_KI_SUPER_NOVA")]
		MANH_SACH_TUYET_KI_SUPER_NOVA = 617,
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_SACH_TUYET_KI_DE_TRUNG")]
		MANH_SACH_TUYET_KI_DE_TRUNG = 618,
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_SACH_TUYET_KI_HOA_KHI2")]
		MANH_SACH_TUYET_KI_HOA_KHI2 = 619,
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_SACH_TUYET_KI_HOA_KHONGLO2")]
		MANH_SACH_TUYET_KI_HOA_KHONGLO2 = 620,
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_SACH_TUYET_KI_SFINAL_EXPLOSION")]
		MANH_SACH_TUYET_KI_SFINAL_EXPLOSION = 621,
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_SACH_TUYET_KI_SBEAM_CANNON")]
		MANH_SACH_TUYET_KI_SBEAM_CANNON = 622,
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_SACH_TUYET_KI_HOA_KHI3")]
		MANH_SACH_TUYET_KI_HOA_KHI3 = 623,
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_SACH_TUYET_KI_HOA_KHONGLO3")]
		MANH_SACH_TUYET_KI_HOA_KHONGLO3 = 624,
		/// <summary>
		/// This run takes 651 to 662. At 655 the suffix is TAN_CONG, while 555 above is SUC_DANH.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_SACH_TUYET_KI_KINH_NGHIEM")]
		MANH_SACH_TUYET_KI_KINH_NGHIEM = 651,
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_SACH_TUYET_KI_TANG_BAC")]
		MANH_SACH_TUYET_KI_TANG_BAC = 652,
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_SACH_TUYET_KI_SAT_THUONG_DANH_QUAI")]
		MANH_SACH_TUYET_KI_SAT_THUONG_DANH_QUAI = 653,
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_SACH_TUYET_KI_TI_LE_CHI_MANG")]
		MANH_SACH_TUYET_KI_TI_LE_CHI_MANG = 654,
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_SACH_TUYET_KI_TAN_CONG")]
		MANH_SACH_TUYET_KI_TAN_CONG = 655,
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_SACH_TUYET_KI_THE_LUC")]
		MANH_SACH_TUYET_KI_THE_LUC = 656,
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_SACH_TUYET_KI_NE_DON")]
		MANH_SACH_TUYET_KI_NE_DON = 657,
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_SACH_TUYET_KI_SAT_THUONG_CHI_MANG")]
		MANH_SACH_TUYET_KI_SAT_THUONG_CHI_MANG = 658,
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_SACH_TUYET_KI_SIEU_THE_LUC")]
		MANH_SACH_TUYET_KI_SIEU_THE_LUC = 659,
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_SACH_TUYET_KI_NE_HIEU_UNG")]
		MANH_SACH_TUYET_KI_NE_HIEU_UNG = 660,
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_SACH_TUYET_KI_XUYEN_GIAP")]
		MANH_SACH_TUYET_KI_XUYEN_GIAP = 661,
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_SACH_TUYET_KI_GIAP")]
		MANH_SACH_TUYET_KI_GIAP = 662,
		/// <summary>
		/// The two MANH_ tang members take 664 and 665. No member uses 663.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_SACH_TUYET_KI_TANG_KI")]
		MANH_SACH_TUYET_KI_TANG_KI = 664,
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_SACH_TUYET_KI_SIEU_TANG_KI")]
		MANH_SACH_TUYET_KI_SIEU_TANG_KI = 665,
		/// <summary>
		/// The three MANH_ SIEU_CAP members take 691 to 693, each 100 above 591 to 593.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_SACH_TUYET_KI_SIEU_CAP1")]
		MANH_SACH_TUYET_KI_SIEU_CAP1 = 691,
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_SACH_TUYET_KI_SIEU_CAP2")]
		MANH_SACH_TUYET_KI_SIEU_CAP2 = 692,
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_SACH_TUYET_KI_SIEU_CAP3")]
		MANH_SACH_TUYET_KI_SIEU_CAP3 = 693,
		/// <summary>
		/// TRUNG_THU_CUNG is 800, alone between 693 and 901.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"TRUNG_THU_CUNG")]
		TRUNG_THU_CUNG = 800,
		/// <summary>
		/// EQUIP_nX_NGAU_NHIEN equals 900 + n, so EQUIP_8X_NGAU_NHIEN is 908.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"EQUIP_1X_NGAU_NHIEN")]
		EQUIP_1X_NGAU_NHIEN = 901,
		[global::ProtoBuf.ProtoEnum(Name = @"EQUIP_2X_NGAU_NHIEN")]
		EQUIP_2X_NGAU_NHIEN = 902,
		[global::ProtoBuf.ProtoEnum(Name = @"EQUIP_3X_NGAU_NHIEN")]
		EQUIP_3X_NGAU_NHIEN = 903,
		[global::ProtoBuf.ProtoEnum(Name = @"EQUIP_4X_NGAU_NHIEN")]
		EQUIP_4X_NGAU_NHIEN = 904,
		[global::ProtoBuf.ProtoEnum(Name = @"EQUIP_5X_NGAU_NHIEN")]
		EQUIP_5X_NGAU_NHIEN = 905,
		[global::ProtoBuf.ProtoEnum(Name = @"EQUIP_6X_NGAU_NHIEN")]
		EQUIP_6X_NGAU_NHIEN = 906,
		[global::ProtoBuf.ProtoEnum(Name = @"EQUIP_7X_NGAU_NHIEN")]
		EQUIP_7X_NGAU_NHIEN = 907,
		[global::ProtoBuf.ProtoEnum(Name = @"EQUIP_8X_NGAU_NHIEN")]
		EQUIP_8X_NGAU_NHIEN = 908,
		/// <summary>
		/// E_VU_KHI to E_NGOC_KHAM go from 1000 to 14000 in steps of 1000. A value between two
		/// steps is not named by these members, and (ItemType)1500 prints as "1500". Members such
		/// as 2028 and 6667 fall inside these gaps, so a test like value &gt;= E_MU &amp;&amp;
		/// value &lt; E_QUAN also matches THE_HUAN_LUYEN.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"E_VU_KHI")]
		E_VU_KHI = 1000,
		[global::ProtoBuf.ProtoEnum(Name = @"E_MU")]
		E_MU = 2000,
		[global::ProtoBuf.ProtoEnum(Name = @"E_QUAN")]
		E_QUAN = 3000,
		[global::ProtoBuf.ProtoEnum(Name = @"E_AO")]
		E_AO = 4000,
		[global::ProtoBuf.ProtoEnum(Name = @"E_GIAY")]
		E_GIAY = 5000,
		[global::ProtoBuf.ProtoEnum(Name = @"E_NHAN")]
		E_NHAN = 6000,
		[global::ProtoBuf.ProtoEnum(Name = @"E_GANG")]
		E_GANG = 7000,
		[global::ProtoBuf.ProtoEnum(Name = @"E_NGOC")]
		E_NGOC = 8000,
		[global::ProtoBuf.ProtoEnum(Name = @"E_AO_CHOANG")]
		E_AO_CHOANG = 9000,
		[global::ProtoBuf.ProtoEnum(Name = @"E_TRANG_PHUC")]
		E_TRANG_PHUC = 10000,
		[global::ProtoBuf.ProtoEnum(Name = @"E_PET")]
		E_PET = 11000,
		[global::ProtoBuf.ProtoEnum(Name = @"E_THU_CUOI")]
		E_THU_CUOI = 12000,
		[global::ProtoBuf.ProtoEnum(Name = @"E_DANH_HIEU")]
		E_DANH_HIEU = 13000,
		[global::ProtoBuf.ProtoEnum(Name = @"E_NGOC_KHAM")]
		E_NGOC_KHAM = 14000,
		/// <summary>
		/// VAT_PHAM_SU_KIEN_TET_1 to _8 take 15001 to 15008. _9 is 15010 and _10 is 15014, so the
		/// suffix matches value minus 15000 only up to 8.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"VAT_PHAM_SU_KIEN_TET_1")]
		VAT_PHAM_SU_KIEN_TET_1 = 15001,
		[global::ProtoBuf.ProtoEnum(Name = @"VAT_PHAM_SU_KIEN_TET_2")]
		VAT_PHAM_SU_KIEN_TET_2 = 15002,
		[global::ProtoBuf.ProtoEnum(Name = @"VAT_PHAM_SU_KIEN_TET_3")]
		VAT_PHAM_SU_KIEN_TET_3 = 15003,
		[global::ProtoBuf.ProtoEnum(Name = @"VAT_PHAM_SU_KIEN_TET_4")]
		VAT_PHAM_SU_KIEN_TET_4 = 15004,
		[global::ProtoBuf.ProtoEnum(Name = @"VAT_PHAM_SU_KIEN_TET_5")]
		VAT_PHAM_SU_KIEN_TET_5 = 15005,
		[global::ProtoBuf.ProtoEnum(Name = @"VAT_PHAM_SU_KIEN_TET_6")]
		VAT_PHAM_SU_KIEN_TET_6 = 15006,
		[global::ProtoBuf.ProtoEnum(Name = @"VAT_PHAM_SU_KIEN_TET_7")]
		VAT_PHAM_SU_KIEN_TET_7 = 15007,
		[global::ProtoBuf.ProtoEnum(Name = @"VAT_PHAM_SU_KIEN_TET_8")]
		VAT_PHAM_SU_KIEN_TET_8 = 15008,
		[global::ProtoBuf.ProtoEnum(Name = @"VAT_PHAM_SU_KIEN_TET_9")]
		VAT_PHAM_SU_KIEN_TET_9 = 15010,
		[global::ProtoBuf.ProtoEnum(Name = @"VAT_PHAM_SU_KIEN_TET_10")]
		VAT_PHAM_SU_KIEN_TET_10 = 15014,
		/// <summary>
		/// VAT_PHAM_SU_KIEN_TET_11 is 474, below every other member of this set. It fits in two
		/// varint bytes, while the others need three.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"VAT_PHAM_SU_KIEN_TET_11")]
		VAT_PHAM_SU_KIEN_TET_11 = 474,
		/// <summary>
		/// The members from here take 15015, then 15019 to 15021, then 15058 and 15059.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_AO_CHOANG_83")]
		MANH_AO_CHOANG_83 = 15015,
		[global::ProtoBuf.ProtoEnum(Name = @"HANG_HA_PHAM")]
		HANG_HA_PHAM = 15019,
		[global::ProtoBuf.ProtoEnum(Name = @"HANG_CAO_CAP")]
		HANG_CAO_CAP = 15020,
		[global::ProtoBuf.ProtoEnum(Name = @"HANG_THUONG_PHAM")]
		HANG_THUONG_PHAM = 15021,
		[global::ProtoBuf.ProtoEnum(Name = @"RUONG_THU_CUNG_TU_CHON")]
		RUONG_THU_CUNG_TU_CHON = 15058,
		[global::ProtoBuf.ProtoEnum(Name = @"RUONG_THU_CUNG_TU_CHON2")]
		RUONG_THU_CUNG_TU_CHON2 = 15059,
		/// <summary>
		/// MANH_SKIN is 17000 and KET_THUC_MANH_SKIN is 17999. Every MANH_SKIN_ member and
		/// MANH_HAO_QUANG lie between these two values.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_SKIN")]
		MANH_SKIN = 17000,
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_SKIN_SUPER_BROLY_LEGEND")]
		MANH_SKIN_SUPER_BROLY_LEGEND = 17001,
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_SKIN_PICOLO_ORANGE")]
		MANH_SKIN_PICOLO_ORANGE = 17002,
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_SKIN_POC")]
		MANH_SKIN_POC = 17005,
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_SKIN_SUPER_ANDROID_13")]
		MANH_SKIN_SUPER_ANDROID_13 = 17010,
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_SKIN_FIDE_3")]
		MANH_SKIN_FIDE_3 = 17019,
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_SKIN_DR_GERO")]
		MANH_SKIN_DR_GERO = 17023,
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_SKIN_SIEU_BO_HUNG")]
		MANH_SKIN_SIEU_BO_HUNG = 17026,
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_SKIN_SUPER_BUU")]
		MANH_SKIN_SUPER_BUU = 17042,
		[global::ProtoBuf.ProtoEnum(Name = @"MANH_HAO_QUANG")]
		MANH_HAO_QUANG = 17390,
		[global::ProtoBuf.ProtoEnum(Name = @"KET_THUC_MANH_SKIN")]
		KET_THUC_MANH_SKIN = 17999,
		/// <summary>
		/// E_DE_TU through E_BANGTEN go from 30000 to 40000 in steps of 1000. For the seven from
		/// E_VU_KHI_DE_TU through E_NGOC_DE_TU, the value is the matching plain E_ value plus
		/// 30000: E_GANG 7000 becomes E_GANG_DE_TU 37000.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"E_DE_TU")]
		E_DE_TU = 30000,
		[global::ProtoBuf.ProtoEnum(Name = @"E_VU_KHI_DE_TU")]
		E_VU_KHI_DE_TU = 31000,
		[global::ProtoBuf.ProtoEnum(Name = @"E_MU_DE_TU")]
		E_MU_DE_TU = 32000,
		[global::ProtoBuf.ProtoEnum(Name = @"E_QUAN_DE_TU")]
		E_QUAN_DE_TU = 33000,
		[global::ProtoBuf.ProtoEnum(Name = @"E_AO_DE_TU")]
		E_AO_DE_TU = 34000,
		[global::ProtoBuf.ProtoEnum(Name = @"E_GIAY_DE_TU")]
		E_GIAY_DE_TU = 35000,
		[global::ProtoBuf.ProtoEnum(Name = @"E_NHAN_DE_TU")]
		E_NHAN_DE_TU = 36000,
		[global::ProtoBuf.ProtoEnum(Name = @"E_GANG_DE_TU")]
		E_GANG_DE_TU = 37000,
		[global::ProtoBuf.ProtoEnum(Name = @"E_NGOC_DE_TU")]
		E_NGOC_DE_TU = 38000,
		[global::ProtoBuf.ProtoEnum(Name = @"E_AURA")]
		E_AURA = 39000,
		[global::ProtoBuf.ProtoEnum(Name = @"E_BANGTEN")]
		E_BANGTEN = 40000,
		/// <summary>
		/// VAT_PHAM_DE_TU is 51000, and the members after it continue from 51001.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"VAT_PHAM_DE_TU")]
		VAT_PHAM_DE_TU = 51000,
		/// <summary>
		/// From VatPham on, members have no ProtoEnum attribute. Their values rise by one each,
		/// from 51001 to 51062, with no gaps or shared numbers.
		/// </summary>
		VatPham = 51001, // No number in the sources.
		/// <summary>
		/// trang_bi (51002) and TRANG_BI (51061) are separate members, because C# identifiers are
		/// case-sensitive.
		/// </summary>
		trang_bi = 51002, // No number in the sources.
		BangBaoTro = 51003, // No number in the sources.
		BuaCuong = 51004, // No number in the sources.
		CaoCapMp = 51005, // No number in the sources.
		HoanHiepNhiTrung = 51006, // No number in the sources.
		HoangKim = 51007, // No number in the sources.
		KichBoCuong = 51008, // No number in the sources.
		KichBoCuongHoaDaiSyvaza = 51009, // No number in the sources.
		TuiDuaLeo = 51010, // No number in the sources.
		XanhNgoc = 51011, // No number in the sources.
		Resource = 51012, // No number in the sources.
		NguyenLieu = 51013, // No number in the sources.
		CoMayMan = 51014, // No number in the sources.

		/// <summary>
		/// The blank line does not interrupt the numbering: Picture continues at 51015, right after
		/// CoMayMan.
		/// </summary>
		Picture = 51015, // No number in the sources.
		Color = 51016, // No number in the sources.
		Frame = 51017, // No number in the sources.
		Avatar = 51018, // No number in the sources.
		Infinity = 51019, // No number in the sources.
		Xonx = 51020, // No number in the sources.
		PetDetail = 51021, // No number in the sources.
		EquipSkin = 51022, // No number in the sources.
		Skin = 51023, // No number in the sources.
		/// <summary>
		/// The three MoonHunt members take 51024 to 51026.
		/// </summary>
		MoonHuntToken = 51024, // No number in the sources.
		MoonHuntEnergy = 51025, // No number in the sources.
		MoonHuntTicket = 51026, // No number in the sources.
		/// <summary>
		/// The five Merge members take 51027 to 51031, one apart.
		/// </summary>
		MergeScrollUpgrade = 51027, // No number in the sources.
		MergeScrollJadeDragon = 51028, // No number in the sources.
		MergeRecipe = 51029, // No number in the sources.
		MergeMaterial = 51030, // No number in the sources.
		MergeCompleteChest = 51031, // No number in the sources.
		UpLevelPackage = 51032, // No number in the sources.
		CardShare = 51033, // No number in the sources.
		Ranking_Card = 51034, // No number in the sources.

		// No number in the sources.
		CUONG_HOA = 51035,
		// No number in the sources.
		nang_pham_chat_tim = 51036,
		// No number in the sources.
		nang_pham_chat_cam = 51037,
		// No number in the sources.
		nang_pham_chat_xanh_lam = 51038,
		// No number in the sources.
		nang_pham_chat_vang = 51039,
		// No number in the sources.
		nang_pham_chat_xanh_luc = 51040,
		// No number in the sources.
		HatRyo = 51041,
		// No number in the sources.
		ArmorRyo = 51042,
		// No number in the sources.
		ShoeRyo = 51043,
		// No number in the sources.
		WeaponRyo = 51044,
		// No number in the sources.
		HatXu = 51045,
		// No number in the sources.
		ArmorXu = 51046,
		// No number in the sources.
		ShoeXu = 51047,
		// No number in the sources.
		WeaponXu = 51048,
		// No number in the sources.
		TinhThach = 51049,
		// No number in the sources.
		HonThietRyo = 51050,
		// No number in the sources.
		HonThietXu = 51051,
		// No number in the sources.
		HonThietKimCuong = 51052,
		// No number in the sources.
		HonThietKimKhai = 51053,
		// No number in the sources.
		ComaGem = 51054,
		/// <summary>
		/// After ComaGem at 51054, numbering goes on at 51055 with no gap.
		/// </summary>
		Ai_ngoc_ban_phi = 51055, // No number in the sources.
		AN_KHAM = 51056, // No number in the sources.
		MUA_DE_CUONG_HOA = 51057, // No number in the sources.
		MUA_DE_NANG_PHAM_CHAT = 51058, // No number in the sources.
		/// <summary>
		/// NANG_PHAM_CHAT (51059) is a different member from the lowercase nang_pham_chat_ members
		/// at 51036 to 51040.
		/// </summary>
		NANG_PHAM_CHAT = 51059, // No number in the sources.
		THAO_NGOC = 51060, // No number in the sources.
		/// <summary>
		/// TRANG_BI is 51061, distinct from trang_bi at 51002.
		/// </summary>
		TRANG_BI = 51061, // No number in the sources.
		/// <summary>
		/// VAN_PHONG_PHAM is the largest value, 51062. It fits easily in int and takes three varint
		/// bytes.
		/// </summary>
		VAN_PHONG_PHAM = 51062, // No number in the sources.
	}
}
