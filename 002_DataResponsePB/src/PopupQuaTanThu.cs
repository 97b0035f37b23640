/*
 * Shows first top-up milestones, each with the gold bars topped up against its threshold, a
 * claimed marker and a claim button. Init registers SetupShopData as a VIP callback on GameManager
 * and Dispose removes it, while Show(VipDataPB) opens the popup and applies data directly.
 * SetupShopData stores the topped-up total and the claimed ids, then LoadData redraws every
 * milestone from that shared state, so LoadData needs SetupShopData to have run first.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PopupQuaTanThu : PopupBase
{
	public string linkNapLanDau;

	[SerializeField]
	private Button NapLanDau;

	[SerializeField]
	private Button btnClose;

	[SerializeField]
	private Button btnbuy1;

	[SerializeField]
	private Button btnbuy2;

	[SerializeField]
	private Button btnbuy3;

	[SerializeField]
	private Button btnBuy4;

	[SerializeField]
	private Button btnBuy5;

	[SerializeField]
	private Button[] btnNhanQuaNapDau;

	[SerializeField]
	private TextMeshProUGUI[] thoiVangProgress;

	[SerializeField]
	private GameObject[] objDaNhan;

	[SerializeField]
	private Button btnbuy1Gem;

	[SerializeField]
	private Button btnbuy2Gem;

	[SerializeField]
	private Button btnbuy3Gem;

	[SerializeField]
	private Button btnBuy4Gem;

	[SerializeField]
	private Button btnBuy5Gem;

	[SerializeField]
	private GameObject colectedbuy1;

	[SerializeField]
	private GameObject colectedbuy2;

	[SerializeField]
	private GameObject colectedbuy3;

	[SerializeField]
	private GameObject colectedbuy4;

	[SerializeField]
	private GameObject colectedbuy5;

	[SerializeField]
	private TextMeshProUGUI txtMoney1;

	[SerializeField]
	private TextMeshProUGUI txtMoney2;

	[SerializeField]
	private TextMeshProUGUI txtMoney3;

	[SerializeField]
	private TextMeshProUGUI txtMoney4;

	[SerializeField]
	private TextMeshProUGUI txtMoney5;

	[SerializeField]
	private TextMeshProUGUI txtGem1;

	[SerializeField]
	private TextMeshProUGUI txtGem2;

	[SerializeField]
	private TextMeshProUGUI txtGem3;

	[SerializeField]
	private TextMeshProUGUI txtGem4;

	[SerializeField]
	private TextMeshProUGUI txtGem5;

	[SerializeField]
	private Transform contentPack1;

	[SerializeField]
	private Transform contentPack2;

	[SerializeField]
	private Transform contentPack3;

	[SerializeField]
	private Transform contentPack4;

	[SerializeField]
	private Transform contentPack5;

	/// <summary>
	/// Milestone i here drives element i of btnNhanQuaNapDau, thoiVangProgress and objDaNhan, so
	/// the inspector order of all four must match.
	/// </summary>
	[SerializeField]
	private List<QuaTanThuJson> quaTanThuJsons;

	[SerializeField]
	private GameObject itemSlotUIPrefabs;

	private List<Transform> listContentPack;

	private List<TextMeshProUGUI> listTxtMoney;

	private List<TextMeshProUGUI> listTxtGem;

	private long currentThoiVang;

	/// <summary>
	/// Ids of milestones already claimed; null until SetupShopData receives non-null data.
	/// </summary>
	private List<int> listDaNhan;

	public override void Close()
	{
		base.Close();
	}

	public override void Dispose()
	{
		base.Dispose();
		// Removes the callback added in Init, so later VIP updates stop reaching this popup.
		GameManager.Instance.RemoveSub_VIP(SetupShopData);
	}

	/// <summary>
	/// The first top-up's state comes with the server's VIP data (VIP_DATA, NAP_DAU).
	/// </summary>
	public override void Init(UiManager _uiManager)
	{
		base.Init(_uiManager);
		btnClose.onClick.AddListener(Close);
		GameManager.Instance.AddSub_VIP(SetupShopData);
	}

	public void OnclickNap(long valueMoney, long valueNgoc, PAY_MENT_TYPE _pAY_MENT_TYPE, int _id)
	{
	}

	public override void Show()
	{
		base.Show();
	}

	public void Show(DataResponsePB.VipDataPB vipDataPB)
	{
		Show();
		SetupShopData(vipDataPB);
	}

	/// <summary>
	/// Each milestone shows the gold bars topped up against its own, whether it was claimed, and
	/// its claim button only when reached and not yet claimed.
	/// </summary>
	public void LoadData()
	{
		// Stops at the shorter of the milestones and claim buttons; thoiVangProgress and objDaNhan
		// are indexed with the same i, so they must be at least that long.
		for (int i = 0; i < quaTanThuJsons.Count && i < btnNhanQuaNapDau.Length; i++)
		{
			QuaTanThuJson json = quaTanThuJsons[i];
			bool daNhan = listDaNhan.Contains(json.id);
			// Caps the shown amount at the threshold: 150 topped up against 100 shows 100/100, and
			// 40 shows 40/100.
			thoiVangProgress[i].text = Math.Min(currentThoiVang, json.thoiVang) + "/" + json.thoiVang;
			objDaNhan[i].SetActive(daNhan);
			// Pressable only if reached and unclaimed: with 150 topped up and a threshold of 100,
			// an unclaimed milestone gives true and a claimed one gives false.
			btnNhanQuaNapDau[i].interactable = !daNhan && currentThoiVang >= json.thoiVang;
		}
	}

	/// <summary>
	/// The gold bars topped up and the first top-up gifts claimed; none before the server sent them.
	/// </summary>
	public void SetupShopData(DataResponsePB.VipDataPB pBIntInt)
	{
		// Null data leaves the previous totals and screen untouched.
		if (pBIntInt == null)
		{
			return;
		}
		currentThoiVang = pBIntInt.thoiVangNap;
		// A missing claimed list counts as none claimed, so Contains in LoadData never meets null.
		listDaNhan = new List<int>(pBIntInt.listNapLanDauNhans ?? new int[0]);
		LoadData();
	}
}

[Serializable]
public class QuaTanThuJson
{
	public int id;

	public long thoiVang;

	public giftJsonNapDau[] gifts;
}

[Serializable]
public class giftJsonNapDau
{
	public int infoId;

	public int number;

	public int level;

	public int quality;

	public string descript;
}
