/*
 * Popup tab holding a timer value and label, GoiSieuKmJson records, PackBuyItem cards, a card
 * prefab and their parent Transform.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class TabhoTroNgay : PopupBase
{
	public float time;

	[SerializeField]
	private TextMeshProUGUI txtTime;

	[SerializeField]
	private List<GoiSieuKmJson> goiHoTroNgayJsons;

	[SerializeField]
	private List<PackBuyItem> packBuyItems;

	[SerializeField]
	private PackBuyItem packbuyitemPrefabs;

	[SerializeField]
	private Transform ContenPack;
}
