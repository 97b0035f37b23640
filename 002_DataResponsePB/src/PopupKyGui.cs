/*
 * Runs the consignment market window: a buy tab, a sell tab, a filter popup and two sale dialogs.
 * Init wires the buttons and initialises both tabs, so it must run before Show, which opens on the
 * buy tab. The top header switches tabs, and the left header picks the listing type. Server
 * replies are pushed in through UpdateDataTabBuy, UpdateDataTabSale and CallItemBuySuccess.
 * KyGuiItemSetup and KyGuiEquipSetup open the matching sale dialog.
 */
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

	private Button lastbtnHeaderTop;

	[SerializeField]
	private List<Button> listBtnHeaderTop;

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

	public int levelsort;

	public int qualitysort;

	public int typeSort;

	private int typeShow;

	public override void Close()
	{
		saleItemSetup.Close();
		saleEquipSetup.Close();
		base.Close();
	}

	public override void Dispose()
	{
	}

	public override void Init(UiManager _uiManager)
	{
		uiManager = _uiManager;
		btnClose.onClick.AddListener(Close);
		// The filter button only opens the popup; its idSort is read later by CallLoad.
		btnLoc.onClick.AddListener(() => popupBoLoc.gameObject.SetActive(true));
		foreach (Button btn in listBtnHeaderTop)
		{
			// Each foreach iteration has its own btn, so every listener passes the button it was
			// added to.
			btn.onClick.AddListener(() => OnClick_Header_Btn_Top(btn));
		}
		foreach (Button btn in listBtnHeaderLeft)
		{
			btn.onClick.AddListener(() => OnClick_Header_Btn_Left(btn));
		}
		tabBuy.Init(_uiManager);
		tabSell.Init(_uiManager);
	}

	public override void Show()
	{
		base.Show();
		ShowTabBuy();
	}

	/// <summary>
	/// The top header: its first button is the buy tab, the others the player's own listings.
	/// </summary>
	public void OnClick_Header_Btn_Top(Button btn)
	{
		// The selected button is marked by being the one non-interactable button, so the previous
		// one is re-enabled first.
		if (lastbtnHeaderTop != null)
		{
			lastbtnHeaderTop.interactable = true;
		}
		lastbtnHeaderTop = btn;
		btn.interactable = false;
		// IndexOf returns -1 for a button not in the list, so such a button also opens the buy
		// tab, the same as index 0.
		if (listBtnHeaderTop.IndexOf(btn) <= 0)
		{
			ShowTabBuy();
		}
		else
		{
			ShowTabSale();
		}
	}

	/// <summary>
	/// The left header picks the kind of listing shown (its index is the type shown).
	/// </summary>
	public void OnClick_Header_Btn_Left(Button btn)
	{
		if (lastbtnHeaderLeft != null)
		{
			lastbtnHeaderLeft.interactable = true;
		}
		lastbtnHeaderLeft = btn;
		btn.interactable = false;
		// The index is stored for the sale tab, but the reload below is CallLoad, which refreshes
		// the market listings.
		typeShow = listBtnHeaderLeft.IndexOf(btn);
		CallLoad();
	}

	public void CloseAllTab()
	{
		tabBuy.Close();
		tabSell.Close();
		// The filter popup is hidden along with both tabs.
		popupBoLoc.gameObject.SetActive(false);
	}

	public void SetupLoc(int levelsort1, int qualitysort1, int typeSort1)
	{
		// SetupLocNoLoad stores the same values without sending a request.
		SetupLocNoLoad(levelsort1, qualitysort1, typeSort1);
		CallLoad();
	}

	private void SetupLocNoLoad(int levelsort1, int qualitysort1, int typeSort1)
	{
		levelsort = levelsort1;
		qualitysort = qualitysort1;
		typeSort = typeSort1;
	}

	private void ShowTabBuy()
	{
		CloseAllTab();
		tabBuy.Show();
		CallLoad();
	}

	private void ShowTabSale()
	{
		CloseAllTab();
		// CallLoadListItem then calls LoadDataHomDo(0), which replaces this value, so the sale
		// tab's request is for type 0.
		tabSell.typeShow = typeShow;
		tabSell.Show();
		CallLoadListItem();
	}

	/// <summary>
	/// Asks for a page of the market's listings (SHOP_KI_GUI_SEVER) with the filter's sort, as the
	/// buy tab's pages do.
	/// </summary>
	public void CallLoad()
	{
		// The buy tab's rows are hidden before sending, so old results are not shown while the
		// reply is pending.
		tabBuy.ClearTab();
		NetworkManager.Instance.SendOut(new PBInt { Value = popupBoLoc.idSort }, NetworkManager.GameServerTarget, CMDClient.SHOP_KI_GUI_SEVER);
	}

	public void CallLoadListEquip()
	{
		tabSell.LoadDataHomDo(1);
	}

	public void CallLoadListItem()
	{
		tabSell.LoadDataHomDo(0);
	}

	public void CallItemBuySuccess(KyGuiState kyGuiState, long _id)
	{
		// A successful purchase shows a notice and reloads the market page. Every other state goes
		// to the sell tab, which acts only on CANCLE_SALE.
		if (kyGuiState == KyGuiState.BUY_SUCCESS)
		{
			CanvasNotice.Instance.ShowTextNotice(StringConfig.GetString("ky_gui_buy_success"));
			CallLoad();
			return;
		}
		tabSell.SetStateItemKYGui(kyGuiState, _id);
	}

	public void UpdateDataTabBuy(InfoShopKiGuiPB infoShopKiGuiPB)
	{
		tabBuy.UpdateData(infoShopKiGuiPB);
	}

	public void UpdateDataTabSale(InfoShopKiGuiPB infoShopKiGuiPB)
	{
		tabSell.UpdateData(infoShopKiGuiPB);
	}

	public void KyGuiItemSetup(long _id, int _maxValue, string _nameItem)
	{
		saleItemSetup.Show(_id, _maxValue, _nameItem);
	}

	public void KyGuiEquipSetup(long _id, int _maxValue, string _nameItem)
	{
		saleEquipSetup.Show(_id, _maxValue, _nameItem);
	}
}
