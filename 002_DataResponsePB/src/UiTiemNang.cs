/*
 * Shows the own player's attribute points. Init subscribes UpdatePoint to property point updates
 * through UiManager, and Dispose unsubscribes it. Show reads PlayerManager's current attributes
 * through Setup, so the text is right before any update arrives. UpdatePoint writes the points
 * left to spend and five attribute totals into text fields. The upgrade buttons and value texts
 * are not touched by the code here.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UiTiemNang : PopupBase
{
	public void Setup()
	{
		// MyAttributes goes through the same path as a pushed update, including its null check.
		UpdatePoint(PlayerManager.Instance.MyAttributes);
	}

	/// <summary>
	/// Follows the own player's potential points while the character screen lives.
	/// </summary>
	public override void Init(UiManager _uiManager)
	{
		base.Init(_uiManager);
		// Removing first means a repeated Init leaves UpdatePoint registered once, as long as
		// removal drops an existing registration.
		uiManager.RemoveHandleUpdatePlayerPropertyPoint(UpdatePoint);
		uiManager.AddHandleUpdatePlayerPropertyPoint(UpdatePoint);
	}

	public override void Dispose()
	{
		// Undoes the registration made in Init, so later point updates no longer reach this
		// popup's text fields.
		uiManager.RemoveHandleUpdatePlayerPropertyPoint(UpdatePoint);
	}

	public override void Show()
	{
		base.Show();
		Setup();
	}

	/// <summary>
	/// Writes the points left to spend and those spent on each attribute.
	/// </summary>
	private void UpdatePoint(PlayerAttributes attributes)
	{
		// A null update is ignored and the last shown values stay in place. Setup can pass a null
		// MyAttributes here before the player's attributes exist.
		if (attributes == null)
			return;
		// Each number is written as plain ToString output: 5 points left shows as "5", with no
		// label or formatting.
		txtPoint.text = attributes.AttributesRemain.ToString();
		txtPointSucManh.text = attributes.Strength.ToString();
		txtPointTheLuc.text = attributes.Vitality.ToString();
		txtPointNhanhNhen.text = attributes.Agility.ToString();
		txtPointCharka.text = attributes.Intelligence.ToString();
		txtPointChongChiu.text = attributes.ChongChiu.ToString();
	}

	[SerializeField]
	private TextMeshProUGUI txtPoint;

	[SerializeField]
	private TextMeshProUGUI txtPointSucManh;

	[SerializeField]
	private TextMeshProUGUI txtPointTheLuc;

	[SerializeField]
	private TextMeshProUGUI txtPointNhanhNhen;

	[SerializeField]
	private TextMeshProUGUI txtPointCharka;

	[SerializeField]
	private TextMeshProUGUI txtPointChongChiu;

	[SerializeField]
	private Button btnUpSucManh;

	[SerializeField]
	private Button btnUpTheLuc;

	[SerializeField]
	private Button btnUpNhanhNhen;

	[SerializeField]
	private Button btnUpCharka;

	[SerializeField]
	private Button btnUpGiap;

	[SerializeField]
	private TextMeshProUGUI txtValueHp;

	[SerializeField]
	private TextMeshProUGUI txtValueCharka;

	[SerializeField]
	private TextMeshProUGUI txtValueSatThuong;

	[SerializeField]
	private TextMeshProUGUI txtValueGiamSatThuong;

	[SerializeField]
	private TextMeshProUGUI txtValueNeTranh;

	[SerializeField]
	private TextMeshProUGUI txtValueTiLeChiMang;

	[SerializeField]
	private TextMeshProUGUI txtValueSatThuongChiMang;

	[SerializeField]
	private TextMeshProUGUI txtValueChinhXac;

	[SerializeField]
	private TextMeshProUGUI txtValueXuyenGiap;

	[SerializeField]
	private TextMeshProUGUI txtValuePhanDon;

	[SerializeField]
	private TextMeshProUGUI txtValueNeHieuUng;

	[SerializeField]
	private TextMeshProUGUI txtValueHutMau;

	[SerializeField]
	private TextMeshProUGUI txtValueBaoKich;

	[SerializeField]
	private TextMeshProUGUI txtValueGiap;

	[SerializeField]
	private TextMeshProUGUI txtBo8;

	[SerializeField]
	private TextMeshProUGUI txtValueBo8;

	[SerializeField]
	private TextMeshProUGUI txtBo12;

	[SerializeField]
	private TextMeshProUGUI txtValueBo12;

	[SerializeField]
	private TextMeshProUGUI txtBo14;

	[SerializeField]
	private TextMeshProUGUI txtValueBo14;

	[SerializeField]
	private TextMeshProUGUI txtBo16;

	[SerializeField]
	private TextMeshProUGUI txtValueBo16;
}
