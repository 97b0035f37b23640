/*
 * A dialog for selling a stack of items: a count from 1 to maxValue plus a price. Show stores the
 * item and resets count to 1 and price to 0. Field edits and the Max and Min buttons update value
 * and price, and confirm sends them or refuses an empty price.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SaleItemSetup : MonoBehaviour
{
	private long id;

	private int maxValue;

	private string nameItem;

	[SerializeField]
	private TMP_InputField inputField_Price;

	[SerializeField]
	private TMP_InputField inputField_Count;

	[SerializeField]
	private Button btnMax;

	[SerializeField]
	private Button btnMin;

	[SerializeField]
	private Button btnXacNhan;

	[SerializeField]
	private Button btnDong;

	private long price;

	private int value;

	private void Start()
	{
		btnXacNhan.onClick.AddListener(Onclick_Sale);
		btnDong.onClick.AddListener(Close);
		btnMax.onClick.AddListener(() => OnClick_ChangeValue(true));
		btnMin.onClick.AddListener(() => OnClick_ChangeValue(false));
		inputField_Count.onValueChanged.AddListener(ChangeValue);
		inputField_Price.onValueChanged.AddListener(ChangePrice);
	}

	public void Close()
	{
		gameObject.SetActive(false);
	}

	public void Show(long _id, int _maxValue, string _nameItem)
	{
		id = _id;
		maxValue = _maxValue;
		nameItem = _nameItem;
		gameObject.SetActive(true);
		value = 1;
		price = 0;
		// Setting the field text can fire ChangeValue, which parses and clamps it again.
		inputField_Count.text = value.ToString();
		inputField_Price.text = "";
	}

	public void OnClick_ChangeValue(bool isMax)
	{
		// The text is set first, and its change event may clamp value. Value is then assigned
		// directly, so it ends at maxValue or 1 either way.
		inputField_Count.text = (isMax ? maxValue : 1).ToString();
		value = isMax ? maxValue : 1;
	}

	/// <summary>
	/// Puts the item up for sale (KY_GUI_SELL: count, item id, price); an empty price is refused
	/// and nothing is sent.
	/// </summary>
	public void Onclick_Sale()
	{
		if (price <= 0)
		{
			CanvasNotice.Instance.ShowTextNotice(StringConfig.GetString("ky_gui_price_empty"));
			return;
		}
		NetworkManager.Instance.SendOut(new DataResponsePB.PBIntLongLong { Value1 = value, Value2 = id, Value3 = price }, NetworkManager.GameServerTarget, CMDClient.KY_GUI_SELL);
		Close();
	}

	private void ChangeValue(string txt)
	{
		int.TryParse(txt, out value);
		// Clamp example with maxValue 20: typing 50 gives 20, and empty text parses to 0, which
		// becomes 1. The field's text is not rewritten, so it can still show 50 while 20 is sent.
		value = Mathf.Clamp(value, 1, maxValue);
	}

	private void ChangePrice(string txt)
	{
		// An unparsable or negative price leaves price at or below 0, which Onclick_Sale refuses.
		long.TryParse(txt, out price);
	}
}
