using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// All fields are assigned in the Inspector, and nothing in this class checks for a missing
/// reference.
/// </summary>
public class PackBuyItem : MonoBehaviour
{
	public int id;

	[SerializeField]
	private Image Icon;

	[SerializeField]
	private Image BG;

	[SerializeField]
	private TextMeshProUGUI txtPrice;

	[SerializeField]
	private TextMeshProUGUI txtPrice2;

	[SerializeField]
	private GameObject vndObj;

	[SerializeField]
	private GameObject diamondObj;

	[SerializeField]
	private List<ItemSlotUI> slots;

	/// <summary>
	/// This is a prefab reference, separate from the scene instances listed in slots.
	/// </summary>
	[SerializeField]
	private ItemSlotUI itemSlotUIPrefabs;

	[SerializeField]
	private Transform contentPack;

	[SerializeField]
	private Button btnBuy;

	[SerializeField]
	private Button btnBuy2;

	[SerializeField]
	private GameObject colected;

	[SerializeField]
	private Sprite[] goiHoTroNgayIcon;

	[SerializeField]
	private Sprite[] goiNangDongNgayIcon;

	[SerializeField]
	private Sprite[] goiKmTuanBG;

	// What the top-up tabs (TabNapDeTu, TabKhuyenMaiTuan) set on a pack: its labels and icons, the
	// milestone amount (num), price, the gift item's id and count, the buy button's value and the
	// kind of value (valueType), and the level.
	public TextMeshProUGUI LbCountTime;

	public TextMeshProUGUI LbTitleCoin;

	public TextMeshProUGUI textTemHang;

	public TextMeshProUGUI LbContenIn4Hang;

	public TextMeshProUGUI currentLevelGift;

	public TextMeshProUGUI numItemUI;

	public Image numTypeItem;

	public Image icon_Name;

	public Sprite[] listIcon_Chest;

	public int level;

	public int num;

	public int price;

	public int item;

	public int numItem;

	public long buttonValue;

	public int valueType;

	/// <summary>
	/// Shows the time left (seconds) on the countdown label; the tab counts it down from there.
	/// </summary>
	public void StartTime(float time)
	{
		LbCountTime.text = Utilities.ConvertIntToTimeStringTimeOnl((int)time);
	}

	/// <summary>
	/// The pack's time is over: the countdown shows zero.
	/// </summary>
	public void TimeOut()
	{
		LbCountTime.text = Utilities.ConvertIntToTimeStringTimeOnl(0);
	}

	/// <summary>
	/// Shows the level the tab set.
	/// </summary>
	public void SetupUIVIP()
	{
		currentLevelGift.text = Utilities.GetString(level);
	}

	/// <summary>
	/// Shows the gift's item count.
	/// </summary>
	public void SetupUIGif()
	{
		numItemUI.SetText(numItem.ToString());
	}

	/// <summary>
	/// Shows on this pack what the tab set on a template pack: its amounts, labels and icons. The
	/// buy button opens the top-up popup, as the other top-up cards do; nothing is bought here.
	/// </summary>
	public void UiPackBuyItems(PackBuyItem data)
	{
		level = data.level;
		num = data.num;
		price = data.price;
		item = data.item;
		numItem = data.numItem;
		buttonValue = data.buttonValue;
		valueType = data.valueType;
		txtPrice.text = Utils.FormatNumber(price);
		numItemUI.SetText(numItem.ToString());
		currentLevelGift.text = data.currentLevelGift.text;
		LbTitleCoin.text = data.LbTitleCoin.text;
		numTypeItem.sprite = data.numTypeItem.sprite;
		icon_Name.sprite = data.icon_Name.sprite;
		btnBuy.onClick.RemoveAllListeners();
		btnBuy.onClick.AddListener(() => UiManager.Instance.ShowPopupNapTien());
	}
}
