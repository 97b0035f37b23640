/*
 * Serializable pack record holding an id, money, diamond and gem amounts, and a giftJson array.
 */
using System;

[Serializable]
public class GoiSieuKmJson
{
	public int id;

	public int money;

	public int diamond;

	public int gem;

	public giftJson[] listGift;
}
