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
		IsUseXu = false;
		SetupText(curentStar, 0);
	}

	private void ChangeTypeXu()
	{
		IsUseXu = true;
		SetupText(curentStar, 0);
	}

	public override void Close()
	{
		ClearReq();
		base.Close();
	}

	public override void Dispose()
	{
	}

	/// <summary>
	/// Returns 0 while nothing else is assigned.
	/// </summary>
	public long GetEquipSlotId()
	{
		return equipSlot._struct_InfoItemSlot.Id;
	}

	public override void Init(UiManager _uiManager)
	{
		base.Init(_uiManager);
		dUC_LO_INFO_JSONs = ConfigJson.Get<List<DUC_LO_INFO_JSON>>("DUC_LO_INFO_JSON");
		btnUpgrade.onClick.AddListener(Onclick_Upgrade);
		ToggleXu.onClick.AddListener(ChangeTypeXu);
		ToggleRyo.onClick.AddListener(ChangeTypeRyo);
	}

	public override void Show()
	{
		base.Show();
	}

	/// <summary>
	/// Opens empty; the item tapped in the popup's bag comes in through InputEquip.
	/// </summary>
	public void Show(PopupCuongHoa _popupCuongHoa, List<ItemSlotUI> itemSlotUIs)
	{
		popupCuongHoa = _popupCuongHoa;
		Show();
		ClearReq();
	}

	public void ClearReq()
	{
		equipSlot.Init(default(Struct_InfoItemSlot));
		nextEquipSlot.Init(default(Struct_InfoItemSlot));
		curentStar = 0;
		dUC_LO_INFO_JSON = null;
		EquipLevelTitle.text = "";
		rate.text = "-";
		ryoReq.text = "-";
		diamondReq.text = "-";
		PhaLeReq.text = "-";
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

	/// <summary>
	/// The equipment tapped in the bag: its stars pick the cost row; the preview shows it too.
	/// </summary>
	public void InputEquip(ItemSlotUI itemSlotUI)
	{
		EquipData equip = itemSlotUI._struct_InfoItemSlot.EquipData;
		if (equip == null)
		{
			return;
		}
		equipSlot.UpdateData(equip);
		nextEquipSlot.UpdateData(equip);
		curentStar = equip.star;
		SetupText(curentStar, 0);
	}

	/// <summary>
	/// The stars of the chosen equipment, and the costs of its row when the table holds one.
	/// </summary>
	public void SetupText(int LevelEquip, long PhaleValue)
	{
		EquipLevelTitle.text = "+" + LevelEquip;
		dUC_LO_INFO_JSON = dUC_LO_INFO_JSONs?.Find(x => x.star == LevelEquip);
		if (dUC_LO_INFO_JSON == null)
		{
			return;
		}
		rate.text = dUC_LO_INFO_JSON.rate + "%";
		ryoReq.text = (IsUseXu ? dUC_LO_INFO_JSON.xuReq : dUC_LO_INFO_JSON.VangReq).ToString();
		diamondReq.text = dUC_LO_INFO_JSON.diaReq.ToString();
		PhaLeReq.text = PhaleValue + "/" + dUC_LO_INFO_JSON.PhaLeReq;
	}

	/// <summary>
	/// Raises the chosen equipment's stars (EQUIP_UPSTAR; no request message in the sources: the
	/// equipment id and whether coins pay, as a PBLongBool). Without an equipment nothing is sent.
	/// </summary>
	public void Onclick_Upgrade()
	{
		if (equipSlot._struct_InfoItemSlot.EquipData == null)
		{
			CanvasNotice.Instance.ShowTextNotice("*Chưa chọn vật phẩm");
			return;
		}
		NetworkManager.Instance.SendOut(new DataResponsePB.PBLongBool { Value1 = GetEquipSlotId(), Value2 = IsUseXu }, NetworkManager.GameServerTarget, CMDClient.EQUIP_UPSTAR);
		StartCoroutine(RealoadBtn());
	}

	private IEnumerator RealoadBtn()
	{
		btnUpgrade.interactable = false;
		yield return new WaitForSeconds(1f);
		btnUpgrade.interactable = true;
	}

	/// <summary>
	/// The server's answer for the chosen equipment: it shows with its new stars.
	/// </summary>
	public void UpgradeResporn(long id)
	{
		EquipData equip = GameManager.Instance.MyInventoryRef.GetEquipData(id);
		if (id != GetEquipSlotId() || equip == null)
		{
			return;
		}
		equipSlot.UpdateData(equip);
		nextEquipSlot.UpdateData(equip);
		curentStar = equip.star;
		SetupText(curentStar, 0);
	}

	public void SetupTextSucess(bool isSucess)
	{
	}

	public void UpdateRespurce(long Phale)
	{
	}
}
