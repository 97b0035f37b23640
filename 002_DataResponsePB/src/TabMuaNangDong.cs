/*
 * Popup tab holding GoiNangDongNgayJson records, PackBuyItem cards, a card prefab and their parent
 * Transform. Its overrides only keep the UiManager and toggle the GameObject.
 */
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

	private float timecount;

	// A top-up tab: it only opens and closes; no purchase is made here.
	public override void Init(UiManager _uiManager)
	{
		uiManager = _uiManager;
	}

	public override void Show()
	{
		gameObject.SetActive(true);
	}

	public override void Close()
	{
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Empty, so Close leaves all fields as they are for the next Show.
	/// </summary>
	public override void Dispose()
	{
	}
}
