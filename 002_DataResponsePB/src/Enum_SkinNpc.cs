/*
 * Serializable NPC skin ids from 1; Yusiro ends at 18, Muran restarts at 20, and MaTang is 41.
 */
using System;

[Serializable]
public enum Enum_SkinNpc
{
	Neko = 1,
	TieuPhu,
	Takyo,
	Kye,
	ThoRen,
	Sakanshi,
	Sobita,
	Mokama,
	KiemSiGapNan,
	Ryuu,
	Rengu,
	Jirou,
	Karumi,
	Kiyaya,
	Karana,
	ChuQuanMi,
	Tamaro,
	Yusiro,
	Muran = 20,
	Qua,
	CoGaiLa,
	Shochi,
	Kioshi,
	Muzata,
	Minosuke,
	TrungTru,
	Tokie = 28,
	Satoko,
	Zenisu,
	MaTang = 41
}
