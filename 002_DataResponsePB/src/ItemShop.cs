using DataResponsePB;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ItemShop : MonoBehaviour
{
	private PopupShop popupShop;

	private ItemShopJson itemShopJson;

	[SerializeField] private GameObject LaderObjPrefabs;

	[SerializeField] private TextMeshProUGUI txtPrice;

	[SerializeField] private ContentSizeFitter rectPrice;

	[SerializeField] private Image PriceType1;

	[SerializeField] private ItemSlotUI itemSlotUI;

	[SerializeField] private Button btnBuy;

	private GameObject lader;

	/// <summary>
	/// Cards in itemShops are reused across tabs, so each call rebinds a card to a new item.
	/// </summary>
	public void Setup(PopupShop _popupShop, ItemShopJson _itemShopJson, int count)
	{
	}

	public void AddLader()
	{
	}

	public void Dispose()
	{
	}
}
