using DataResponsePB;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One instance is shared by every card in the shop.
/// </summary>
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
	}

	public void Show(TypeShop _typeShop, int id, ItemShopJson _itemShopJson)
	{
	}

	private void Onclick_Buy()
	{
	}

	public void Close()
	{
	}

	private void OnClick_ChangeValue(bool Isup)
	{
	}

	private void ChangeValue(string txt)
	{
	}
}
