using System.Collections.Generic;
using DataResponsePB;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PopupKyGui : PopupBase
{
	[SerializeField]
	private Button btnClose;

	[SerializeField]
	private Button btnLoc;

	/// <summary>
	/// Not serialized, so it starts null on every load until a top header button is recorded.
	/// </summary>
	private Button lastbtnHeaderTop;

	[SerializeField]
	private List<Button> listBtnHeaderTop;

	/// <summary>
	/// Not serialized, so it starts null on every load until a left header button is recorded.
	/// </summary>
	private Button lastbtnHeaderLeft;

	[SerializeField]
	private List<Button> listBtnHeaderLeft;

	[SerializeField]
	public KyGuiTabBuy tabBuy;

	[SerializeField]
	private KyGuiTabSell tabSell;

	[SerializeField]
	public KyGuiBoLoc popupBoLoc;

	[SerializeField]
	private SaleEquipSetup saleEquipSetup;

	[SerializeField]
	private SaleItemSetup saleItemSetup;

	/// <summary>
	/// Filter values are public fields, so other components can read or overwrite them directly;
	/// SetupLoc and SetupLocNoLoad take the same three values.
	/// </summary>
	public int levelsort;

	public int qualitysort;

	public int typeSort;

	private int typeShow;

	public override void Close()
	{
	}

	public override void Dispose()
	{
	}

	public override void Init(UiManager _uiManager)
	{
	}

	public override void Show()
	{
	}

	public void OnClick_Header_Btn_Top(Button btn)
	{
	}

	public void OnClick_Header_Btn_Left(Button btn)
	{
	}

	public void CloseAllTab()
	{
	}

	public void SetupLoc(int levelsort1, int qualitysort1, int typeSort1)
	{
	}

	private void SetupLocNoLoad(int levelsort1, int qualitysort1, int typeSort1)
	{
	}

	private void ShowTabBuy()
	{
	}

	private void ShowTabSale()
	{
	}

	public void CallLoad()
	{
	}

	public void CallLoadListEquip()
	{
	}

	public void CallLoadListItem()
	{
	}

	private void CallItemBuySuccess(KyGuiState kyGuiState, long _id)
	{
	}

	public void UpdateDataTabBuy(InfoShopKiGuiPB infoShopKiGuiPB)
	{
	}

	public void UpdateDataTabSale(InfoShopKiGuiPB infoShopKiGuiPB)
	{
	}

	public void KyGuiItemSetup(long _id, int _maxValue, string _nameItem)
	{
	}

	/// <summary>
	/// Takes an int maximum, while SaleEquipSetup.Show accepts a long, so the value widens
	/// implicitly when passed on.
	/// </summary>
	public void KyGuiEquipSetup(long _id, int _maxValue, string _nameItem)
	{
	}
}
