/*
 * Fills a character-stats panel. Init subscribes UpdateMyPlayerProperties to uiManager, so the
 * local player's rows are rewritten each time their properties change. Every value is written as
 * rich text at size 24, and most rate stats arrive as integers scaled by 100 and are shown as
 * percentages. ShowOtherPlayerInfo shows the same panel for another player. SetupThongTin resets
 * every stat row to a dash and, of InfoOtherPlayerPB, reads only the character name.
 */
using System;
using DataResponsePB;
using UnityEngine;
using TMPro;

public class TabThongTin : PopupBase
{
	[Header("Thong tin\n")]
	[SerializeField]
	private TextMeshProUGUI txtValueHp;

	[SerializeField]
	private TextMeshProUGUI txtValueCharka;

	[SerializeField]
	private TextMeshProUGUI txtValueXuyenGiap;

	[SerializeField]
	private TextMeshProUGUI txtValuePhanDon;

	[SerializeField]
	private TextMeshProUGUI txtValueNeHieuUng;

	[SerializeField]
	private TextMeshProUGUI txtValueBaoKich;

	[SerializeField]
	private TextMeshProUGUI txtValueHutMau;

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
	private TextMeshProUGUI txtValueKhangPhong;

	[SerializeField]
	private TextMeshProUGUI txtValueKhangLoi;

	[SerializeField]
	private TextMeshProUGUI txtValueKhangThuy;

	[SerializeField]
	private TextMeshProUGUI txtValueHutHP;

	[SerializeField]
	private TextMeshProUGUI txtValueKhangTho;

	[SerializeField]
	private TextMeshProUGUI txtValueGiap;

	[SerializeField]
	private TextMeshProUGUI txtValueSatThuongDanhQuai;

	[SerializeField]
	private TextMeshProUGUI txtValueBuffExp;

	[SerializeField]
	private TextMeshProUGUI txtTenNhanVat;

	[SerializeField]
	private TextMeshProUGUI txtCapDo;

	[SerializeField]
	private TextMeshProUGUI txtBangHoi;

	[SerializeField]
	private TextMeshProUGUI txtDiemHoatDong;

	[SerializeField]
	private TextMeshProUGUI txtHieuChien;

	public override void Close()
	{
		base.Close();
	}

	public override void Dispose()
	{
		base.Dispose();
	}

	/// <summary>
	/// Registers for player-property updates. The handler is added again on every Init call.
	/// </summary>
	public override void Init(UiManager parent)
	{
        base.Init(parent);
        uiManager.AddHandleUpdateMyPlayerProperties(UpdateMyPlayerProperties);
	}

	public override void Show()
	{
		base.Show();
	}

	/// <summary>
	/// SetupThongTin runs after Show, so its dashes replace whatever the last own-player update
	/// wrote.
	/// </summary>
	public void ShowOtherPlayerInfo(DataResponsePB.InfoOtherPlayerPB infoOtherPlayerPB)
	{
		this.Show();
		this.SetupThongTin(infoOtherPlayerPB);

	}

	private void UpdateMoney(Struct_UpdateMoney data)
	{
	}

	public void UpdateMyPlayerProperties(MyPlayerProperties myPlayerProperties)
	{
		// The whole update sits in one try block. If a step throws, the rows after it keep their
		// old text and the exception is dropped.
		try
		{
			// HP and mana ratios use float division, so 750 / 1000 gives 0.75 and is shown as
			// 75.0%. A zero maximum yields Infinity or NaN, not an exception.
			float num = (float)myPlayerProperties.HeathPointCur / (float)myPlayerProperties.HeathPointMax;
			float num2 = (float)myPlayerProperties.ManaPointCur / (float)myPlayerProperties.ManaPointMax;
			this.txtValueHp.text = string.Concat(new string[]
			{
				"<size=24>",
				Utils.FormatNumber(myPlayerProperties.HeathPointCur),
				" / ",
				Utils.FormatNumber(myPlayerProperties.HeathPointMax),
				" (",
				(num * 100f).ToString("0.0"),
				"%)</size>"
			});
			this.txtValueCharka.text = string.Concat(new string[]
			{
				"<size=24>",
				Utils.FormatNumber(myPlayerProperties.ManaPointCur),
				" / ",
				Utils.FormatNumber(myPlayerProperties.ManaPointMax),
				" (",
				(num2 * 100f).ToString("0.0"),
				"%)</size>"
			});
			// XuyenGiap, NeHieuUng, CritRate and HutMau are in hundredths of a percent: 1234 / 100
			// = 12.34, shown to one decimal as 12.3%.
			this.txtValueXuyenGiap.text = "<size=24>" + (myPlayerProperties.XuyenGiap / 100f).ToString("0.0") + "%</size>";
			this.txtValuePhanDon.text = getOptionValue(myPlayerProperties.PhanDon);
			this.txtValueNeHieuUng.text = "<size=24>" + (myPlayerProperties.NeHieuUng / 100f).ToString("0.0") + "%</size>";
			// CritRate also feeds txtValueTiLeChiMang through getOptionValue, which gives the same
			// text. HutMau likewise feeds both txtValueHutMau and txtValueHutHP.
			this.txtValueBaoKich.text = "<size=24>" + (myPlayerProperties.CritRate / 100f).ToString("0.0") + "%</size>";
			this.txtValueHutMau.text = "<size=24>" + (myPlayerProperties.HutMau / 100f).ToString("0.0") + "%</size>";
			this.txtValueSatThuong.text = string.Concat(new string[]
			{
				"<size=24>",
				Utils.FormatNumber(myPlayerProperties.MinDamage),
				" - ",
				Utils.FormatNumber(myPlayerProperties.MaxDamage),
				"</size>"
			});
			this.txtValueGiamSatThuong.text = getOptionValue(myPlayerProperties.DamageReduction);
			this.txtValueNeTranh.text = getOptionValue(myPlayerProperties.EvasionCurrent);
			this.txtValueTiLeChiMang.text = getOptionValue(myPlayerProperties.CritRate);
			// Crit damage is in tenths of a percent with no decimals shown: 1500 / 10 gives 150%.
			this.txtValueSatThuongChiMang.text = "<size=24>" + (myPlayerProperties.CritDamage / 10f).ToString("F0") + "%</size>";
			this.txtValueChinhXac.text = getOptionValue(myPlayerProperties.AccurateCurrent);
			this.txtValueKhangPhong.text = getOptionValue(myPlayerProperties.WindResistance);
			this.txtValueKhangLoi.text = getOptionValue(myPlayerProperties.LightningResistance);
			this.txtValueKhangThuy.text = getOptionValue(myPlayerProperties.WaterResistance);
			this.txtValueHutHP.text = getOptionValue(myPlayerProperties.HutMau);
			this.txtValueKhangTho.text = getOptionValue(myPlayerProperties.EarthResistance);
			this.txtValueGiap.text = "<size=24>" + Utils.FormatNumber(myPlayerProperties.ArmorCurrent) + "</size>";
			// Divided by 1000 and printed with the default ToString, so 2500 shows as 2.5% and
			// 2000 as 2%.
			this.txtValueSatThuongDanhQuai.text = "<size=24>" + (myPlayerProperties.BuffDamageAttackEnemy/ 1000f).ToString() + "% toàn thân</size>";
			// A positive BuffExp is shown as a whole percent. Zero or negative falls back to
			// BuffExpPercent in hundredths, so 1500 shows 15.0%.
			bool flag = myPlayerProperties.BuffExp <= 0;
			if (flag)
			{
				this.txtValueBuffExp.text = "<size=24>" + (myPlayerProperties.BuffExpPercent / 100f).ToString("0.0") + "%</size>";
			}
			else
			{
				this.txtValueBuffExp.text = "<size=24>" + myPlayerProperties.BuffExp.ToString() + "%</size>";
			}
			this.txtTenNhanVat.text = myPlayerProperties.PlayerName;
			this.txtCapDo.text = "<size=24>" + myPlayerProperties.PlayerLevel.ToString() + "</size>";
			// Activity points come from the inventory, not from myPlayerProperties.
			this.txtDiemHoatDong.text = Utils.FormatNumber(GameManager.Instance.MyInventoryRef.DiemNangDong);
			// The guild row is always blanked for the local player.
			this.txtBangHoi.text = "";
			this.txtHieuChien.text = myPlayerProperties.HieuChien.ToString();
		}
		catch (Exception ex)
		{
		}
	}

	/// <summary>
	/// A rate stat in hundredths of a percent, shown like the other rate rows (e.g. 1250 -> 12.5%).
	/// </summary>
	private static string getOptionValue(long value)
	{
		return "<size=24>" + (value / 100f).ToString("0.0") + "%</size>";
	}

	public void SetupThongTin(DataResponsePB.InfoOtherPlayerPB infoOtherPlayerPB)
	{
		// Every stat row is reset to a dash. txtCapDo and txtDiemHoatDong are not in this list, so
		// they keep whatever was last written to them.
		this.txtValueHp.text = "-";
		this.txtValueCharka.text = "-";
		this.txtValueXuyenGiap.text = "-";
		this.txtValuePhanDon.text = "-";
		this.txtValueNeHieuUng.text = "-";
		this.txtValueBaoKich.text = "-";
		this.txtValueHutMau.text = "-";
		this.txtValueSatThuong.text = "-";
		this.txtValueGiamSatThuong.text = "-";
		this.txtValueNeTranh.text = "-";
		this.txtValueTiLeChiMang.text = "-";
		this.txtValueSatThuongChiMang.text = "-";
		this.txtValueChinhXac.text = "-";
		this.txtValueKhangPhong.text = "-";
		this.txtValueKhangLoi.text = "-";
		this.txtValueKhangThuy.text = "-";
		this.txtValueHutHP.text = "-";
		this.txtValueKhangTho.text = "-";
		this.txtValueGiap.text = "-";
		this.txtValueSatThuongDanhQuai.text = "-";
		this.txtValueBuffExp.text = "-";
		this.txtBangHoi.text = "-";
		this.txtHieuChien.text = "-";
		// The name changes only when Character is present; otherwise the previous name stays.
		bool flag = infoOtherPlayerPB.Character != null;
		if (flag)
		{
			this.txtTenNhanVat.text = infoOtherPlayerPB.Character.Name;
		}
	}
}
