using UnityEngine;

/// <summary>
/// Tab for the player's own listings; paging state lives in totalPage and the SelectPage reference.
/// </summary>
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

	/// <summary>
	/// Row instances of itemKyGuiSalePrefabs placed under itemKyGuiTrans, serialized so they can
	/// also be assigned in the inspector.
	/// </summary>
	[SerializeField]
	private global::System.Collections.Generic.List<KyGuiSaleItem> itemKyGui;

	public int totalPage;

	public int _typeShow;

	/// <summary>
	/// Only forwards to the public _typeShow, so writes through either name change the same value.
	/// </summary>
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
	}

	public override void Dispose()
	{
	}

	public override void Init(UiManager _uiManager)
	{
	}

	private void FixedUpdate()
	{
	}

	public void LoadDataHomDo(int _typeshow)
	{
	}

	private void calldataPage(int page)
	{
	}

	public void ClearTab()
	{
	}

	public override void Show()
	{
	}

	public void UpdateData(DataResponsePB.InfoShopKiGuiPB infoShopKiGuiPB)
	{
	}

	public void SetStateItemKYGui(KyGuiState itemType, long _id)
	{
	}
}
