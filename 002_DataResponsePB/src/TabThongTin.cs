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

	public override void Init(UiManager parent)
	{
        base.Init(parent);
	}

	public override void Show()
	{
		base.Show();
	}

	public void ShowOtherPlayerInfo(DataResponsePB.InfoOtherPlayerPB infoOtherPlayerPB)
	{
		this.Show();
		this.SetupThongTin(infoOtherPlayerPB);

	}

	private void UpdateMoney(Struct_UpdateMoney data)
	{
		StructUpdateMoney.StructUpdateM(data);
	}

	public void UpdateMyPlayerProperties(MyPlayerProperties myPlayerProperties)
	{
		try
		{
			this.HideDataNotForUser();
			float num = (float)myPlayerProperties.CurHp / (float)myPlayerProperties.MaxHp;
			float num2 = (float)myPlayerProperties.CurPower / (float)myPlayerProperties.MaxPower;
			this.txtValueHp.text = string.Concat(new string[]
			{
				"<size=24>",
				StringHelper.NumberToString(myPlayerProperties.CurHp),
				" / ",
				StringHelper.NumberToString(myPlayerProperties.MaxHp),
				" (",
				(num * 100f).ToString("0.0"),
				"%)</size>"
			});
			this.txtValueCharka.text = string.Concat(new string[]
			{
				"<size=24>",
				StringHelper.NumberToString(myPlayerProperties.CurPower),
				" / ",
				StringHelper.NumberToString(myPlayerProperties.MaxPower),
				" (",
				(num2 * 100f).ToString("0.0"),
				"%)</size>"
			});
			this.txtValueXuyenGiap.text = "<size=24>" + (myPlayerProperties.TiLeXuyenGiap / 100f).ToString("0.0") + "%</size>";
			this.txtValuePhanDon.text = getOptionValue(myPlayerProperties.TiLePhanDon);
			this.txtValueNeHieuUng.text = "<size=24>" + (myPlayerProperties.TiLeNeHieuUng / 100f).ToString("0.0") + "%</size>";
			this.txtValueBaoKich.text = "<size=24>" + (myPlayerProperties.TiLeChiMang / 100f).ToString("0.0") + "%</size>";
			this.txtValueHutMau.text = "<size=24>" + (myPlayerProperties.TiLeHutHp / 100f).ToString("0.0") + "%</size>";
			this.txtValueSatThuong.text = string.Concat(new string[]
			{
				"<size=24>",
				StringHelper.NumberToString(myPlayerProperties.MinDamage),
				" - ",
				StringHelper.NumberToString(myPlayerProperties.MaxDamage),
				"</size>"
			});
			this.txtValueGiamSatThuong.text = getOptionValue(myPlayerProperties.TiLeGiamSatThuong);
			this.txtValueNeTranh.text = getOptionValue(myPlayerProperties.TiLeNeTranh);
			this.txtValueTiLeChiMang.text = getOptionValue(myPlayerProperties.TiLeChiMang);
			this.txtValueSatThuongChiMang.text = "<size=24>" + (myPlayerProperties.SatThuongChiMang / 10f).ToString("F0") + "%</size>";
			this.txtValueChinhXac.text = getOptionValue(myPlayerProperties.DoChinhXac);
			this.txtValueKhangPhong.text = getOptionValue(myPlayerProperties.KhangPhongDame);
			this.txtValueKhangLoi.text = getOptionValue(myPlayerProperties.KhangLoiDame);
			this.txtValueKhangThuy.text = getOptionValue(myPlayerProperties.KhangThuyDame);
			this.txtValueHutHP.text = getOptionValue(myPlayerProperties.TiLeHutHp);
			this.txtValueKhangTho.text = getOptionValue(myPlayerProperties.KhangThoDame);
			this.txtValueGiap.text = "<size=24>" + StringHelper.NumberToString(myPlayerProperties.Armor) + "</size>";
			this.txtValueSatThuongDanhQuai.text = "<size=24>" + (myPlayerProperties.DameQuai/ 1000f).ToString() + "% toàn thân</size>";
			bool flag = myPlayerProperties.BuffExp <= 0;
			if (flag)
			{
				this.txtValueBuffExp.text = "<size=24>" + (myPlayerProperties.BuffExpPercent / 100f).ToString("0.0") + "%</size>";
			}
			else
			{
				this.txtValueBuffExp.text = "<size=24>" + myPlayerProperties.BuffExp.ToString() + "%</size>";
			}
			this.txtTenNhanVat.text = myPlayerProperties.Name;
			this.txtCapDo.text = "<size=24>" + myPlayerProperties.Level.ToString() + "</size>";
			this.txtDiemHoatDong.text = StringHelper.NumberToString(myPlayerProperties.Coin);
			this.txtBangHoi.text = "";
			this.txtHieuChien.text = myPlayerProperties.HieuChien.ToString();
		}
		catch (Exception ex)
		{
		}
	}

	public void SetupThongTin(DataResponsePB.InfoOtherPlayerPB infoOtherPlayerPB)
	{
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
		bool flag = infoOtherPlayerPB.playerProperties != null;
		if (flag)
		{
			this.txtTenNhanVat.text = infoOtherPlayerPB.playerProperties.Name;
		}
	}
}
