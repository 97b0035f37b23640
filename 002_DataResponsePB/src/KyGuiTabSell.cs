/*
 * Lists the player's own market listings as a pool of row objects under itemKyGuiTrans. Init sets
 * up the page selector and routes its page changes to calldataPage, which hides the rows and asks
 * the server for listings of typeShow. The reply comes back through UpdateData, which syncs the
 * page counters and reuses or creates rows matched by listing id. Rows are never destroyed here,
 * only hidden, so the pool grows with each new id seen.
 */
using UnityEngine;

public class KyGuiTabSell : PopupBase
{
	[SerializeField]
	private PopupKyGui popupKyGui;

	[SerializeField]
	private SelectPage selectPage;

	[SerializeField]
	private HanhTrangKyGuiScroller hanhTrangKyGuiItem;

	[SerializeField]
	private Transform itemKyGuiTrans;

	[SerializeField]
	private KyGuiSaleItem itemKyGuiSalePrefabs;

	[SerializeField]
	private global::System.Collections.Generic.List<KyGuiSaleItem> itemKyGui;

	public int totalPage;

	public int _typeShow;

	public int typeShow
	{
		get
		{
			return _typeShow;
		}
		set
		{
			_typeShow = value;
		}
	}

	public override void Close()
	{
		base.Close();
		selectPage.Close();
	}

	public override void Dispose()
	{
	}

	public override void Init(UiManager _uiManager)
	{
		base.Init(_uiManager);
		// Each Init starts the row pool empty, so rows created before this call are no longer
		// tracked.
		itemKyGui = new global::System.Collections.Generic.List<KyGuiSaleItem>();
		this.selectPage.Init();
		this.selectPage.SetCurentPage(1);
		// Page changes made in the selector trigger a fresh request through calldataPage.
		this.selectPage.CallDataPageAction = calldataPage;
	}

	private void FixedUpdate()
	{
	}

	/// <summary>
	/// Asks for the player's own listings (SHOP_KI_GUI_PLAYER) of the kind shown.
	/// </summary>
	public void LoadDataHomDo(int _typeshow)
	{
		typeShow = _typeshow;
		calldataPage(selectPage.CurrentPage);
	}

	private void calldataPage(int page)
	{
		// Hides the current rows first, so stale ones are not shown while the reply is pending.
		ClearTab();
		NetworkManager.Instance.SendOut(new DataResponsePB.PBInt { Value = typeShow }, NetworkManager.GameServerTarget, CMDClient.SHOP_KI_GUI_PLAYER);
	}

	public void ClearTab()
	{
		foreach (KyGuiSaleItem item in itemKyGui)
		{
			item.gameObject.SetActive(false);
		}
	}

	public override void Show()
	{
		gameObject.SetActive(true);
	}

	public void UpdateData(DataResponsePB.InfoShopKiGuiPB infoShopKiGuiPB)
	{
		ClearTab();
		// The reply's page numbers overwrite the selector's, so it always shows what the server
		// returned.
		selectPage.CurrentPage = infoShopKiGuiPB.pageNumber;
		selectPage.TotalPage = infoShopKiGuiPB.TotalPage;
		// With no list, every row stays hidden because ClearTab already ran.
		if (infoShopKiGuiPB.itemKiGues == null)
		{
			return;
		}
		foreach (var data in infoShopKiGuiPB.itemKiGues)
		{
			// Reuse by id: with rows 5 and 7 pooled and ids 5 and 9 in the reply, row 5 is reused,
			// row 9 is created and row 7 stays hidden.
			var row = itemKyGui.Find(x => x.id == data.Id);
			if (row == null)
			{
				row = Instantiate(itemKyGuiSalePrefabs, itemKyGuiTrans);
				itemKyGui.Add(row);
			}
			// Reused and new rows are given the same scale and position before being shown.
			row.transform.localScale = Vector3.one;
			row.transform.localPosition = Vector3.zero;
			row.gameObject.SetActive(true);
			row.SetupData(data);
		}
	}

	/// <summary>
	/// A listing taken back (CANCLE_SALE) leaves the tab; an extended one stays.
	/// </summary>
	public void SetStateItemKYGui(KyGuiState itemType, long _id)
	{
		var row = itemKyGui.Find(x => x.id == _id);
		// An unknown id, or any other state, leaves the tab unchanged.
		if (row != null && itemType == KyGuiState.CANCLE_SALE)
		{
			row.gameObject.SetActive(false);
		}
	}
}
