using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Item listing dialog pairs a long price with an int quantity.
/// </summary>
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

	/// <summary>
	/// Quantity to list, the same int width as maxValue, while price is a long.
	/// </summary>
	private int value;

	private void Start()
	{
	}

	public void Close()
	{
	}

	public void Show(long _id, int _maxValue, string _nameItem)
	{
	}

	public void OnClick_ChangeValue(bool isMax)
	{
	}

	public void Onclick_Sale()
	{
	}

	private void ChangeValue(string txt)
	{
	}

	private void ChangePrice(string txt)
	{
	}
}
