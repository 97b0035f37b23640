/*
 * Tree upgrade popup: Show decides whether btnCoMayManNangBac is visible, copies the per-level
 * table from GameManager and calls InitNangBac, which picks the current level's row and fills the
 * labels. The boost buttons set three flags. The upgrade button checks balances, sends one upgrade
 * request with the row's values and the flags, clears the flags and closes. curentNangDauReqData
 * is shared by all these steps and must be set by SetupNangBac before anything reads it, so Show
 * has to run first.
 */
using System.Collections.Generic;
using System.Linq;
using DataResponsePB;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PopupNangCapDauThan : PopupBase
{
	[SerializeField]
	private Button btnClose;

	[SerializeField]
	private Button btnCoMayManNangBac;

	[SerializeField]
	private Button btnBacNangBac;

	[SerializeField]
	private Button btnVangNangBac;

	[SerializeField]
	private Button btnKimCuongNangBac;

	[SerializeField]
	private Button btnNangBac;

	[SerializeField]
	private TextMeshProUGUI rateNangBac;

	[SerializeField]
	private TextMeshProUGUI ryoNangBac;

	[SerializeField]
	private TextMeshProUGUI txtCurBac;

	[SerializeField]
	private TextMeshProUGUI txtNextBac;

	[SerializeField]
	private TextMeshProUGUI txtBacBuff;

	[SerializeField]
	private TextMeshProUGUI txtBacTH;

	/// <summary>
	/// Set by btnCoMayManNangBac, sent with the upgrade and cleared after it.
	/// </summary>
	private bool IsuseCoMayManNangBac;

	/// <summary>
	/// Set by its button or from dauNangThan.b; setting it also adds 30 to the shown rate.
	/// </summary>
	private bool IsuseBacNangBac;

	/// <summary>
	/// Set by btnVangNangBac, by btnKimCuongNangBac, or from dauNangThan.g.
	/// </summary>
	private bool IsuseVangNangBac;

	private List<DauThanReqData> nangCapDauData;

	private DauThanReqData curentNangDauReqData;

	private DauThanPB dauThanPB;

	public override void Close()
	{
		base.Close();
	}

	public override void Dispose()
	{
	}

	public override void Init(UiManager _uiManager)
	{
		btnClose.onClick.AddListener(Close);
		btnCoMayManNangBac.onClick.AddListener(Onclick_CoMayManNangBac);
		btnVangNangBac.onClick.AddListener(Onclick_UseVangNangBac);
		btnBacNangBac.onClick.AddListener(Onclick_UseBacNangBac);
		btnKimCuongNangBac.onClick.AddListener(Onclick_UseKimCuongNangBac);
		btnNangBac.onClick.AddListener(Onclick_SendNangBac);
	}

	public override void Show()
	{
		dauThanPB = GameManager.Instance.dataDauThan;
		bool flag = false;
		// The button is shown only when the current player is found in GuildMembers with
		// GuildPosition 1 and the tree is at Lv 8 or above. A player who is not found also gets it
		// hidden.
		foreach (InfoCharacterPB member in GameManager.Instance.GuildMembers)
		{
			if (member.playerId == GameManager.Instance.GetMyId())
			{
				flag = true;
				if (member.GuildPosition == 1 && GameManager.Instance.dataDauThan.Lv >= 8)
				{
					btnCoMayManNangBac.gameObject.SetActive(value: true);
				}
				else
				{
					btnCoMayManNangBac.gameObject.SetActive(value: false);
				}
				break;
			}
		}
		if (!flag)
		{
			btnCoMayManNangBac.gameObject.SetActive(value: false);
		}
		// ToArray copies references, so edits to these rows, such as isUseLuckySeeds in
		// InitNangBac, also change the rows in GameManager's DAU_THAN.
		DauThanReqData[] source = GameManager.Instance.DAU_THAN.ToArray();
		nangCapDauData = source.ToList();
		InitNangBac();
	}

	public void InitNangBac()
	{
		// This must come first: it sets curentNangDauReqData and the base rate text that the steps
		// below read and change.
		SetupNangBac(dauThanPB.Lv);
		btnNangBac.interactable = true;
		foreach (InfoCharacterPB member in GameManager.Instance.GuildMembers)
		{
			// Only the current player with GuildPosition 1 or 2 takes the saved flags from
			// dauNangThan; in other cases the flags keep their earlier values.
			if (!(member.playerId == GameManager.Instance.GetMyId()) || (member.GuildPosition != 1 && member.GuildPosition != 2))
			{
				continue;
			}
			if (GameManager.Instance.dauNangThan != null)
			{
				if (GameManager.Instance.dauNangThan.b == 1)
				{
					IsuseBacNangBac = true;
					ryoNangBac.color = Color.green;
					// The percentage is read back from the label: with rate 40 the text is "40%",
					// which gives 40 + 30 = 70 and "70%". The text must parse as an int.
					float num = int.Parse(rateNangBac.text.Replace("%", "").Trim()) + 30;
					rateNangBac.text = num + "%";
				}
				else
				{
					IsuseBacNangBac = false;
					ryoNangBac.color = Color.white;
				}
				if (GameManager.Instance.dauNangThan.g == 1)
				{
					IsuseVangNangBac = true;
				}
				else
				{
					IsuseVangNangBac = false;
				}
			}
			break;
		}
		// Only the item with ItemId 1 counts. Its Count goes into the row's isUseLuckySeeds, and
		// the button is enabled only with 10 or more. Without such an item the button keeps its
		// earlier state.
		foreach (LuckySeedsItemData luckySeeds in BagCache.luckySeedsList)
		{
			if (luckySeeds.ItemId == 1)
			{
				curentNangDauReqData.isUseLuckySeeds = luckySeeds.Count;
				btnCoMayManNangBac.interactable = true;
				if (luckySeeds.Count < 10)
				{
					btnCoMayManNangBac.interactable = false;
				}
				break;
			}
		}
	}

	private void Onclick_SendNangBac()
	{
		// Both buttons are disabled first; if the balance check fails they stay disabled and the
		// popup stays open until Show runs again.
		btnNangBac.interactable = false;
		btnCoMayManNangBac.interactable = false;
		// MoneySilver must cover numberBac, and MoneyGold must cover both numberVang and
		// numberKimCuong.
		if (!(GameManager.Instance._myInventory.MoneySilver < curentNangDauReqData.numberBac) && !(GameManager.Instance._myInventory.MoneyGold < curentNangDauReqData.numberVang) && !(GameManager.Instance._myInventory.MoneyGold < curentNangDauReqData.numberKimCuong))
		{
			// The row is picked again for the current level so the request uses its current
			// values; if several rows match, the last one wins.
			foreach (DauThanReqData nangCapDauDatum in nangCapDauData)
			{
				if (nangCapDauDatum.level == dauThanPB.Lv)
				{
					curentNangDauReqData = nangCapDauDatum;
				}
			}
			GameManager.Instance.SendUpgradeTreeRequest(dauThanPB.id, curentNangDauReqData.kcThuHoach, curentNangDauReqData.vangThuHoach, curentNangDauReqData.numberBac, IsuseBacNangBac, IsuseVangNangBac, curentNangDauReqData.isUseLuckySeeds, IsuseCoMayManNangBac);
			// Clearing the flags keeps boosts chosen here from carrying over into the next
			// upgrade.
			IsuseBacNangBac = false;
			IsuseVangNangBac = false;
			IsuseCoMayManNangBac = false;
			Close();
		}
	}

	/// <summary>
	/// Each boost handler works once per flag: the first click pulses the button and sets the flag,
	/// and later clicks only show a notice until the flags are cleared after sending.
	/// </summary>
	private void Onclick_CoMayManNangBac()
	{
		if (!IsuseCoMayManNangBac)
		{
			btnCoMayManNangBac.image.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.1f).SetAutoKill(autoKillOnCompletion: false);
			btnCoMayManNangBac.image.transform.DOScale(new Vector3(1f, 1f, 1f), 0.1f).SetAutoKill(autoKillOnCompletion: false).SetDelay(0.1f);
			IsuseCoMayManNangBac = true;
		}
		else
		{
			CanvasNotice.Instance.ShowTextThongBao("Bạn Đã Sử Dụng Thuốc Này Rồi");
		}
	}

	private void Onclick_UseBacNangBac()
	{
		if (!IsuseBacNangBac)
		{
			btnBacNangBac.image.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.1f).SetAutoKill(autoKillOnCompletion: false);
			btnBacNangBac.image.transform.DOScale(new Vector3(1f, 1f, 1f), 0.1f).SetAutoKill(autoKillOnCompletion: false).SetDelay(0.1f);
			IsuseBacNangBac = true;
			ryoNangBac.color = Color.green;
			// Adds 30 points to whatever rate the label shows; for example "55%" becomes "85%".
			float num = int.Parse(rateNangBac.text.Replace("%", "").Trim()) + 30;
			rateNangBac.text = num + "%";
		}
		else
		{
			CanvasNotice.Instance.ShowTextThongBao("Bạn Đã Sử Dụng Thuốc Này Rồi");
		}
	}

	private void Onclick_UseVangNangBac()
	{
		if (!IsuseVangNangBac)
		{
			btnVangNangBac.image.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.1f).SetAutoKill(autoKillOnCompletion: false);
			btnVangNangBac.image.transform.DOScale(new Vector3(1f, 1f, 1f), 0.1f).SetAutoKill(autoKillOnCompletion: false).SetDelay(0.1f);
			IsuseVangNangBac = true;
		}
		else
		{
			CanvasNotice.Instance.ShowTextThongBao("Bạn Đã Sử Dụng Thuốc Này Rồi");
		}
	}

	private void Onclick_UseKimCuongNangBac()
	{
		// Uses IsuseVangNangBac, the same flag as Onclick_UseVangNangBac, so after either button
		// is pressed the other only shows the notice.
		if (!IsuseVangNangBac)
		{
			btnKimCuongNangBac.image.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.1f).SetAutoKill(autoKillOnCompletion: false);
			btnKimCuongNangBac.image.transform.DOScale(new Vector3(1f, 1f, 1f), 0.1f).SetAutoKill(autoKillOnCompletion: false).SetDelay(0.1f);
			IsuseVangNangBac = true;
		}
		else
		{
			CanvasNotice.Instance.ShowTextThongBao("Bạn Đã Sử Dụng Thuốc Này Rồi");
		}
	}

	public void SetupNangBac(int Lv)
	{
		// Picks the row whose level equals dauThanPB.Lv; if none matches, curentNangDauReqData
		// keeps its previous row.
		foreach (DauThanReqData nangCapDauDatum in nangCapDauData)
		{
			if (nangCapDauDatum.level == dauThanPB.Lv)
			{
				curentNangDauReqData = nangCapDauDatum;
			}
		}
		// Resets the color that marks IsuseBacNangBac; InitNangBac may turn it green again.
		ryoNangBac.color = Color.white;
		// From row level 30 up, both labels show Lv; below it they show Lv - 3 and Lv - 1, so Lv
		// 10 gives 7 and 9.
		if (curentNangDauReqData.level >= 30)
		{
			txtCurBac.text = dauThanPB.Lv + "";
			txtNextBac.text = dauThanPB.Lv + "";
		}
		else
		{
			txtCurBac.text = (dauThanPB.Lv + 1 - 4) + "";
			txtNextBac.text = (dauThanPB.Lv + 2 - 3) + "";
		}
		// Sets the base rate text that InitNangBac and Onclick_UseBacNangBac later parse and raise
		// by 30.
		rateNangBac.text = curentNangDauReqData.rate + "%";
	}
}
