/*
 * Serializable pack record holding an id, a diamond amount and a giftJson array.
 */
using System;

[Serializable]
public class GoiNangDongNgayJson
{
	public int id;

	public int diamond;

	public giftJson[] listGift;
}
