/*
 * Serializable enemy skin ids: implicit values run 1 to 46 from Nguoi_Go to Rong_Den, then
 * explicit values open sparse groups, so each member's value counts on from the nearest explicit
 * assignment above it.
 */
using System;

[Serializable]
public enum Enum_SkinEnemy
{
	Nguoi_Go = 1,
	GIRAN_CON,
	OC_SEN_XANH,
	KHI_CON,
	BA_CON,
	GIRAN,
	OC_MUON_HON,
	KHI_NAU,
	BA,
	KHUNG_LONG_BAY,
	THAN_LAN_BAY,
	PHI_LONG,
	BO_CANH_CUNG,
	HO_NANH_KIEM,
	HO_TUONG_CUOP,
	KHUNG_LONG_BAY_ME,
	QUY_DO,
	HEO_RUNG,
	BULON,
	CYMBALL,
	DRUM,
	TAMBOURINE,
	TARUMA,
	CHICKY,
	QUY_DAU_DINH,
	QUY_RAU_ANH,
	CA_SAU,
	KAPPA,
	NGUOI_CA,
	RASBARRY,
	SODIER,
	XEN_CON_1,
	XEN_CON_2,
	XEN_CON_3,
	XEN_CON_4,
	XEN_CON_5,
	XEN_CON_6,
	XEN_CON_7,
	Soi_Bang_Gia,
	Kidomaru,
	Linh_Te_Giac,
	Sakon_Ukon,
	Rong_Xanh,
	Tayuya,
	Can_Ve_Lang_Am_Syvaza,
	Rong_Den,
	/// <summary>
	/// Rong_Den ends at 46, so 47 and 48 have no member.
	/// </summary>
	KHI_DEN = 49,
	KHI_VANG,
	KHI_DO,
	BOSS_GOKU = 54,
	BOSS_KAKASHI,
	MAY_BAY = 171,
	MAY_BAY_1 = 251,
	MAY_BAY_2 = 271,
	MAY_BAY_3 = 301,
	MAY_BAY_4 = 331,
	MAY_BAY_5 = 361,
	BOSS_1 = 500,
	/// <summary>
	/// The UI_ run covers 509 to 519 in order.
	/// </summary>
	UI_Mizuki = 509,
	UI_Zabuza,
	UI_OrochimaruGiaMao,
	UI_GaaraShukaku,
	UI_Kisame,
	UI_Itachi,
	UI_Kabuto,
	UI_Orochimaru,
	UI_Kimimaru,
	UI_Goku,
	UI_ShuKaku,
	UI_OmegaSaoDen = 1000,
	UI_SuperBroly = 1004,
	UI_KingKong,
	UI_Pic,
	UI_Poc,
	UI_Cumber = 1011,
	UI_kefla,
	UI_keflaThuong,
	UI_SonTinhPK,
	UI_ThuyTinhPK,
	UI_SonTinh,
	UI_ThuyTinh,
	/// <summary>
	/// The explicit 1018 equals what UI_ThuyTinh at 1017 would give implicitly.
	/// </summary>
	UI_BlackFide = 1018
}
