/*
 * Drives the equipment-recycling tab. Init empties both slots, asks the stored popup to prepare
 * its recycle bag and wires the button. InputEquip records the equipment taken from a bag slot in
 * curentId. Onclick_Upgrade sends that id with TAI_CHE and locks the button for 3 seconds.
 * UpgradeResporn clears the tab only when the reply carries the same id.
 */
using ProtoBuf;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TabTaiChe : PopupBase
{
	PopupCuongHoa popupCuongHoa;

	private List<DUC_LO_INFO_JSON> dUC_LO_INFO_JSONs;
	private DUC_LO_INFO_JSON dUC_LO_INFO_JSON;

	//Slot chinh, cap tiep theo
	[SerializeField] private ItemSlotUI equipSlot;
	[SerializeField] private ItemSlotUI nextEquipSlot;

	//Ui số lượng dùng để nâng cấp
	[SerializeField] private TextMeshProUGUI inputCount;
	[SerializeField] private TextMeshProUGUI valueCount;
	[SerializeField] private Button btnTaiChe;
	/// <summary>
	/// A value of 0 means nothing is chosen, and Onclick_Upgrade refuses any value that is 0 or
	/// less.
	/// </summary>
	private long curentId;

	public override void Close()
	{
		// Clears the selection before the base close runs.
		ClearReq();
		base.Close();
	}

	public override void Dispose()
	{
		SetupText();

		// The popup kept by Show stays, so the next Init resets that popup's bag.
		transform.DOScale(Vector3.zero, 0.35f)
			.SetEase(Ease.InBack);
	}

	public long GetEquipSlotId()
	{
		return curentId;
	}

	public ItemSlotUI GetEquipSlot()
	{
		return equipSlot;
	}

	public override void Init(UiManager _uiManager)
	{
		base.Init(_uiManager);
		dUC_LO_INFO_JSON = new ();

		dUC_LO_INFO_JSONs = new List<DUC_LO_INFO_JSON>();
		dUC_LO_INFO_JSONs.Add(dUC_LO_INFO_JSON);


		equipSlot.Dispose();
		nextEquipSlot.Dispose();

		// The popup is assigned only by Show, so the bag setup is skipped until a popup has been
		// passed in.
		if (popupCuongHoa != null)
		{
			popupCuongHoa.SetupBagTaiChe();
		}

		SetupText();
		StartCoroutine(RealoadBtn());

		inputCount.text = "0";
		// Each Init call adds one more listener to the button.
		btnTaiChe.onClick.AddListener(Onclick_Upgrade);
	}

	public override void Show()
	{
		base.Show();
		transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		transform.DOScale(Vector3.one, 0.35f).SetEase(Ease.OutBack);
	}

	public void Show(PopupCuongHoa _popupCuongHoa, List<ItemSlotUI> itemSlotUIs)
	{
		// A null argument keeps the popup stored earlier.
		if (_popupCuongHoa != null)
		{
			popupCuongHoa = _popupCuongHoa;
		}

		Show();
	}

	public void ClearReq()
	{
		curentId = 0;
		equipSlot.Init(default(Struct_InfoItemSlot));
		nextEquipSlot.Init(default(Struct_InfoItemSlot));
		inputCount.text = "0";
	}

	public void PushItemInBag(long id, long value)
	{
	}

	public void SendPushSlotToBag(string txt)
	{
	}

	public void ShowPopupInput(long id, long value)
	{
	}

	public void InputEquipPb(long id, long value)
	{
	}

	public void ClearItemInBag(long id)
	{
	}

	/// <summary>
	/// The equipment tapped in the bag is the one recycled.
	/// </summary>
	public void InputEquip(ItemSlotUI itemSlotUI)
	{
		EquipData equip = itemSlotUI._struct_InfoItemSlot.EquipData;
		// Bag slots without equipment data leave the current selection unchanged.
		if (equip == null)
		{
			return;
		}
		curentId = equip.id;
		equipSlot.UpdateData(equip);
		inputCount.text = "1";
	}

	public void SetupText()
	{
	}

	public ItemType TypeByQuality(bool isEquip, Enum_ItemEquipQuality quality)
	{
		return default;
	}

	public int GetQualityTK(ItemType type)
	{
		return 0;
	}
	
	/// <summary>
	/// Recycles the chosen equipment (TAI_CHE: its id). Without one nothing is sent.
	/// </summary>
	public void Onclick_Upgrade()
	{
		if (curentId <= 0)
		{
			CanvasNotice.Instance.ShowTextNotice("*Chưa chọn vật phẩm");
			return;
		}
		// RealoadBtn re-enables the button after 3 seconds, whether or not the server has replied.
		btnTaiChe.interactable = false;
		NetworkManager.Instance.SendOut(new DataResponsePB.PBLong { Value = curentId }, NetworkManager.GameServerTarget, CMDClient.TAI_CHE);
		StartCoroutine(RealoadBtn());
	}

	private IEnumerator RealoadBtn()
	{
		yield return new WaitForSeconds(3f);
		btnTaiChe.interactable = true;
	}

	
	/// <summary>
	/// The chosen equipment was recycled: the tab empties.
	/// </summary>
	public void UpgradeResporn(long id)
	{
		// A reply for another id, such as 5 while 7 is chosen, keeps the selection and shows
		// nothing.
		if (id != curentId)
		{
			return;
		}
		ClearReq();
		SetupTextSucess(true);
	}

	public void SetupTextSucess(bool isSucess)
	{
		CanvasNotice.Instance.ShowTextNotice(isSucess ? StringConfig.NangCapSyvazaCong : StringConfig.NangCapThatBai);
	}
}
