/*
 * Drives a bag popup that refills a fixed pool of ItemSlotUI objects from the inventory's slot
 * dictionary, keyed first by ItemState and then by item id, under the filter held in typeShow.
 * Init subscribes UpdateListHanhTrang to inventory updates and wires five sort buttons to
 * Onclick_SetSortHanhTrang, which picks a filter within the current TuiDoNhanVat or TuiDoDeTu
 * family, resizes the pool and redraws. ShowHanhTrang, Show and Show1 open the page and redraw
 * with a given or the current filter. Each fill method writes its accepted items into consecutive
 * pool positions through InitBagSlot and hides the rest of the pool. A separate multi-drop mode
 * collects ids in selectedItemsToDrop through ToggleSelectDropItem and sends them in one message
 * on confirm.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;

public class UiHanhTrang : PopupBase
{
	/// <summary>
	/// Button positions of the five sort buttons: Init casts each btnSort index 0 to 4 to this
	/// enum, so the member order has to match the order of btnSort.
	/// </summary>
	private enum Enum_TypeSortHanhTrang
	{
		SortAll,
		SortEquip,
		SortItem,
		SortBook,
		SortEvent
	}

	/// <summary>
	/// Replaced in Init by the first SwipeScollView on this object or its children, so an Inspector
	/// value does not survive Init, and the field becomes null if none is found.
	/// </summary>
	public SwipeScollView scollView;

	/// <summary>
	/// Pool of slot views that the fill methods write into by position; Onclick_SetSortHanhTrang
	/// resizes it to 32, and every fill method needs its placed item count to stay within its size.
	/// </summary>
	public List<ItemSlotUI> ListItemSlot;

	/// <summary>
	/// Init wires indexes 0 to 4, so at least five buttons are needed; InteractableButtonSort walks
	/// the whole array.
	/// </summary>
	public UnityEngine.UI.Button[] btnSort;

	private GameObject objectPage;

	private ItemState bag;

	/// <summary>
	/// Current filter, serialized so it can be set in the Inspector. Onclick_SetSortHanhTrang
	/// treats every value at or above TuiDoDeTu_SortAll as the TuiDoDeTu family, so the
	/// TuiDoNhanVat members must stay below it in the enum.
	/// </summary>
	[SerializeField]
	[FormerlySerializedAs("are")]
	private Enum_TypeShowHanhTrang currentTypeShow;

	[Header("Multi Drop")]
	public UnityEngine.UI.Button btnSelectMultiDrop;

	public UnityEngine.UI.Button btnCancelMultiDrop;

	public UnityEngine.UI.Button btnConfirmMultiDrop;

	/// <summary>
	/// Ids picked in multi-drop mode, in the order they were picked; ids added only through
	/// ToggleSelectDropItem appear at most once. It must be non-null before any show or multi-drop
	/// call, since those clear it without a check.
	/// </summary>
	public List<long> selectedItemsToDrop;

	/// <summary>
	/// Set by OnSelectMultiDrop and cleared by cancel, confirm, Show, Show1 and Dispose; Close
	/// leaves it as it is.
	/// </summary>
	public bool isMultiDropMode;

	/// <summary>
	/// Whether the page is open; Show1 uses it to choose between a redraw only and a full open.
	/// </summary>
	private bool isVisible;

	public Enum_TypeShowHanhTrang typeShow
	{
		get
		{
			return currentTypeShow;
		}
		// Only this class changes the filter, through ShowHanhTrang and Onclick_SetSortHanhTrang.
		private set
		{
			currentTypeShow = value;
		}
	}

	protected override void OnDisable()
	{
		base.OnDisable();
	}

	/// <summary>
	/// Everything runs inside one try block, so an exception at any step is logged and the later
	/// steps are skipped; for example, a btnSort shorter than five throws in the loop and the three
	/// multi-drop buttons are then never wired.
	/// </summary>
	public override void Init(UiManager _uiManager)
	{
		try
		{
			Debug.Log("[Kai Debug] UiHanhTrang Init Start");
			base.Init(_uiManager);
			scollView = GetComponentInChildren<SwipeScollView>();
			// Every inventory update redraws the pool with the current filter, whether or not the
			// page is open.
			GameManager.Instance.MyInventoryRef.AddSub_UpdateItem(UpdateListHanhTrang);
			// A tapped bag slot shows its item in the item popup.
			GameManager.Instance.AddSubShowInfoItem(uiManager.ShowPopupShowInfoItem);
			// The param is read as an ItemSlotUI; every pool slot with the same IdItem is
			// re-initialised from that slot's data, then Show1 redraws or opens the page. A param
			// that is not an ItemSlotUI leaves itemSlotUI null and throws on the first pool slot.
			// Because Show1 clears the selection, this notification also ends any multi-drop
			// selection.
			JalnoVia.DesignPattern.ObserverMultiThread.Instance.AddSub("CapNhatHanhTangTheoItemId", delegate(object param)
			{
				ItemSlotUI itemSlotUI = param as ItemSlotUI;
				foreach (ItemSlotUI listItemSlot in ListItemSlot)
				{
					if (listItemSlot.IdItem == itemSlotUI.IdItem)
					{
						listItemSlot.Init(itemSlotUI._struct_InfoItemSlot);
					}
				}
				Show1();
			});
			for (int i = 0; i < 5; i++)
			{
				// A copy of i is captured because the lambda would otherwise share the single loop
				// variable, which equals 5 once the loop ends, so every button would pass 5.
				int index = i;
				btnSort[i].onClick.AddListener(delegate
				{
					Onclick_SetSortHanhTrang((Enum_TypeSortHanhTrang)index, index);
				});
			}
			// Each multi-drop button is optional; a missing one is skipped here and in every
			// method that shows or hides it.
			if (btnSelectMultiDrop != null)
			{
				btnSelectMultiDrop.onClick.AddListener(OnSelectMultiDrop);
			}
			if (btnCancelMultiDrop != null)
			{
				btnCancelMultiDrop.onClick.AddListener(OnCancelMultiDrop);
			}
			if (btnConfirmMultiDrop != null)
			{
				btnConfirmMultiDrop.onClick.AddListener(OnConfirmMultiDrop);
			}
		}
		catch (Exception exception)
		{
			Debug.LogException(exception);
		}
	}

	/// <summary>
	/// Starts multi-drop mode with an empty selection and shows confirm and cancel; only slots
	/// holding data switch to the multi-drop look, and empty slots keep their state.
	/// </summary>
	private void OnSelectMultiDrop()
	{
		try
		{
			Debug.Log("[Kai Debug] OnSelectMultiDrop - Start");
			isMultiDropMode = true;
			selectedItemsToDrop.Clear();
			if (btnConfirmMultiDrop != null)
			{
				btnConfirmMultiDrop.interactable = true;
				btnConfirmMultiDrop.gameObject.SetActive(value: true);
			}
			if (btnCancelMultiDrop != null)
			{
				btnCancelMultiDrop.gameObject.SetActive(value: true);
			}
			foreach (ItemSlotUI listItemSlot in ListItemSlot)
			{
				if (listItemSlot.Data != null)
				{
					listItemSlot.SetState(isSelect: false, isMultiDropMode: true);
				}
			}
			Debug.Log("[Kai Debug] OnSelectMultiDrop - Multi-drop mode activated");
		}
		catch (Exception exception)
		{
			Debug.LogException(exception);
		}
	}

	/// <summary>
	/// Leaves multi-drop mode. Slots are matched to the selected ids through Data.id, and each id
	/// resets only its first matching slot.
	/// </summary>
	private void OnCancelMultiDrop()
	{
		try
		{
			Debug.Log("[Kai Debug] OnCancelMultiDrop - Start");
			isMultiDropMode = false;
			foreach (long selectedItemsToDrop in selectedItemsToDrop)
			{
				foreach (ItemSlotUI listItemSlot in ListItemSlot)
				{
					if (listItemSlot.Data != null && listItemSlot.Data.id == selectedItemsToDrop)
					{
						listItemSlot.SetState(isSelect: false, isMultiDropMode: false);
						break;
					}
				}
			}
			// Cleared only after the loop above, which reads it to find the slots to reset.
			selectedItemsToDrop.Clear();
			// The search includes inactive children; the component found is the notification
			// payload, and with no such child nothing is sent.
			UiEventComponent componentInChildren = GetComponentInChildren<UiEventComponent>(includeInactive: true);
			if (componentInChildren != null)
			{
				JalnoVia.DesignPattern.ObserverMultiThread.Instance.NotifySub("TuiDeEvent/RefreshAfterMultiDrop", componentInChildren);
			}
			else
			{
				Debug.Log("[Kai Debug] OnCancelMultiDrop - UiEventComponent not found, cannot refresh EventComponent");
			}
			if (btnCancelMultiDrop != null)
			{
				btnCancelMultiDrop.gameObject.SetActive(value: false);
			}
			if (btnConfirmMultiDrop != null)
			{
				btnConfirmMultiDrop.gameObject.SetActive(value: false);
			}
			Debug.Log("[Kai Debug] OnCancelMultiDrop - Multi-drop mode canceled");
		}
		catch (Exception exception)
		{
			Debug.LogException(exception);
		}
	}

	/// <summary>
	/// Sends the picked items to be dropped, leaves multi-drop mode, hides both multi-drop buttons
	/// and resets every slot, including empty ones. If anything throws, the confirm button is made
	/// clickable again so the player can retry.
	/// </summary>
	private void OnConfirmMultiDrop()
	{
		try
		{
			if (btnConfirmMultiDrop != null)
			{
				btnConfirmMultiDrop.interactable = false;
			}
			if (btnConfirmMultiDrop != null)
			{
				btnConfirmMultiDrop.gameObject.SetActive(value: false);
			}
			if (btnCancelMultiDrop != null)
			{
				btnCancelMultiDrop.gameObject.SetActive(value: false);
			}
			// The picked items go out to be dropped (the server's REMOVE_EQUIP takes them out of
			// the bag); with none picked nothing is sent.
			if (selectedItemsToDrop.Count > 0)
			{
				// ToArray copies the ids, so the Clear below does not alter the array handed to
				// SendOut. If SendOut throws, the Clear and the mode reset are skipped, so the
				// selection and multi-drop mode stay as they were.
				NetworkManager.Instance.SendOut(new DataResponsePB.ListLongPB { Lists = selectedItemsToDrop.ToArray() }, NetworkManager.GameServerTarget, CMDClient.DROP_ITEM_BAG);
			}
			selectedItemsToDrop.Clear();
			isMultiDropMode = false;
			foreach (ItemSlotUI listItemSlot in ListItemSlot)
			{
				listItemSlot.SetState(isSelect: false, isMultiDropMode: false);
			}
		}
		catch (Exception exception)
		{
			Debug.LogException(exception);
			if (btnConfirmMultiDrop != null)
			{
				btnConfirmMultiDrop.interactable = true;
			}
		}
	}

	/// <summary>
	/// Flips one id in or out of the selection, then asks a UiEventComponent child, inactive ones
	/// included, to refresh its selection display. Contains and Remove scan the list, and Remove
	/// drops only the first copy of an id.
	/// </summary>
	public void ToggleSelectDropItem(long itemId)
	{
		if (selectedItemsToDrop.Contains(itemId))
		{
			selectedItemsToDrop.Remove(itemId);
			Debug.Log($"[Kai Debug] ToggleSelectDropItem - Item {itemId} deselected. Total selected: {selectedItemsToDrop.Count}");
		}
		else
		{
			selectedItemsToDrop.Add(itemId);
			Debug.Log($"[Kai Debug] ToggleSelectDropItem - Item {itemId} selected. Total selected: {selectedItemsToDrop.Count}");
		}
		UiEventComponent componentInChildren = GetComponentInChildren<UiEventComponent>(includeInactive: true);
		if (componentInChildren != null)
		{
			componentInChildren.RefreshSelection();
		}
		else
		{
			Debug.Log("[Kai Debug] ToggleSelectDropItem - UiEventComponent not found");
		}
	}

	/// <summary>
	/// Resets multi-drop state and hides its buttons; the page and the slot views stay as they are.
	/// </summary>
	public override void Dispose()
	{
		try
		{
			selectedItemsToDrop.Clear();
			isMultiDropMode = false;
			if (btnCancelMultiDrop != null)
			{
				btnCancelMultiDrop.gameObject.SetActive(value: false);
			}
			if (btnConfirmMultiDrop != null)
			{
				btnConfirmMultiDrop.gameObject.SetActive(value: false);
			}
		}
		catch (Exception exception)
		{
			Debug.LogException(exception);
		}
	}

	/// <summary>
	/// Opens with the TuiDoNhanVat_SortAll filter through ShowHanhTrang's default, unlike Show1,
	/// which keeps the current filter.
	/// </summary>
	public override void Show()
	{
		try
		{
			selectedItemsToDrop.Clear();
			isMultiDropMode = false;
			if (btnCancelMultiDrop != null)
			{
				btnCancelMultiDrop.gameObject.SetActive(value: false);
			}
			if (btnConfirmMultiDrop != null)
			{
				btnConfirmMultiDrop.gameObject.SetActive(value: false);
			}
			Debug.Log("[Kai Debug] Start Method Show - UiHanhTrang");
			ShowHanhTrang();
		}
		catch (Exception exception)
		{
			Debug.LogException(exception);
		}
	}

	/// <summary>
	/// When the page is already open only the pool is redrawn; otherwise the page is opened with
	/// the current filter. Unlike Show it has no try block, so an exception reaches the caller,
	/// such as the observer callback in Init.
	/// </summary>
	public void Show1()
	{
		selectedItemsToDrop.Clear();
		isMultiDropMode = false;
		if (btnCancelMultiDrop != null)
		{
			btnCancelMultiDrop.gameObject.SetActive(value: false);
		}
		if (btnConfirmMultiDrop != null)
		{
			btnConfirmMultiDrop.gameObject.SetActive(value: false);
		}
		Debug.Log("[Kai Debug] Start Method Show1 - UiHanhTrang");
		if (isVisible)
		{
			UpdateListHanhTrang(GameManager.Instance.MyInventoryRef.GetListSlot());
			return;
		}
		isVisible = true;
		GetPageObj().SetActive(value: true);
		Debug.Log("[Kai Debug] Kiểm tra Data HanhTrang");
		ShowHanhTrang(typeShow);
	}

	/// <summary>
	/// Hides the page and the multi-drop buttons but keeps the selection and isMultiDropMode; the
	/// next Show or Show1 clears them.
	/// </summary>
	public override void Close()
	{
		Debug.Log("[Kai Debug - ] Start Method Close - UiHanhTrang");
		if (btnConfirmMultiDrop != null)
		{
			btnConfirmMultiDrop.gameObject.SetActive(value: false);
		}
		if (btnCancelMultiDrop != null)
		{
			btnCancelMultiDrop.gameObject.SetActive(value: false);
		}
		isVisible = false;
		GetPageObj().SetActive(value: false);
	}

	/// <summary>
	/// Routes the bag data to the fill method for the current filter; a typeShow matched by no
	/// branch leaves the pool untouched. Each fill method reads its ItemState keys by indexer, so a
	/// dictionary missing one of them throws KeyNotFoundException.
	/// </summary>
	private void UpdateListHanhTrang(Dictionary<ItemState, Dictionary<long, Struct_InfoItemSlot>> Data)
	{
		if (typeShow == Enum_TypeShowHanhTrang.TuiDoNhanVat_SortAll)
		{
			TuiDoNhanVat_SortAll(Data);
		}
		else if (typeShow == Enum_TypeShowHanhTrang.TuiDoNhanVat_SortEquip)
		{
			TuiDoNhanVat_SortEquip(Data);
		}
		else if (typeShow == Enum_TypeShowHanhTrang.TuiDoNhanVat_SortItem)
		{
			TuiDoNhanVat_SortItem(Data);
		}
		else if (typeShow == Enum_TypeShowHanhTrang.TuiDoNhanVat_SortBook)
		{
			TuiDo_SortBook(Data);
		}
		else if (typeShow == Enum_TypeShowHanhTrang.TuiDoNhanVat_SortEvent)
		{
			TuiDoNhanVat_SortEvent(Data);
		}
		else if (typeShow == Enum_TypeShowHanhTrang.TuiDoDeTu_SortAll)
		{
			TuiDoDeTu_SortAll(Data);
		}
		else if (typeShow == Enum_TypeShowHanhTrang.TuiDoDeTu_SortEvent)
		{
			TuiDoDeTu_SortEvent(Data);
		}
		else if (typeShow == Enum_TypeShowHanhTrang.TuiDoDeTu_SortItem)
		{
			TuiDoDeTu_SortItem(Data);
		}
		else if (typeShow == Enum_TypeShowHanhTrang.TuiDoDeTu_SortEquip)
		{
			TuiDoDeTu_SortEquip(Data);
		}
	}

	/// <summary>
	/// Fills pool slot index. Only slots in the Normal, SlotEnable or ItemEquipped state are drawn;
	/// any other state hides the slot, so it shows nothing of an earlier filter. The caller must
	/// keep index below ListItemSlot.Count.
	/// </summary>
	private void InitBagSlot(int index, Struct_InfoItemSlot item, string sortName)
	{
		if (item.itemState != ItemState.TUI_DO && item.itemState != ItemState.SlotEnable && item.itemState != ItemState.TRANG_BI)
		{
			Debug.Log($"Thông báo - Cập nhật túi đồ {sortName} - Bỏ qua slot ( ngoại trừ Normal, SlotEnable và ItemEquipped) - {item.itemState}");
			ListItemSlot[index].gameObject.SetActive(value: false);
			return;
		}
		// A slot with no data looks up id 0, which finds no equip data.
		EquipData equipConfig = GameManager.Instance.MyInventoryRef.GetEquipData(item.EquipData?.id ?? 0);
		if (item.ItemInfo != null)
		{
			if (equipConfig == null)
			{
				LogNullEquipData(item, sortName);
			}
			bool isTrangBi = equipConfig != null && IsTrangBiSlot(equipConfig.type);
			// A slot whose four checks all fail is hidden but still initialised below, and it
			// still uses its pool position.
			if (IsVatPhamDeTu(item) || IsBinhHoiPhuc(item) || IsTheBuffDeTu(item) || isTrangBi)
			{
				ListItemSlot[index].gameObject.SetActive(value: true);
				// btnEquip is found by child name, so a slot without a child of that name throws
				// here; it is shown unless the item is configured equipment or passes
				// IsTheBuffDeTu, so a potion, for example, shows it.
				ListItemSlot[index].transform.Find("btnEquip").gameObject.SetActive(!isTrangBi && !IsTheBuffDeTu(item));
			}
			else
			{
				ListItemSlot[index].gameObject.SetActive(value: false);
			}
			ListItemSlot[index].Init(item, bag);
		}
		else
		{
			LogNullEquipData(item, sortName);
			// The slot is cleared, but its active state is not touched, so it stays shown or
			// hidden as the previous fill left it.
			ListItemSlot[index].SetDataNull(bag);
		}
	}

	/// <summary>
	/// Picks between two log messages: one for the TRANG_BI and TRANG_BI_DE_TU states, one for any
	/// other state.
	/// </summary>
	private void LogNullEquipData(Struct_InfoItemSlot item, string sortName)
	{
		if (item.itemState == ItemState.TRANG_BI || IsEquipDanhChoDeTu(item))
		{
			Debug.Log($"Thông báo - Cập nhật túi đồ {sortName} - Khóa bởi Nhân vật hoặc túi đồ tạm - ItemState: {item.itemState}");
		}
		else
		{
			Debug.Log($"Thông báo - Cập nhật túi đồ {sortName} - GiaTriData bị null - ItemState: {item.itemState}");
		}
	}

	private void LogSortCount(HanhTrangDebugCategory category, string sortName, int count)
	{
		Debug.LogWarning($"{category} - Sort {sortName} có {count}");
	}

	private static bool IsEquipDanhChoDeTu(Struct_InfoItemSlot item)
	{
		return item.itemState == ItemState.TRANG_BI_DE_TU;
	}

	private static bool IsVatPhamDeTu(Struct_InfoItemSlot item)
	{
		return item.itemState == ItemState.TRANG_BI_DE_TU;
	}

	/// <summary>
	/// Recovery potions: the item kinds BINH_HOI_PHUC_NHO to BINH_HOI_PHUC_LON.
	/// </summary>
	private static bool IsBinhHoiPhuc(Struct_InfoItemSlot item)
	{
		// item.ItemInfo must not be null here. The range check relies on the declared order of
		// ProtoBuf.ItemType: any kind declared between the two bounds also counts.
		ProtoBuf.ItemType type = (ProtoBuf.ItemType)item.ItemInfo.itemType;
		return type >= ProtoBuf.ItemType.BINH_HOI_PHUC_NHO && type <= ProtoBuf.ItemType.BINH_HOI_PHUC_LON;
	}

	private static bool IsTheBuffDeTu(Struct_InfoItemSlot item)
	{
		return item.itemState == ItemState.BuffCardASDTET130AssignedToAT400;
	}

	/// <summary>
	/// Character and companion equipment alike: every equip kind except None.
	/// </summary>
	private static bool IsTrangBiSlot(TypeEquip type)
	{
		return type != TypeEquip.None;
	}

	/// <summary>
	/// Fills TUI_DO, then TRANG_BI, then SlotEnable in each dictionary's enumeration order, one
	/// pool position per entry whatever InitBagSlot decides, then hides every slot from the count
	/// upward. For example, 10 + 2 + 3 entries fill positions 0 to 14 and hide 15 to 31 of a
	/// 32-slot pool; more entries than slots throw ArgumentOutOfRangeException.
	/// </summary>
	private void TuiDoNhanVat_SortAll(Dictionary<ItemState, Dictionary<long, Struct_InfoItemSlot>> Data)
	{
		Debug.Log($"Start Method TuiDoNhanVat_SortAll - UiHanhTrang - Data Count {Data.Count}");
		int num = 0;
		foreach (Struct_InfoItemSlot value in Data[ItemState.TUI_DO].Values)
		{
			InitBagSlot(num, value, "TuiDoNhanVat_SortAll");
			num++;
		}
		foreach (Struct_InfoItemSlot value2 in Data[ItemState.TRANG_BI].Values)
		{
			InitBagSlot(num, value2, "TuiDoNhanVat_SortAll");
			num++;
		}
		foreach (Struct_InfoItemSlot value3 in Data[ItemState.SlotEnable].Values)
		{
			InitBagSlot(num, value3, "TuiDoNhanVat_SortAll");
			num++;
		}
		for (int com = ListItemSlot.Count - 1; com >= num; com--)
		{
			ListItemSlot[com].gameObject.SetActive(value: false);
		}
		Debug.Log($"Thông báo - Cập nhật túi đồ - Cập nhật hiển thị xong {num} Item - UiHanhTrang");
	}

	/// <summary>
	/// Same three states as TuiDoNhanVat_SortAll, but an entry is placed only when its equip id
	/// resolves to config data with a type other than None; entries without config are logged and
	/// take no position, so the placed items stay contiguous.
	/// </summary>
	private void TuiDoNhanVat_SortEquip(Dictionary<ItemState, Dictionary<long, Struct_InfoItemSlot>> Data)
	{
		Debug.Log("Start Method TuiDoNhanVat_SortEquip - UiHanhTrang");
		int num = 0;
		foreach (Struct_InfoItemSlot value in Data[ItemState.TUI_DO].Values)
		{
			EquipData equipConfig = GameManager.Instance.MyInventoryRef.GetEquipData(value.EquipData?.id ?? 0);
			if (equipConfig == null)
			{
				LogNullEquipData(value, "TuiDoNhanVat_SortEquip");
				continue;
			}
			if (IsTrangBiSlot(equipConfig.type))
			{
				InitBagSlot(num, value, "TuiDoNhanVat_SortEquip");
				num++;
			}
		}
		foreach (Struct_InfoItemSlot value2 in Data[ItemState.TRANG_BI].Values)
		{
			EquipData equipConfig2 = GameManager.Instance.MyInventoryRef.GetEquipData(value2.EquipData?.id ?? 0);
			if (equipConfig2 == null)
			{
				LogNullEquipData(value2, "TuiDoNhanVat_SortEquip");
				continue;
			}
			if (IsTrangBiSlot(equipConfig2.type))
			{
				InitBagSlot(num, value2, "TuiDoNhanVat_SortEquip");
				num++;
			}
		}
		foreach (Struct_InfoItemSlot value3 in Data[ItemState.SlotEnable].Values)
		{
			EquipData equipConfig3 = GameManager.Instance.MyInventoryRef.GetEquipData(value3.EquipData?.id ?? 0);
			if (equipConfig3 == null)
			{
				LogNullEquipData(value3, "TuiDoNhanVat_SortEquip");
				continue;
			}
			if (IsTrangBiSlot(equipConfig3.type))
			{
				InitBagSlot(num, value3, "TuiDoNhanVat_SortEquip");
				num++;
			}
		}
		for (int com = ListItemSlot.Count - 1; com >= num; com--)
		{
			ListItemSlot[com].gameObject.SetActive(value: false);
		}
		Debug.Log($"Thông báo - Cập nhật túi đồ - Cập nhật hiển thị xong {num} Item - UiHanhTrang");
	}

	/// <summary>
	/// Places only recovery potions; IsBinhHoiPhuc reads ItemInfo, so every entry in the three
	/// states needs non-null ItemInfo here. Other entries are logged as warnings and take no
	/// position.
	/// </summary>
	private void TuiDoNhanVat_SortItem(Dictionary<ItemState, Dictionary<long, Struct_InfoItemSlot>> Data)
	{
		Debug.Log("Start Method TuiDoNhanVat_SortItem - UiHanhTrang");
		int num = 0;
		foreach (Struct_InfoItemSlot value in Data[ItemState.TUI_DO].Values)
		{
			if (IsBinhHoiPhuc(value))
			{
				InitBagSlot(num, value, "TuiDoNhanVat_SortItem");
				num++;
			}
			else
			{
				Debug.LogWarning($"Sort TuiDoNhanVat_SortItem ItemID {value.Id} Normal");
			}
		}
		foreach (Struct_InfoItemSlot value2 in Data[ItemState.TRANG_BI].Values)
		{
			if (IsBinhHoiPhuc(value2))
			{
				InitBagSlot(num, value2, "TuiDoNhanVat_SortItem");
				num++;
			}
			else
			{
				Debug.LogWarning($"Sort TuiDoNhanVat_SortItem ItemID {value2.Id} ItemEquipped");
			}
		}
		foreach (Struct_InfoItemSlot value3 in Data[ItemState.SlotEnable].Values)
		{
			if (IsBinhHoiPhuc(value3))
			{
				InitBagSlot(num, value3, "TuiDoNhanVat_SortItem");
				num++;
			}
			else
			{
				Debug.LogWarning($"Sort TuiDoNhanVat_SortItem ItemID {value3.Id} SlotEnable");
			}
		}
		for (int com = ListItemSlot.Count - 1; com >= num; com--)
		{
			ListItemSlot[com].gameObject.SetActive(value: false);
		}
		Debug.Log($"Thông báo - Cập nhật túi đồ - Cập nhật hiển thị xong {num} Item - UiHanhTrang");
	}

	/// <summary>
	/// Places only entries that pass IsVatPhamDeTu from the same three states; the rest are skipped
	/// without a log.
	/// </summary>
	private void TuiDo_SortBook(Dictionary<ItemState, Dictionary<long, Struct_InfoItemSlot>> Data)
	{
		Debug.Log("Start Method TuiDoNhanVat_SortBook - UiHanhTrang");
		int num = 0;
		foreach (Struct_InfoItemSlot value in Data[ItemState.TUI_DO].Values)
		{
			if (IsVatPhamDeTu(value))
			{
				InitBagSlot(num, value, "TuiDoNhanVat_SortBook");
				num++;
			}
		}
		foreach (Struct_InfoItemSlot value2 in Data[ItemState.TRANG_BI].Values)
		{
			if (IsVatPhamDeTu(value2))
			{
				InitBagSlot(num, value2, "TuiDoNhanVat_SortBook");
				num++;
			}
		}
		foreach (Struct_InfoItemSlot value3 in Data[ItemState.SlotEnable].Values)
		{
			if (IsVatPhamDeTu(value3))
			{
				InitBagSlot(num, value3, "TuiDoNhanVat_SortBook");
				num++;
			}
		}
		for (int com = ListItemSlot.Count - 1; com >= num; com--)
		{
			ListItemSlot[com].gameObject.SetActive(value: false);
		}
		Debug.Log($"Thông báo - Cập nhật túi đồ - Cập nhật hiển thị xong {num} Item - UiHanhTrang");
	}

	/// <summary>
	/// Same filter and states as TuiDo_SortBook, but each rejected entry is logged with the state
	/// it was read from.
	/// </summary>
	private void TuiDoNhanVat_SortEvent(Dictionary<ItemState, Dictionary<long, Struct_InfoItemSlot>> data)
	{
		Debug.Log("Start Method TuiDoNhanVat_SortEvent - UiHanhTrang");
		int num = 0;
		foreach (Struct_InfoItemSlot value in data[ItemState.TUI_DO].Values)
		{
			if (IsVatPhamDeTu(value))
			{
				InitBagSlot(num, value, "TuiDoNhanVat_SortEvent");
				num++;
			}
			else
			{
                Debug.LogWarning($"Sort TuiDoNhanVat_SortEvent ID {value.Id} Normal");
            }
        }
		foreach (Struct_InfoItemSlot value2 in data[ItemState.TRANG_BI].Values)
		{
			if (IsVatPhamDeTu(value2))
			{
				InitBagSlot(num, value2, "TuiDoNhanVat_SortEvent");
				num++;
			}
			else
			{
                Debug.LogWarning($"Sort TuiDoNhanVat_SortEvent ID {value2.Id} ItemEquipped");
            }
        }
		foreach (Struct_InfoItemSlot value3 in data[ItemState.SlotEnable].Values)
		{
			if (IsVatPhamDeTu(value3))
			{
				InitBagSlot(num, value3, "TuiDoNhanVat_SortEvent");
				num++;
			}
			else
			{
                Debug.LogWarning($"Sort TuiDoNhanVat_SortEvent ID {value3.Id} SlotEnable");
            }
        }
		for (int num2 = ListItemSlot.Count - 1; num2 >= num; num2--)
		{
			ListItemSlot[num2].gameObject.SetActive(value: false);
		}
		Debug.Log($"Thông báo - Cập nhật túi đồ - Cập nhật hiển thị xong {num} Item - UiHanhTrang");
	}

	/// <summary>
	/// Fills the TuiDoDeTu family's All view from TUI_DO, SlotEnable, TRANG_BI_DE_TU and the
	/// BuffCard state, one position per enumerated entry, then hides the rest of the pool; TRANG_BI
	/// is not read.
	/// </summary>
	private void TuiDoDeTu_SortAll(Dictionary<ItemState, Dictionary<long, Struct_InfoItemSlot>> Data)
	{
		Debug.Log("Start Method TuiDoDeTu_SortAll - UiHanhTrang");
		int num = 0;
		foreach (Struct_InfoItemSlot value in Data[ItemState.TUI_DO].Values)
		{
			InitBagSlot(num, value, "TuiDoDeTu_SortAll");
			num++;
		}
		foreach (Struct_InfoItemSlot value2 in Data[ItemState.SlotEnable].Values)
		{
			InitBagSlot(num, value2, "TuiDoDeTu_SortAll");
			num++;
		}
		foreach (Struct_InfoItemSlot value3 in Data[ItemState.TRANG_BI_DE_TU].Values)
		{
			InitBagSlot(num, value3, "TuiDoDeTu_SortAll");
			num++;
		}
		foreach (Struct_InfoItemSlot value4 in Data[ItemState.TRANG_BI_DE_TU].Values)
		{
			InitBagSlot(num, value4, "TuiDoDeTu_SortAll");
			num++;
		}
		foreach (Struct_InfoItemSlot value5 in Data[ItemState.BuffCardASDTET130AssignedToAT400].Values)
		{
			InitBagSlot(num, value5, "TuiDoDeTu_SortAll");
			num++;
		}
		for (int com = ListItemSlot.Count - 1; com >= num; com--)
		{
			ListItemSlot[com].gameObject.SetActive(value: false);
		}
		Debug.Log($"Thông báo - Cập nhật túi đồ - Cập nhật hiển thị xong {num} Item - UiHanhTrang");
	}

	/// <summary>
	/// Places entries that pass IsVatPhamDeTu from TUI_DO, TRANG_BI_DE_TU and SlotEnable, in that
	/// order; the rest are skipped without a log.
	/// </summary>
	private void TuiDoDeTu_SortEvent(Dictionary<ItemState, Dictionary<long, Struct_InfoItemSlot>> Data)
	{
		Debug.Log("Start Method TuiDoDeTu_SortEvent - UiHanhTrang");
		int num = 0;
		foreach (Struct_InfoItemSlot value in Data[ItemState.TUI_DO].Values)
		{
			if (IsVatPhamDeTu(value))
			{
				InitBagSlot(num, value, "TuiDoDeTu_SortEvent");
				num++;
			}
		}
		foreach (Struct_InfoItemSlot value2 in Data[ItemState.TRANG_BI_DE_TU].Values)
		{
			if (IsVatPhamDeTu(value2))
			{
				InitBagSlot(num, value2, "TuiDoDeTu_SortEvent");
				num++;
			}
		}
		foreach (Struct_InfoItemSlot value3 in Data[ItemState.SlotEnable].Values)
		{
			if (IsVatPhamDeTu(value3))
			{
				InitBagSlot(num, value3, "TuiDoDeTu_SortEvent");
				num++;
			}
		}
		for (int num2 = ListItemSlot.Count - 1; num2 >= num; num2--)
		{
			ListItemSlot[num2].gameObject.SetActive(value: false);
		}
		Debug.Log($"Thông báo - Cập nhật túi đồ - Cập nhật hiển thị xong {num} Item - UiHanhTrang");
	}

	/// <summary>
	/// Potion filter for the TuiDoDeTu family over TUI_DO, SlotEnable and TRANG_BI_DE_TU; like the
	/// TuiDoNhanVat version it needs ItemInfo on every entry.
	/// </summary>
	private void TuiDoDeTu_SortItem(Dictionary<ItemState, Dictionary<long, Struct_InfoItemSlot>> Data)
	{
		Debug.Log("Start Method TuiDoDeTu_SortItem - UiHanhTrang");
		int num = 0;
		foreach (Struct_InfoItemSlot value in Data[ItemState.TUI_DO].Values)
		{
			if (IsBinhHoiPhuc(value))
			{
				InitBagSlot(num, value, "TuiDoDeTu_SortItem");
				num++;
			}
			else
			{
				Debug.LogWarning($"Sort TuiDoDeTu_SortItem ID {value.Id} Normal");
			}
		}
		foreach (Struct_InfoItemSlot value2 in Data[ItemState.SlotEnable].Values)
		{
			if (IsBinhHoiPhuc(value2))
			{
				InitBagSlot(num, value2, "TuiDoDeTu_SortItem");
				num++;
			}
			else
			{
                Debug.LogWarning($"Sort TuiDoDeTu_SortItem IDD {value2.Id} SlotEnable");
            }
        }
		foreach (Struct_InfoItemSlot value3 in Data[ItemState.TRANG_BI_DE_TU].Values)
		{
			if (IsBinhHoiPhuc(value3))
			{
				InitBagSlot(num, value3, "TuiDoDeTu_SortItem");
				num++;
			}
			else
			{
                Debug.LogWarning($"Sort TuiDoDeTu_SortItem ID {value3.Id} ItemAssignedToAT400");
            }
        }
		for (int com = ListItemSlot.Count - 1; com >= num; com--)
		{
			ListItemSlot[com].gameObject.SetActive(value: false);
		}
		Debug.Log($"Thông báo - Cập nhật túi đồ - Cập nhật hiển thị xong {num} Item - UiHanhTrang");
	}

	/// <summary>
	/// Equip filter for the TuiDoDeTu family over TUI_DO, SlotEnable and TRANG_BI_DE_TU; entries
	/// with no equip config are skipped, and of the rest only types other than None are placed.
	/// </summary>
	private void TuiDoDeTu_SortEquip(Dictionary<ItemState, Dictionary<long, Struct_InfoItemSlot>> Data)
	{
		Debug.Log("Start Method TuiDoDeTu_SortEquip - UiHanhTrang");
		int num = 0;
		foreach (Struct_InfoItemSlot value in Data[ItemState.TUI_DO].Values)
		{
			Debug.Log($"Sort 1 id {value.Id.ToString().Contains("-1")}");
			EquipData equipConfig = GameManager.Instance.MyInventoryRef.GetEquipData(value.EquipData?.id ?? 0);
			if (equipConfig == null)
			{
				LogNullEquipData(value, "TuiDoDeTu_SortEquip");
				continue;
			}
			if (Data[ItemState.TUI_DO].Count == 0 || IsTrangBiSlot(equipConfig.type))
			{
				InitBagSlot(num, value, "TuiDoDeTu_SortEquip");
				num++;
			}
			else
			{
				Debug.LogWarning($"Sort TuiDoDeTu_SortEquip ItemID {value.Id} Normal");
			}
		}
		foreach (Struct_InfoItemSlot value2 in Data[ItemState.SlotEnable].Values)
		{
			Debug.Log($"Sort 2 id {value2.Id.ToString().Contains("-1")}");
			EquipData equipConfig2 = GameManager.Instance.MyInventoryRef.GetEquipData(value2.EquipData?.id ?? 0);
			if (equipConfig2 == null)
			{
				LogNullEquipData(value2, "TuiDoDeTu_SortEquip");
				continue;
			}
			if (IsTrangBiSlot(equipConfig2.type))
			{
				InitBagSlot(num, value2, "TuiDoDeTu_SortEquip");
				num++;
			}
			else
			{
                Debug.LogWarning($"Sort TuiDoDeTu_SortEquip ItemID {value2.Id} SlotEnable");
            }
        }
		foreach (Struct_InfoItemSlot value3 in Data[ItemState.TRANG_BI_DE_TU].Values)
		{
			Debug.Log($"Sort 3 id {value3.Id.ToString().Contains("-1")}");
			EquipData equipConfig3 = GameManager.Instance.MyInventoryRef.GetEquipData(value3.EquipData?.id ?? 0);
			if (equipConfig3 == null)
			{
				LogNullEquipData(value3, "TuiDoDeTu_SortEquip");
				continue;
			}
			if (IsTrangBiSlot(equipConfig3.type))
			{
				InitBagSlot(num, value3, "TuiDoDeTu_SortEquip");
				num++;
			}
			else
			{
                Debug.LogWarning($"Sort TuiDoDeTu_SortEquip  ItemID {value3.Id} EquipAssignedToAT400 ");
            }
        }
		for (int com = ListItemSlot.Count - 1; com >= num; com--)
		{
			ListItemSlot[com].gameObject.SetActive(value: false);
		}
		Debug.Log($"Thông báo - Cập nhật túi đồ - Cập nhật hiển thị xong {num} Item - UiHanhTrang");
	}

	/// <summary>
	/// Opens the page and applies type as both the filter and the highlighted button, then draws
	/// the bag as it is now (Onclick_SetSortHanhTrang returns early when the filter does not
	/// change).
	/// </summary>
	public void ShowHanhTrang(Enum_TypeShowHanhTrang type = Enum_TypeShowHanhTrang.TuiDoNhanVat_SortAll)
	{
		// Sets isVisible directly, so a later Show1 takes its redraw-only path.
		isVisible = true;
		GetPageObj().SetActive(value: true);
		Debug.Log($"Thông báo - UiHanhTrang - Mở chức năng hiển thị - {type}");
		typeShow = type;
		// (int)typeShow doubles as the button index: a value with no case in that switch leaves
		// typeShow as it is and returns early, and an index outside btnSort makes every sort
		// button clickable. The pool is resized only if that call finds the filter changed.
		Onclick_SetSortHanhTrang((Enum_TypeSortHanhTrang)typeShow, (int)typeShow);
		UpdateListHanhTrang(GameManager.Instance.MyInventoryRef.GetListSlot());
	}

	/// <summary>
	/// Caches this component's own GameObject on first use, so opening and closing the page toggles
	/// the whole popup object.
	/// </summary>
	private GameObject GetPageObj()
	{
		if (objectPage == null)
		{
			objectPage = gameObject;
		}
		return objectPage;
	}

	/// <summary>
	/// Resizes the pool to a fixed 32 slots: a 20-slot pool gains 12 clones of slot 0 under the
	/// same parent, and a 40-slot pool destroys slots 39 down to 32. Growing needs at least one
	/// slot to clone.
	/// </summary>
	private void UpdateNumberSlotBag(int sizeBag, int sizeKhoDo)
	{
		Debug.Log($"Start Method UpdateNumberSlotBag - UiHanhTrang - typeShow: {typeShow}");
		int num = 32;
		Debug.Log("Update number pool length: " + num);
		Debug.Log($"Thông báo - UpdateNumberSlotBag - Cập nhật túi đồ với {num} Pool - UiHanhTrang");
		if (ListItemSlot.Count > num)
		{
			for (int num2 = ListItemSlot.Count - 1; num2 >= num; num2--)
			{
				UnityEngine.Object.Destroy(ListItemSlot[num2].gameObject);
				ListItemSlot.RemoveAt(num2);
			}
		}
		else if (ListItemSlot.Count < num)
		{
			GameObject gameObject = ListItemSlot[0].gameObject;
			int num3 = num - ListItemSlot.Count;
			for (int i = 0; i < num3; i++)
			{
				ItemSlotUI component = UnityEngine.Object.Instantiate(gameObject, gameObject.transform.parent).GetComponent<ItemSlotUI>();
				component.transform.localScale = Vector3.one;
				ListItemSlot.Add(component);
			}
		}
		// Written to every slot together with isClickSell; since this runs only when the filter
		// changes, the slots keep the value until the next change.
		int onBag = ((typeShow == Enum_TypeShowHanhTrang.TuiDoNhanVat_SortBook || typeShow == Enum_TypeShowHanhTrang.TuiDoNhanVat_SortEvent || typeShow == Enum_TypeShowHanhTrang.TuiDoDeTu_SortEvent) ? 1 : 0);
		foreach (ItemSlotUI listItemSlot in ListItemSlot)
		{
			listItemSlot.onBag = onBag;
			listItemSlot.isClickSell = ItemSlotUI.IsClickSell.Show;
			// The discard listener is hooked only when a BattleUiCs_Ver1 exists in the scene at
			// this moment; otherwise btnDiscard gets no listener from here.
			BattleUiCs_Ver1 battleUiCs_Ver = UnityEngine.Object.FindFirstObjectByType<BattleUiCs_Ver1>();
			if (battleUiCs_Ver != null)
			{
				listItemSlot.btnDiscard.onClick.AddListener(battleUiCs_Ver.OnClickHelpDiscard);
			}
		}
	}

	private void Onclick_SetSortHanhTrang(Enum_TypeSortHanhTrang typeSort, int indexButton)
	{
		try
		{
			Debug.Log("[Kai Debug] Click Button " + typeSort);
			// The highlight moves before the unchanged-filter check, so it changes even when the
			// filter does not.
			InteractableButtonSort(indexButton);
			Enum_TypeShowHanhTrang enum_TypeShowHanhTrang = typeShow;
			// The family is kept and only the view changes: with TuiDoDeTu_SortEquip active,
			// button 0 gives TuiDoDeTu_SortAll. In the TuiDoDeTu family buttons 3 and 4 both lead
			// to TuiDoDeTu_SortEvent, so pressing 4 right after 3 only moves the highlight.
			switch (indexButton)
			{
			case 0:
				typeShow = ((typeShow >= Enum_TypeShowHanhTrang.TuiDoDeTu_SortAll) ? Enum_TypeShowHanhTrang.TuiDoDeTu_SortAll : Enum_TypeShowHanhTrang.TuiDoNhanVat_SortAll);
				break;
			case 1:
				typeShow = ((typeShow >= Enum_TypeShowHanhTrang.TuiDoDeTu_SortAll) ? Enum_TypeShowHanhTrang.TuiDoDeTu_SortEquip : Enum_TypeShowHanhTrang.TuiDoNhanVat_SortEquip);
				break;
			case 2:
				typeShow = ((typeShow >= Enum_TypeShowHanhTrang.TuiDoDeTu_SortAll) ? Enum_TypeShowHanhTrang.TuiDoDeTu_SortItem : Enum_TypeShowHanhTrang.TuiDoNhanVat_SortItem);
				break;
			case 3:
				typeShow = ((typeShow >= Enum_TypeShowHanhTrang.TuiDoDeTu_SortAll) ? Enum_TypeShowHanhTrang.TuiDoDeTu_SortEvent : Enum_TypeShowHanhTrang.TuiDoNhanVat_SortBook);
				break;
			case 4:
				typeShow = ((typeShow >= Enum_TypeShowHanhTrang.TuiDoDeTu_SortAll) ? Enum_TypeShowHanhTrang.TuiDoDeTu_SortEvent : Enum_TypeShowHanhTrang.TuiDoNhanVat_SortEvent);
				break;
			}
			// An unchanged filter returns before the pool is resized or redrawn.
			if (enum_TypeShowHanhTrang == typeShow)
			{
				Debug.Log($"[Kai Debug] Đang {indexButton} mở rồi");
				return;
			}
			Debug.Log($"[Kai Debug] Run Sort {typeShow}");
			// Both branches resize the pool and then redraw; the resize comes first so the fill
			// method has 32 slots to write into.
			if (typeSort == Enum_TypeSortHanhTrang.SortAll)
			{
				UpdateNumberSlotBag(GameManager.Instance.MyInventoryRef.ItemSlotMaxBag, GameManager.Instance.MyInventoryRef.ItemSlotMaxBox);
				UpdateListHanhTrang(GameManager.Instance.MyInventoryRef.GetListSlot());
			}
			else
			{
				UpdateNumberSlotBag(GameManager.Instance.MyInventoryRef.ItemSlotMaxBag, GameManager.Instance.MyInventoryRef.ItemSlotMaxBox);
				UpdateListHanhTrang(GameManager.Instance.MyInventoryRef.GetListSlot());
			}
		}
		catch (Exception exception)
		{
			Debug.LogException(exception);
		}
	}

	/// <summary>
	/// The tapped button becomes non-interactable as the active marker and all others become
	/// interactable; an index outside the array leaves all of them interactable.
	/// </summary>
	private void InteractableButtonSort(int indexButton)
	{
		for (int i = 0; i < btnSort.Length; i++)
		{
			if (i == indexButton)
			{
				btnSort[i].interactable = false;
			}
			else
			{
				btnSort[i].interactable = true;
			}
		}
	}

	/// <summary>
	/// Shows an item model in the first / second bag slot (the disciple tab's weapon and armour);
	/// an absent model leaves the slot as it was.
	/// </summary>
	public void InitOneSlotOne(ItemModelData item)
	{
		if (item != null && ListItemSlot.Count > 0) ListItemSlot[0].InitItem(item.Id);
	}

	/// <summary>
	/// Like InitOneSlotOne, for position 1; it needs a pool of at least two slots.
	/// </summary>
	public void InitOneSlotTwo(ItemModelData item)
	{
		if (item != null && ListItemSlot.Count > 1) ListItemSlot[1].InitItem(item.Id);
	}
}
