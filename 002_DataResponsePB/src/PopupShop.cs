/*
 * Runs the shop popup. Init wires the close and tab buttons, loads one ItemShopJson list per
 * TypeShop and subscribes to money updates, which Dispose removes. Picking a tab sets typeShop,
 * and SetupShopTab fills the pooled ItemShop cards from that list, cloning the first card when
 * more are needed. A card's buy button calls back ShowPopupBuyInShop, which reuses the single
 * PopupBuyInShop. The chosen tab button is disabled and the others are re-enabled.
 */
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
		// The buy dialog is hidden with the shop so it is not left open on its own.
		popupBuyInShop.Close();
		base.Close();
	}

	public override void Dispose()
	{
		GameManager.Instance.MyInventoryRef?.RemoveSub_UpdateMoney(UpdateDiemNangDong);
	}

	public override void Init(UiManager _uiManager)
	{
		uiManager = _uiManager;
		btnCLose2.onClick.AddListener(Close);
		for (int i = 0; i < btnTab.Count; i++)
		{
			// Each lambda needs its own copy of the index; capturing i would give every button
			// btnTab.Count.
			int j = i;
			btnTab[i].onClick.AddListener(() =>
			{
				// This also disposes every card before the new tab fills them.
				ActiveAllBtnTab();
				Onclick_ShowTab(j);
			});
		}
		// The shop's tables (ItemShopJson rows), one per TypeShop; a missing one leaves its tab empty.
		vatPhamMoi = LoadShopTable(TypeShop.VATPHAMMOI);
		TrangBi = LoadShopTable(TypeShop.TRANGBI);
		Bua = LoadShopTable(TypeShop.BUA);
		TrangPhuc = LoadShopTable(TypeShop.SKIN);
		SuKien = LoadShopTable(TypeShop.SUKIEN);
		DeTu = LoadShopTable(TypeShop.THUOCHA);
		DiemNangDong = LoadShopTable(TypeShop.DIEMNANGDONG);
		MauMauQuy = LoadShopTable(TypeShop.MAUMAUQUY);
		CoHon = LoadShopTable(TypeShop.COHON);
		GameManager.Instance.MyInventoryRef?.AddSub_UpdateMoney(UpdateDiemNangDong);
	}

	/// <summary>
	/// No table name in the sources: named "Json/Shop/" + the TypeShop member, as CuaHangKhoBau's
	/// "Json/CuaHangKhoBau/..." table.
	/// </summary>
	private static List<ItemShopJson> LoadShopTable(TypeShop type)
	{
		return ConfigJson.Get<List<ItemShopJson>>("Json/Shop/" + type);
	}

	public override void Show()
	{
		base.Show();
		ActiveAllBtnTab();
		// Opening without a type starts on tab 0, the VATPHAMMOI list.
		Onclick_ShowTab(0);
	}

	public void Show(TypeShop typeShop)
	{
		base.Show();
		this.typeShop = typeShop;
		// Unlike Show(), this leaves the tab buttons' interactable state as it was.
		SetupShopTab();
	}

	public void ActiveAllBtnTab()
	{
		UnActiveAllTab();
		for (int i = 0; i < btnTab.Count; i++)
		{
			btnTab[i].interactable = true;
		}
	}

	public void UnActiveAllTab()
	{
		// Only the cards are hidden and cleared; the tab buttons are not touched here.
		foreach (ItemShop item in itemShops)
		{
			item.Dispose();
		}
	}

	/// <summary>
	/// Lists the items of this.typeShop's table on the cards, adding a card (a copy of the first)
	/// when the table has more items than there are cards.
	/// </summary>
	public void SetupShopTab()
	{
		// Hiding all cards first keeps cards past the new list's count hidden.
		UnActiveAllTab();
		List<ItemShopJson> items;
		switch (this.typeShop)
		{
			case TypeShop.TRANGBI: items = TrangBi; break;
			case TypeShop.BUA: items = Bua; break;
			case TypeShop.SKIN: items = TrangPhuc; break;
			case TypeShop.SUKIEN: items = SuKien; break;
			case TypeShop.THUOCHA: items = DeTu; break;
			case TypeShop.DIEMNANGDONG: items = DiemNangDong; break;
			case TypeShop.MAUMAUQUY: items = MauMauQuy; break;
			case TypeShop.COHON: items = CoHon; break;
			// VATPHAMMOI and any type without its own case use the vatPhamMoi list.
			default: items = vatPhamMoi; break;
		}
		for (int i = 0; i < items.Count; i++)
		{
			// With 5 cards and 7 items, i = 5 and i = 6 each clone card 0. The pool stays at 7 for
			// later tabs.
			if (i >= itemShops.Count)
			{
				if (itemShops.Count == 0)
				{
					// With no card to clone, nothing is listed and the points label is not
					// updated.
					return;
				}
				itemShops.Add(Instantiate(itemShops[0], contentItem));
			}
			itemShops[i].Setup(this, items[i], i);
		}
		// If there is no inventory, the label text becomes null.
		_txtDiemNangDong.text = GameManager.Instance.MyInventoryRef?.DiemNangDong.ToString();
	}

	private void UpdateDiemNangDong(Struct_UpdateMoney arg0)
	{
		_txtDiemNangDong.text = arg0.Operation.ToString();
	}

	public void ShowPopupBuyInShop(TypeShop _typeShop, int id, ItemShopJson _itemShopJson)
	{
		popupBuyInShop.Show(_typeShop, id, _itemShopJson);
	}

	/// <summary>
	/// Tab indexes 0–3 open four of the nine lists. Any other index returns without disabling a
	/// button.
	/// </summary>
	public void Onclick_ShowTab(int id)
	{
		switch (id)
		{
			case 0:
				ShowShopVatPhamMoi();
				break;
			case 1:
				ShowShopDiemNangDong();
				break;
			case 2:
				ShowShopBua();
				break;
			case 3:
				ShowShopMauMauQuy();
				break;
			default:
				return;
		}
		// Guards a tab index with no matching button.
		if (id < btnTab.Count)
		{
			OnClickSelectBtn(btnTab[id]);
		}
	}

	public void OnClickSelectBtn(Button button1)
	{
		// The disabled button marks the current tab; ActiveAllBtnTab re-enables it.
		button1.interactable = false;
	}

	public void ShowShopVatPhamMoi()
	{
		this.typeShop = TypeShop.VATPHAMMOI;
		SetupShopTab();
	}

	public void ShowShopDiemNangDong()
	{
		this.typeShop = TypeShop.DIEMNANGDONG;
		SetupShopTab();
	}

	public void ShowShopBua()
	{
		this.typeShop = TypeShop.BUA;
		SetupShopTab();
	}

	public void ShowShopMauMauQuy()
	{
		this.typeShop = TypeShop.MAUMAUQUY;
		SetupShopTab();
	}
}
