using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Forge upgrade tab, shown inside a PopupCuongHoa; it displays the item before and after the
/// upgrade, the success rate and each currency cost.
/// </summary>
public class TabDucLo : PopupBase
{
	private PopupCuongHoa popupCuongHoa;

	/// <summary>
	/// Cost rows this tab can look up; dUC_LO_INFO_JSON holds the row currently shown.
	/// </summary>
	private List<DUC_LO_INFO_JSON> dUC_LO_INFO_JSONs;

	public DUC_LO_INFO_JSON dUC_LO_INFO_JSON;

	[SerializeField]
	private ItemSlotUI equipSlot;

	[SerializeField]
	private ItemSlotUI nextEquipSlot;

	[SerializeField]
	private ItemSlotUI PhaLeSlot;

	[SerializeField]
	public ItemSlotUI CoMayManSlot;

	[SerializeField]
	private TextMeshProUGUI EquipLevelTitle;

	[SerializeField]
	private TextMeshProUGUI PhaLeReq;

	[SerializeField]
	private TextMeshProUGUI CoMAyManReq;

	[SerializeField]
	private TextMeshProUGUI ryoReq;

	[SerializeField]
	private TextMeshProUGUI rate;

	[SerializeField]
	private TextMeshProUGUI diamondReq;

	[SerializeField]
	private TextMeshProUGUI _txtSilver;

	[SerializeField]
	private TextMeshProUGUI _txtGold;

	[SerializeField]
	private Button btnUpgrade;

	/// <summary>
	/// Star level of the equipped item, used to pick the matching cost row.
	/// </summary>
	private int curentStar;

	[SerializeField]
	private TextMeshProUGUI textTitleXuRyo;

	[SerializeField]
	private Button ToggleXu;

	[SerializeField]
	private Button ToggleRyo;

	/// <summary>
	/// Chooses payment: coins when true, the other currency otherwise. ToggleXu and ToggleRyo
	/// switch it.
	/// </summary>
	private bool IsUseXu;

	private void ChangeTypeRyo()
	{
	}

	private void ChangeTypeXu()
	{
	}

	public override void Close()
	{
	}

	public override void Dispose()
	{
	}

	/// <summary>
	/// Returns 0 while nothing else is assigned.
	/// </summary>
	public long GetEquipSlotId()
	{
		return default(long);
	}

	public override void Init(UiManager _uiManager)
	{
	}

	public override void Show()
	{
	}

	public void Show(PopupCuongHoa _popupCuongHoa, List<ItemSlotUI> itemSlotUIs)
	{
	}

	public void ClearReq()
	{
	}

	public void PushItemInBag(long id, long value)
	{
	}

	public void InputEquipPb(long id, long value)
	{
	}

	public void ClearItemInBag(long id)
	{
	}

	public void InputEquip(ItemSlotUI itemSlotUI)
	{
	}

	public void SetupText(int LevelEquip, long PhaleValue)
	{
	}

	public void Onclick_Upgrade()
	{
	}

	private IEnumerator RealoadBtn()
	{
		return null;
	}

	public void UpgradeResporn(long id)
	{
	}

	public void SetupTextSucess(bool isSucess)
	{
	}

	public void UpdateRespurce(long Phale)
	{
	}
}
