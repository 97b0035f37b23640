/*
 * Shows the gem-upgrade tab. Show(PopupCuongHoa, slots) stores the parent popup, refreshes the
 * currency and rate labels through ChangeToUse, copies the ids of the passed slots into
 * _listNgocNangCap, fills the display slots, and calls LoadTexts. LoadTexts chooses the
 * requirement row whose SoLuong equals the number of nonzero ids. Dispose and Close only scale the
 * tab to zero with DOTween.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TabNangCapNgocKham : PopupBase
{
	private PopupCuongHoa _popupCuongHoa;

	[SerializeField]
	private ItemSlotUI[] _ngocKhamSlot;
	
	[SerializeField]
	private ItemSlotUI nextNgocKhamSlot;

	[SerializeField]
	private ItemSlotUI _coMayManSlotUi;
	
	[SerializeField]
	private TextMeshProUGUI _txtCoMayManReq;
	
	[SerializeField]
	private ItemSlotUI _nguyenLieuSlotUi;
	
	[SerializeField]
	private TextMeshProUGUI _txtNguyenLieuReq;

	[SerializeField]
	private TMP_Text _txtValueMoney;

	[SerializeField]
	private TMP_Text _txtValueRate;

	[SerializeField]
	private Button _btnUseSilver;
	
	[SerializeField]
	private Button _btnUseGold;
	
	[SerializeField]
	private Button _btnConfirm;

	/// <summary>
	/// Gem ids in the order of the slots passed to Show; LoadTexts counts only the nonzero ones.
	/// </summary>
	private readonly List<long> _listNgocNangCap = new List<long>();
	
	/// <summary>
	/// Show passes the current value back into ChangeToUse, so the chosen currency is kept when the
	/// tab is opened again.
	/// </summary>
	private bool IsUseSilver;

	private List<NangCapNgocKhamUiDataJson> _nangCapDataJson;


	public override void Init(UiManager ui)
	{
		
	}

	/// <summary>
	/// Needs _popupCuongHoa to be set first, because it reads the value and rate from it; Show
	/// assigns the popup before calling this.
	/// </summary>
	private void ChangeToUse(bool useSilver)
	{
		// Translucent white, used for the currency button that is not chosen.
		var colorSet = new ColorBlock
		{
			normalColor = new Color(1f, 1f, 1f, 0.25f),
			highlightedColor = new Color(1f, 1f, 1f, 0.60f),
			pressedColor = new Color(1f, 1f, 1f, 0.75f),
			selectedColor = new Color(1f, 1f, 1f, 1f),
			disabledColor = new Color(0.5f, 0.5f, 0.5f, 1f),
			colorMultiplier = 1f,
			fadeDuration = 0.25f
		};
		
		var colorSetActive = new ColorBlock
		{
			normalColor = new Color(1f, 1f, 1f, 1f),
			highlightedColor = new Color(0.96f, 0.96f, 0.96f, 1f),
			pressedColor = new Color(0.78f, 0.78f, 0.78f, 1f),
			selectedColor = new Color(0.96f, 0.96f, 0.96f, 1f),
			disabledColor = new Color(0.78f, 0.78f, 0.78f, 0.5f),
			colorMultiplier = 1f,
			fadeDuration = 0.25f
		};
		
		IsUseSilver = useSilver;
		
		_txtValueMoney.text = $"{_popupCuongHoa.GetValue()}";
		_txtValueMoney.color = IsUseSilver ? Color.white : Color.yellow;

		_txtValueRate.text = $"Thành công <color=yellow> +{_popupCuongHoa.GetValueRate()}%</color>";
		
		_btnUseSilver.colors = IsUseSilver ? colorSetActive : colorSet;
		// Exactly one of the two buttons gets the opaque active set.
		_btnUseGold.colors = IsUseSilver ? colorSet : colorSetActive;
	}
	public override void Dispose()
	{
		LoadTexts(0);

		transform.DOScale(Vector3.zero, 0.35f)
			.SetEase(Ease.InBack)
			.OnComplete(() =>
			{
				// Replaces the stored popup reference only after the scale-out animation has
				// finished.
				_popupCuongHoa = new PopupCuongHoa();
			});
	}

	private void LoadTexts(int lvlNext, bool comayman = false)
	{
		var danhSachNgocKhaDc = _listNgocNangCap.FindAll(x => x != 0);
		long coMayManReq = 0;
		long nguyenLieuReq = 0;
		
		// Only the first row whose SoLuong equals the count is used, and the break ends the loop
		// even when that row has no entry for lvlNext.
		foreach (var data in _nangCapDataJson.Where(data => danhSachNgocKhaDc.Count == data.SoLuong))
		{
			if (data.NhanhNguyenLieu.TryGetValue(lvlNext, out var req))
			{
				coMayManReq = req.Co_May_Man;
				nguyenLieuReq = req.Nguyen_Lieu_Nang_Cap;
				_txtCoMayManReq.text = $"x{req.Co_May_Man}";
				_txtNguyenLieuReq.text = $"x{req.Nguyen_Lieu_Nang_Cap}";

				_nguyenLieuSlotUi.LoadItemData((int)ProtoBuf.ItemType.NguyenLieu);
				_nguyenLieuSlotUi.IdItem = 1;
				_coMayManSlotUi.LoadItemData((int)ProtoBuf.ItemType.CoMayMan);
				_coMayManSlotUi.IdItem = 2;
			}
			break;
		}
		
		var materialCount = 0;
		// materialCount is fixed at 0, so any requirement above zero turns red. For example,
		// coMayManReq 3 gives "x0/<color=red>x3</color>", which replaces the text written inside
		// the loop.
		var goldColor = materialCount >= coMayManReq ? "yellow" : "red";
		var silverColor = materialCount >= nguyenLieuReq ? "white" : "red";
		_txtCoMayManReq.text = $"x{materialCount}/<color={goldColor}>x{coMayManReq}</color>";
		_txtNguyenLieuReq.text = $"x{materialCount}/<color={silverColor}>x{nguyenLieuReq}</color>";

		// Both calls in this class pass the default false, so the lucky-charm slot ends up hidden.
		_coMayManSlotUi.gameObject.SetActive(comayman);
	}

	public override void Show()
	{
	}

	public void Show(PopupCuongHoa popupCuongHoa, List<ItemSlotUI> itemSlotUIs)
	{
		_popupCuongHoa = popupCuongHoa;

		ChangeToUse(IsUseSilver);
		
		_listNgocNangCap.Clear();
		
		foreach (var itemSlotUi in _ngocKhamSlot)
		{
			itemSlotUi.Dispose();
		}
	
		// Unity's bool conversion is also false for a destroyed object, not only for null.
		if (nextNgocKhamSlot) nextNgocKhamSlot.Dispose();
		
		foreach (var itemSlotUI in itemSlotUIs)
		{
			_listNgocNangCap.Add(itemSlotUI.IdItem);
			
			if (nextNgocKhamSlot)
			{
				nextNgocKhamSlot.InitShowSmallInfo(0, 0);
			}
		}
		
		// With 2 passed slots and 4 display slots, slots 0 and 1 show the id and count, and slots
		// 2 and 3 are only cleared.
		for (var i = 0; i < _ngocKhamSlot.Length; i++)
		{
			if (i >= itemSlotUIs.Count)
			{
				_ngocKhamSlot[i].Dispose();
				continue;
			}
			
			_ngocKhamSlot[i].Dispose();
			_ngocKhamSlot[i].nangCap = false;
			_ngocKhamSlot[i].InitShowSmallInfo((int)itemSlotUIs[i].IdItem, itemSlotUIs[i].valueCount);
		}

		LoadTexts(0);
		
		// Item data is loaded only once per slot, guarded by isLoaded.
		if (!_nguyenLieuSlotUi.isLoaded)
		{
			_nguyenLieuSlotUi.LoadItemData((int)ProtoBuf.ItemType.NguyenLieu);
		}

		if (!_coMayManSlotUi.isLoaded)
		{
			_coMayManSlotUi.LoadItemData((int)ProtoBuf.ItemType.CoMayMan);
		}
		
		gameObject.SetActive(true);
		// Starts at half scale and grows to full size with an OutBack overshoot.
		transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		transform.DOScale(Vector3.one, 0.35f).SetEase(Ease.OutBack);
	}

	public override void Close()
	{
		// Shrinks the tab but leaves the GameObject active.
		transform.DOScale(Vector3.zero, 0.25f)
			.SetEase(Ease.InBack);
	}

	private void DuaItemVeTui(long id, long value)
	{
	}

	private ItemSlotUI FindSlotAndInitData(Struct_InfoItemSlot structInfo)
	{
		return default;
	}

	public void LoadNgocDaNangCap (long idNgocUpdated)
	{
		Close();
	}
	
	private void DuaItemVaoNangCap(long id, long value)
	{
	}

	public void OnClick_UpLevelNgoc()
	{
	}
	
	private bool CheckDaDatFullNgocKham()
	{
		return true;
	}
	
	private bool CoTheThemNgocKhamVaoNangCapKhong(ItemSlotUI itemSlotUI)
	{
		return true;
	}
	
	//Lay list ngoc kham sended
	public List<long> GetListNgocSended()
	{
		var List = new List<long>();
		foreach (var ngoc in _ngocKhamSlot)
			List.Add(ngoc.IdItem);

		return List;
	}
}
