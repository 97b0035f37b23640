/*
 * A dialog for pricing one piece of equipment for sale. Show stores the equipment id and resets
 * the price. Edits to the price field update price through ChangePrice, and the confirm button
 * sends the sale or refuses it. The listeners are added in Start, so the buttons respond only
 * after the object has first become active.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SaleEquipSetup : MonoBehaviour
{
	private long id;

	private long maxValue;

	private string nameItem;

	[SerializeField]
	private TMP_InputField inputField_Price;

	[SerializeField]
	private Button btnXacNhan;

	[SerializeField]
	private Button btnDong;

	private long price;

	private void Start()
	{
		btnXacNhan.onClick.AddListener(Onclick_Sale);
		btnDong.onClick.AddListener(Close);
		inputField_Price.onValueChanged.AddListener(ChangePrice);
	}

	public void Close()
	{
		gameObject.SetActive(false);
	}

	public void Show(long _id, long _maxValue, string _nameItem)
	{
		id = _id;
		maxValue = _maxValue;
		nameItem = _nameItem;
		gameObject.SetActive(true);
		// Resets the price so an earlier entry cannot carry over into a new sale.
		price = 0;
		inputField_Price.text = "";
	}

	public void OnClick_ChangeValue(bool isMax)
	{
	}

	/// <summary>
	/// Puts the equipment up for sale (KY_GUI_SELL: one, its id, price); an empty price is refused
	/// and nothing is sent.
	/// </summary>
	public void Onclick_Sale()
	{
		if (price <= 0)
		{
			CanvasNotice.Instance.ShowTextNotice(StringConfig.GetString("ky_gui_price_empty"));
			return;
		}
		NetworkManager.Instance.SendOut(new DataResponsePB.PBIntLongLong { Value1 = 1, Value2 = id, Value3 = price }, NetworkManager.GameServerTarget, CMDClient.KY_GUI_SELL);
		Close();
	}

	private void ChangePrice(string txt)
	{
		// A failed parse (empty text, letters, or a value too large for a long) sets price to 0.
		// Negative numbers do parse, and Onclick_Sale refuses both cases through price <= 0.
		long.TryParse(txt, out price);
	}
}
