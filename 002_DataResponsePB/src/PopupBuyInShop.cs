/*
 * Drives the quantity dialog for one shop row. Show stores the shop type and row, resets the
 * quantity to 1 and shows the total. The up/down buttons and typed text keep the quantity at 1 or
 * more, and the total is price × quantity. Confirm sends the buy request with that quantity and
 * hides the dialog.
 */
using DataResponsePB;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PopupBuyInShop : MonoBehaviour
{
	private int value;

	[SerializeField] private TypeShop typeShop;

	[SerializeField] private ItemInfo itemInfo;

	[SerializeField] private ItemShopJson itemShopJson;

	[SerializeField] private TextMeshProUGUI textNotice;

	[SerializeField] private TMP_InputField tMP_InputField;

	[SerializeField] private Button btnXacNhan;

	[SerializeField] private Button btnDong;

	[SerializeField] private Button btnUpValue;

	[SerializeField] private Button btnDownValue;

	private void Start()
	{
		btnXacNhan.onClick.AddListener(Onclick_Buy);
		btnDong.onClick.AddListener(Close);
		btnUpValue.onClick.AddListener(() => OnClick_ChangeValue(true));
		btnDownValue.onClick.AddListener(() => OnClick_ChangeValue(false));
		tMP_InputField.onValueChanged.AddListener(ChangeValue);
	}

	public void Show(TypeShop _typeShop, int id, ItemShopJson _itemShopJson)
	{
		typeShop = _typeShop;
		itemShopJson = _itemShopJson;
		itemInfo = ItemManager.GetItemInfo(_itemShopJson.infoId);
		gameObject.SetActive(true);
		value = 1;
		// Start may not have added the field listener yet on the first Show, so the total is also
		// set directly below.
		tMP_InputField.text = value.ToString();
		textNotice.text = (itemShopJson.price * value).ToString();
	}

	/// <summary>
	/// Asks the server for the item (BUY_ITEM_SHOP); its answer updates the bag and the money.
	/// </summary>
	private void Onclick_Buy()
	{
		NetworkManager.Instance.SendOut(new BuyItemShopRequestPB { shopType = (int)typeShop, Id = itemShopJson.id, Number = value }, NetworkManager.GameServerTarget, CMDClient.BUY_ITEM_SHOP);
		Close();
	}

	public void Close()
	{
		gameObject.SetActive(false);
	}

	private void OnClick_ChangeValue(bool Isup)
	{
		// Clamped at 1: with value 1, the down button gives Max(1, 0) = 1.
		value = Mathf.Max(1, Isup ? value + 1 : value - 1);
		// Setting the text fires onValueChanged, so ChangeValue reparses it and refreshes the
		// total.
		tMP_InputField.text = value.ToString();
	}

	private void ChangeValue(string txt)
	{
		// A failed parse leaves value 0, so "abc" or "-3" both end as 1, but the field keeps the
		// typed text.
		if (!int.TryParse(txt, out value) || value < 1)
		{
			value = 1;
		}
		// Price is a long, so the total is a long: a price of 250 with quantity 3 shows 750.
		textNotice.text = (itemShopJson.price * value).ToString();
	}
}
