/*
 * Declares a Unity popup built on PopupBase. Most of its fields are private but marked
 * SerializeField, so their text, image, button, sprite, prefab and layout references come from the
 * scene or prefab rather than from code. Show only hands control to PopupBase. Two nested private
 * classes hold plain data records.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

// Token: 0x0200027E RID: 638
public class PopupShowInfoEquip : PopupBase
{
	private long id;

	private EquipData equipData1;

	/// <summary>
	/// SerializeField lets Unity save and assign this private reference from the Inspector. If it
	/// is left unassigned, the field is null at runtime.
	/// </summary>
	[SerializeField]
	private GameObject daQuyPrefabs;

	[SerializeField]
	private TextMeshProUGUI txtHSD;

	[SerializeField]
	private TextMeshProUGUI txtCoBan;

	[SerializeField]
	private TextMeshProUGUI txtChiSoDacBiet;

	[SerializeField]
	private GameObject chiSoPhuObj;

	[SerializeField]
	private TextMeshProUGUI txtChiSoThanSyvaza;

	[SerializeField]
	private TextMeshProUGUI txtCuongHoa;

	[SerializeField]
	private TextMeshProUGUI txtDescript;

	/// <summary>
	/// Header only adds a label in the Inspector above the fields that follow. It has no effect at
	/// runtime.
	/// </summary>
	[Header("Cuong hoa UI")]
	[SerializeField]
	private RectTransform cuongHoaContainer;

	[SerializeField]
	private EquipCuongHoaMilestoneItem cuongHoaItemPrefab;

	[SerializeField]
	private TextMeshProUGUI txtKichSoMon;

	[SerializeField]
	private GameObject kichsomonObj;

	[SerializeField]
	private TextMeshProUGUI txtClassType;

	[SerializeField]
	private Image iconBgItem;

	[SerializeField]
	private Image iconBgSpine;

	[SerializeField]
	private Image bigIconItem;

	[SerializeField]
	private Image iconItem;

	[SerializeField]
	private GameObject lockTxt;

	[SerializeField]
	private GameObject notLockTxt;

	[SerializeField]
	private GameObject lockIcon;

	[SerializeField]
	private Image tinhAnhIcon;

	[SerializeField]
	private TextMeshProUGUI nameItem;

	[SerializeField]
	private TextMeshProUGUI levelRq;

	[SerializeField]
	private TextMeshProUGUI loaiItem;

	[SerializeField]
	private List<GameObject> listStar;

	[SerializeField]
	private GameObject NgocKhamObj;

	[SerializeField]
	private Sprite NgocKhamEmpty;

	[SerializeField]
	private List<Image> listNgocKham;

	[SerializeField]
	private List<TextMeshProUGUI> listNgocKhamNottice;

	[SerializeField]
	private Button btnBigClose;

	[SerializeField]
	private Button btnClose;

	[SerializeField]
	private Button btnUse;

	[SerializeField]
	private Button btnCancel;

	[SerializeField]
	private Button btnTradeTrangBiDeTu;

	[SerializeField]
	private Button btnGiaHan;

	[SerializeField]
	private Button btnSoSuuTam;

	[SerializeField]
	private Button btnDuaVaoBST;

	[SerializeField]
	private Button btnTaiChe;

	/// <summary>
	/// This is an array, so the Inspector can hold any number of fitters, including none.
	/// </summary>
	[SerializeField]
	private ContentSizeFitter[] contentSizeFitters;

	[SerializeField]
	private Sprite spriteTinhAnhc;

	[SerializeField]
	private Sprite spriteTinhAnhb;

	[SerializeField]
	private Sprite spriteTinhAnha;

	[SerializeField]
	private Sprite spriteTinhAnhs;

	[SerializeField]
	private RectTransform MidleTrans;

	[SerializeField]
	private RectTransform scrollViewTrans;

	[SerializeField]
	private RectTransform InfoContentTrans;

	[SerializeField]
	private RectTransform BgContentTrans;

	/// <summary>
	/// This serialized int takes its value from the Inspector. If it is never set there, it is 0.
	/// </summary>
	[SerializeField]
	private int maxSize;

	[SerializeField]
	private GameObject objActiveBST;

	[SerializeField]
	private Button btnActiveChiSo;

	[SerializeField]
	private Button btnUnActiveChiSo;

	[SerializeField]
	private Button btnReset;

	[SerializeField]
	private Button btnThucTinh;

	[SerializeField]
	private TextMeshProUGUI txtThucTinh;

	[SerializeField]
	private GameObject objThucTinh;

	private int BacTrangBi;

	[SerializeField]
	private Button btnHuongDan;

	private int currentEnhanceLevel;

	/// <summary>
	/// This is a non-serialized private field with no initializer, so it stays null until code
	/// assigns it.
	/// </summary>
	private List<PopupShowInfoEquip.Json_PriceResetSkin> json_PriceResetSkins;

	private int _expandedCuongHoaLevel;

	/// <summary>
	/// Shows the popup; it fills in none of its fields.
	/// </summary>
	public override void Show()
	{
		// Without this call, the display behaviour that PopupBase provides would not run.
		base.Show();
	}

	// Token: 0x0200027F RID: 639
	private class CuongHoaGroupData
	{
		public int Level;

		public string PreviewText;

		/// <summary>
		/// The class has no constructor, so both lists start null for each new instance, and Level
		/// starts at 0.
		/// </summary>
		public List<string> AllBuffTexts;

		public List<bool> IsBuffReceived;
	}

	// Token: 0x02000280 RID: 640
	private class Json_PriceResetSkin
	{
		/// <summary>
		/// The empty constructor leaves itemType and number at 0 until they are set.
		/// </summary>
		public Json_PriceResetSkin()
		{
		}

		public int itemType;

		public int number;
	}
}
