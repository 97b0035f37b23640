using System;
using System.Collections.Generic;
using DG.Tweening;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;

public class PopupCuongHoa : PopupBase
{
	[SerializeField]
	public List<ItemSlotUI> myBag;

	[SerializeField]
	public List<GameObject> myFakeBag;

	[SerializeField]
	private Transform _popup;

	[SerializeField]
	private Button btnClose;

	[SerializeField]
	private List<Button> btnTab;

	[SerializeField]
	private GameObject itemslotPrefabs;

	[SerializeField]
	private Transform contentBag;

	[SerializeField]
	private Transform contenTab;

	private bool _runningScale;

	private Tween scalePopupTween;

	/// <summary>
	/// Recycling entries keyed by a long id, read from JSON through Newtonsoft.Json.
	/// </summary>
	private Dictionary<long, TaiCheInfoJson> taiCheInfoJsons;

	private TypeCuongHoa typeCuongHoa;

	private TabCuongHoa tabCuongHoa;

	private TabDucLo tabDucLo;

	private TabKhamNgoc tabKhamNgoc;

	private TabNangCap tabNangCap;

	private TabTaiChe tabTaiChe;

	private TabGhepNgoc tabGhepNgoc;

	private TabNangCapNgocKham tabNangCapNgocKham;

	private TabChuyenHoa tabChuyenHoa;

	private TabDotPha tabDotPha;

	private bool _isInited;

	/// <summary>
	/// The popup's panel; a sub-tab that covers the whole popup hides it while it is shown.
	/// </summary>
	public GameObject Content => _popup.gameObject;

	/// <summary>
	/// Raised with the item id when the server answers an upgrade; the open tab listens to it.
	/// </summary>
	public event Action<long> OnUpgradeResult;

	/// <summary>
	/// Title label of the popup; each tab names itself there when shown.
	/// </summary>
	[SerializeField]
	private TMPro.TextMeshProUGUI txtTitle;

	public void ShowTitle(string title)
	{
		txtTitle.text = title;
	}

	/// <summary>
	/// Upgrade tables the tabs read (TabDotPha: the breakthrough rows, also as their JSON text).
	/// Nothing loads it yet.
	/// </summary>
	public ItemEnhanceJson itemEnhanceJson;

	public class ItemEnhanceJson
	{
		public string dotPhaInfoJson;

		public List<DotPhaJson> dotPha;
	}

	public override void Dispose()
	{
	}

	public override void Init(UiManager _uiManager)
	{
		uiManager = _uiManager;
		btnClose.onClick.AddListener(Close);
		for (int i = 0; i < btnTab.Count; i++)
		{
			Button button = btnTab[i];
			TypeCuongHoa type = (TypeCuongHoa)(i + 1);
			button.onClick.AddListener(() => Onclick_ShowTab(button, type));
		}
		GetTabNangCap()?.Init(_uiManager);
		GetTabDucLo()?.Init(_uiManager);
		GetTabTaiChe()?.Init(_uiManager);
		_isInited = true;
	}

	private void Onclick_ShowTab(Button button, TypeCuongHoa type)
	{
		ActiveAllBtnTab();
		OnClickSelectBtn(button);
		Onclick_ShowTab(type);
	}

	/// <summary>
	/// Opens on the upgrade tab (NANG_CAP).
	/// </summary>
	public override void Show()
	{
		base.Show();
		Onclick_ShowTab(TypeCuongHoa.NANG_CAP);
	}

	public override void Close()
	{
		UnActiveAllTab();
		base.Close();
	}

	public void UnActiveAllTab()
	{
		foreach (Transform tab in contenTab)
		{
			tab.gameObject.SetActive(false);
		}
	}

	public void ActiveAllBtnTab()
	{
		foreach (Button button in btnTab)
		{
			button.interactable = true;
		}
	}

	public void OnClickSelectBtn(Button button1)
	{
		button1.interactable = false;
	}

	/// <summary>
	/// Runs action with the sub-tab's index each time one of the sub-tab buttons is pressed.
	/// </summary>
	public void SubButtonAction(Action<int> action)
	{
		for (int i = 0; i < btnTab.Count; i++)
		{
			int index = i;
			btnTab[i].onClick.AddListener(() => action(index));
		}
	}

	public void Onclick_ShowTab(TypeCuongHoa type)
	{
		UnActiveAllTab();
		typeCuongHoa = type;
		ReloadItemBagByType(type);
	}

	/// <summary>
	/// Data1 groups bag slots first by item state and then by a long id, so a single id can occur
	/// under more than one state.
	/// </summary>
	public void UpdateListInBag(Dictionary<ItemState, Dictionary<long, Struct_InfoItemSlot>> Data1)
	{
		ReloadItemBagByType(typeCuongHoa);
	}

	private void InjectKimCuongSlot()
	{
	}

	private void UnactiveBgNewItem()
	{
	}

	public void ReloadItemBagByType(TypeCuongHoa _typeCuongHoa)
	{
		switch (_typeCuongHoa)
		{
			case TypeCuongHoa.NANG_CAP:
				SetupBagNangCap();
				break;
			case TypeCuongHoa.GHEP_NGOC:
				SetupBagGhepNgoc();
				break;
			case TypeCuongHoa.Duc_Lo:
				SetupBagDucLo();
				break;
			case TypeCuongHoa.TAI_CHE:
				SetupBagTaiChe();
				break;
			default:
				SetupBag();
				break;
		}
	}

	/// <summary>
	/// The bag's slots stop sending taps to TabDotPha's equipment / stone input (the tab adds them
	/// to the slots it is handed in Show).
	/// </summary>
	public void RemoveInputEquip(TabDotPha tab)
	{
		foreach (var slot in myBag)
		{
			slot.OnClickSlot -= tab.InputEquip;
		}
	}

	public void RemoveInputDaThanSyvaza(TabDotPha tab)
	{
		foreach (var slot in myBag)
		{
			slot.OnClickSlot -= tab.InputDaThanSyvaza;
		}
	}

	/// <summary>
	/// After an upgrade result (TabGhepNgoc's gems, TabDotPha's breakthrough) the bag of the open
	/// tab is reloaded, so the changed item shows its new state.
	/// </summary>
	public void UpdateUpgradeEquipmentNgoc()
	{
		ReloadItemBagByType(typeCuongHoa);
	}

	/// <summary>
	/// The server's answer to an upgrade of the item with this id reaches the open tab.
	/// </summary>
	public void UpgradeResult(long id)
	{
		OnUpgradeResult?.Invoke(id);
	}

	public void ItemEnhanceRoleChanged()
	{
		ReloadItemBagByType(typeCuongHoa);
	}

	/// <summary>
	/// Each tab getter finds its tab among the popup's children; null when the popup has none, so
	/// callers must not dereference the result without checking.
	/// </summary>
	public TabCuongHoa GetTabCuongHoa()
	{
		return tabCuongHoa ?? (tabCuongHoa = GetComponentInChildren<TabCuongHoa>(true));
	}

	public TabDucLo GetTabDucLo()
	{
		return tabDucLo ?? (tabDucLo = GetComponentInChildren<TabDucLo>(true));
	}

	public TabNangCap GetTabNangCap()
	{
		return tabNangCap ?? (tabNangCap = GetComponentInChildren<TabNangCap>(true));
	}

	public TabKhamNgoc GetTabKhamNgoc()
	{
		return tabKhamNgoc ?? (tabKhamNgoc = GetComponentInChildren<TabKhamNgoc>(true));
	}

	public TabTaiChe GetTabTaiChe()
	{
		return tabTaiChe ?? (tabTaiChe = GetComponentInChildren<TabTaiChe>(true));
	}

	public TabGhepNgoc GetTabGhepNgoc()
	{
		return tabGhepNgoc ?? (tabGhepNgoc = GetComponentInChildren<TabGhepNgoc>(true));
	}

	public TabNangCapNgocKham GetTabNangCapNgocKham()
	{
		return tabNangCapNgocKham ?? (tabNangCapNgocKham = GetComponentInChildren<TabNangCapNgocKham>(true));
	}

	public TabChuyenHoa GetTabChuyenHoa()
	{
		return tabChuyenHoa ?? (tabChuyenHoa = GetComponentInChildren<TabChuyenHoa>(true));
	}

	public TabDotPha GetTabDotPha()
	{
		return tabDotPha ?? (tabDotPha = GetComponentInChildren<TabDotPha>(true));
	}

	/// <summary>
	/// Returns null in the shown code, so callers need to handle the case where no empty slot is
	/// found.
	/// </summary>
	public ItemSlotUI FinEmptySlot()
	{
		return myBag.Find(x => x._struct_InfoItemSlot.ItemInfo == null);
	}

	/// <summary>
	/// Returns null as shown, including for any id, so a null check is needed before using the
	/// slot.
	/// </summary>
	public ItemSlotUI FinSlot(long id)
	{
		return myBag.Find(x => x._struct_InfoItemSlot.Id == id);
	}

	public void DisposeSlotInBag(long id)
	{
	}

	/// <summary>
	/// The bag's slots show the equipment the bag holds (the rest stay empty and hidden).
	/// </summary>
	private void SetupBag()
	{
		List<EquipData> items = new List<EquipData>(GameManager.Instance._myInventory.GetListItem()[ItemState.TUI_DO].Values);
		for (int i = 0; i < myBag.Count; i++)
		{
			myBag[i].OnClickSlot = null;
			myBag[i]._struct_InfoItemSlot = default;
			if (i < items.Count)
			{
				myBag[i].UpdateData(items[i]);
			}
			myBag[i].gameObject.SetActive(i < items.Count);
		}
	}

	public void SetupBagCuongHoa()
	{
	}

	public void SetupBagNangNgocVatPham()
	{
	}

	public void SetupBagDotPha()
	{
	}

	/// <summary>
	/// The star tab opens empty; an equipment tapped in the bag goes into it.
	/// </summary>
	public void SetupBagDucLo()
	{
		SetupBag();
		TabDucLo tab = GetTabDucLo();
		// Shown again only when it was closed, so a reload after an answer keeps the chosen item.
		if (!tab.gameObject.activeSelf)
		{
			tab.Show(this, myBag);
		}
		foreach (ItemSlotUI slot in myBag)
		{
			slot.OnClickSlot = tab.InputEquip;
		}
	}

	public void SetupBagKhamNgoc()
	{
	}

	/// <summary>
	/// The recycle tab opens empty; an equipment tapped in the bag goes into it.
	/// </summary>
	public void SetupBagTaiChe()
	{
		SetupBag();
		TabTaiChe tab = GetTabTaiChe();
		if (!tab.gameObject.activeSelf)
		{
			tab.Show(this, myBag);
			tab.ClearReq();
		}
		foreach (ItemSlotUI slot in myBag)
		{
			slot.OnClickSlot = tab.InputEquip;
		}
	}

	/// <summary>
	/// The gem merge tab: the first gem tapped in the bag is the one merged, each further gem tapped
	/// goes with it to the server (TabGhepNgoc.InputEquipPb).
	/// </summary>
	public void SetupBagGhepNgoc()
	{
		SetupBag();
		TabGhepNgoc tab = GetTabGhepNgoc();
		tab.Show(this, myBag);
		foreach (ItemSlotUI slot in myBag)
		{
			slot.OnClickSlot = ui =>
			{
				if (tab.GetEquipSlot().IdItem <= 0)
				{
					tab.InputEquip(ui);
				}
				else
				{
					tab.InputEquipPb(ui.IdItem, 1);
				}
			};
		}
	}

	private void SetupBagNangCapNgocKham()
	{
	}

	public void SetupBagChuyenHoa()
	{
	}

	/// <summary>
	/// A tap on an item of the bag opens the upgrade tab with it (and an empty material slot).
	/// </summary>
	public void SetupBagNangCap()
	{
		SetupBag();
		foreach (ItemSlotUI slot in myBag)
		{
			slot.OnClickSlot = ui => GetTabNangCap().Show(this, new List<ItemSlotUI> { ui, FinEmptySlot() });
		}
	}

	public void SetupFakeBag()
	{
	}

	public void SetFakeBag()
	{
	}

	public PopupCuongHoa()
	{
	}

	/// <summary>
	/// Cost and success rate (%) of the pending gem upgrade, shown by TabNangCapNgocKham; nothing
	/// sets them yet.
	/// </summary>
	public long valueCost;
	public float valueRate;
	public long GetValue()
	{
		return valueCost;
	}
	public float GetValueRate()
	{
		return valueRate;
	}

	/// <summary>
	/// The item of the first slot under the given bag container, or null when it holds none.
	/// </summary>
	public EquipData GetItem(Transform container)
	{
		return container != null ? container.GetComponentInChildren<ItemSlotUI>()?.Data : null;
	}

	/// <summary>
	/// True when the popup's bag holds no slots.
	/// </summary>
	public bool isDataNull()
	{
		return myBag == null || myBag.Count == 0;
	}

	/// <summary>
	/// The bag's slots, for a tab that picks from them.
	/// </summary>
	public List<ItemSlotUI> GetItems()
	{
		return new List<ItemSlotUI>(myBag);
	}

	/// <summary>
	/// Whether the item can be broken through with stones: only items of level 20 or above are
	/// offered for breakthrough.
	/// </summary>
	public bool CheckInputPhaLeItem(ItemSlotUI itemSlotUI)
	{
		return itemSlotUI != null && itemSlotUI.level >= 20;
	}
}
