using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class TabMuaNangDong : PopupBase
{
	public float time;

	[SerializeField]
	private TextMeshProUGUI txtTime;

	[SerializeField]
	private List<GoiNangDongNgayJson> goiNangDongNgayJsons;

	[SerializeField]
	private List<PackBuyItem> packBuyItems;

	[SerializeField]
	private PackBuyItem packbuyitemPrefabs;

	[SerializeField]
	private Transform ContenPack;

	/// <summary>
	/// This field is private and not serialized, so it starts at zero and is not saved with the
	/// scene.
	/// </summary>
	private float timecount;
}
