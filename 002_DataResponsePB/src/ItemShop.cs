/*
 * Drives one reusable shop card. Setup binds an ItemShopJson row, shows its item slot and price,
 * and points the buy button at the owning PopupShop's buy popup. Dispose clears the row and the
 * listener and hides the card, so PopupShop can refill it for another tab. AddLader adds its
 * prefab at most once.
 */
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

	public void Setup(PopupShop _popupShop, ItemShopJson _itemShopJson, int count)
	{
		popupShop = _popupShop;
		itemShopJson = _itemShopJson;
		gameObject.SetActive(true);
		itemSlotUI.OnActive(itemShopJson.infoId);
		txtPrice.text = itemShopJson.price.ToString();
		// Cards are reused across tabs, so old listeners are dropped first; otherwise one click
		// would open the popup once per earlier Setup.
		btnBuy.onClick.RemoveAllListeners();
		btnBuy.onClick.AddListener(() => popupShop.ShowPopupBuyInShop(popupShop.typeShop, itemShopJson.id, itemShopJson));
	}

	public void AddLader()
	{
		if (lader == null && LaderObjPrefabs != null)
		{
			lader = Instantiate(LaderObjPrefabs, transform);
		}
	}

	public void Dispose()
	{
		itemShopJson = null;
		btnBuy.onClick.RemoveAllListeners();
		gameObject.SetActive(false);
	}
}
