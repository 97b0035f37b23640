/*
 * Unity popup holding inspector-assigned lists, text, fill image and transform references, plus
 * plain data classes whose gift entries nest as giftJson arrays.
 */
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class TabNapThe : PopupBase
{
	[SerializeField]
	private List<PackNapJson> packNapJsons;

	[SerializeField]
	private List<PackNapThe> packNapThes;

	[SerializeField]
	private List<QuaVipThoiVangJson> quaVipJsons;

	[SerializeField]
	private List<ItemSlotUI> itemSlotUis;

	[SerializeField]
	private TextMeshProUGUI txtMocThoiVang;

	[SerializeField]
	private TextMeshProUGUI txtProgress;

	[SerializeField]
	private Image fillBarValue;

	[SerializeField]
	private Transform panelNextMoc;

	[SerializeField]
	private TextMeshProUGUI txtThoiVangHienTai;

	/// <summary>
	/// Stored as a long, unlike the int fields in the data classes, and not serialized, so the
	/// inspector never sets it.
	/// </summary>
	private long currentThoiVang;

	/// <summary>
	/// Without SerializeField this list starts as null.
	/// </summary>
	private List<int> listDaNhan;
}

public class PackNapJson
{
	public int id;

	public int money;

	public int diamond;

	public int km;

	public int veTang;

	public int gem;

	/// <summary>
	/// Null until something assigns it.
	/// </summary>
	public giftJson[] listGift;
}

public class QuaVipJson
{
	public int vip;

	public int diamond;

	public giftJson[] gifts;
}

public class giftJson
{
	public int infoId;

	/// <summary>
	/// A long rather than an int.
	/// </summary>
	public long number;

	public int level;

	public string descript;

	public int item;

	public int itemid;

	public int w;
}
