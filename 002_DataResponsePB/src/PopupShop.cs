using System.Collections.Generic;
using DataResponsePB;
using UnityEngine;
using UnityEngine.UI;

public class PopupShop : PopupBase
{
	[SerializeField] private Button btnCLose2;

	[SerializeField] private List<Button> btnTab;

	private TabNapThe tabNapThe;

	[SerializeField] private Transform tabContent;

	[SerializeField] private TMPro.TMP_Text _txtDiemNangDong;

	public TypeShop typeShop;

	private GameObject itemshopPrrefabs;

	[SerializeField] private List<ItemShop> itemShops;

	private List<ItemShopJson> vatPhamMoi;

	private List<ItemShopJson> TrangBi;

	private List<ItemShopJson> Bua;

	private List<ItemShopJson> TrangPhuc;

	private List<ItemShopJson> SuKien;

	private List<ItemShopJson> DeTu;

	private List<ItemShopJson> DiemNangDong;

	private List<ItemShopJson> MauMauQuy;

	private List<ItemShopJson> CoHon;

	[SerializeField] private Transform contentItem;

	[SerializeField] private PopupBuyInShop popupBuyInShop;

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

	/// <summary>
	/// The parameter shadows the public field of the same name, so inside this method the field
	/// must be written as this.typeShop.
	/// </summary>
	public void Show(TypeShop typeShop)
	{
	}

	public void ActiveAllBtnTab()
	{
	}

	public void UnActiveAllTab()
	{
	}

	public void SetupShopTab()
	{
	}

	private void UpdateDiemNangDong(Struct_UpdateMoney arg0)
	{
	}

	/// <summary>
	/// The buy dialog is one serialized instance shared by every item card, so each call
	/// reconfigures it for a new item.
	/// </summary>
	public void ShowPopupBuyInShop(TypeShop _typeShop, int id, ItemShopJson _itemShopJson)
	{
	}

	public void Onclick_ShowTab(int id)
	{
	}

	public void OnClickSelectBtn(Button button1)
	{
	}

	public void ShowShopVatPhamMoi()
	{
	}

	public void ShowShopDiemNangDong()
	{
	}

	public void ShowShopBua()
	{
	}

	public void ShowShopMauMauQuy()
	{
	}
}
