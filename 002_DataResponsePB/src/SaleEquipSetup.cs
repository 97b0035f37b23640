using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Equipment listing dialog holds only a price input, with no quantity field.
/// </summary>
public class SaleEquipSetup : MonoBehaviour
{
	private long id;

	/// <summary>
	/// Kept as a long, unlike the int maximum in SaleItemSetup.
	/// </summary>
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
	}

	public void Close()
	{
	}

	public void Show(long _id, long _maxValue, string _nameItem)
	{
	}

	public void OnClick_ChangeValue(bool isMax)
	{
	}

	public void Onclick_Sale()
	{
	}

	private void ChangePrice(string txt)
	{
	}
}
