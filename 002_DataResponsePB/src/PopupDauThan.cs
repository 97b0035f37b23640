/*
 * Harvest popup: the player picks normal (typeTH 0) or fast (typeTH 1) mode, and the popup asks
 * GameManager for the harvest state. Confirming sends a harvest request that closes the popup when
 * done. Show must run before the mode buttons are used, since it loads dauThanPB, which SetUpText
 * reads. Init wires all listeners once, and Show resets typeTH and the buttons' interactable
 * flags. A separate button hands over to PopupNangCapDauThan with a slide-in.
 */
using System.Collections.Generic;
using System.Linq;
using DataResponsePB;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PopupDauThan : PopupBase
{
	[SerializeField]
	private Button btnClose;

	[SerializeField]
	private Button btnTH_Thuong;

	[SerializeField]
	private Button btnTH_Nhanh;

	[SerializeField]
	private Button btnNCCay;

	[SerializeField]
	private Button btnDongY;

	[SerializeField]
	private GameObject objTHNhanh;

	[SerializeField]
	private List<Button> listBtnTH;

	[SerializeField]
	private List<TMP_Text> valueTH;

	private Sprite onSpriteBtn;

	private Sprite offSpriteBtn;

	private Button lastbtnTH;

	private int typeTH;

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
		btnNCCay.onClick.AddListener(delegate
		{
			GameObject gameObject = UiManager.Instance.GetPopupNangCapDauThan().gameObject;
			// Both popups are parked at x = 5000 so the tweens below slide them in from off
			// screen.
			base.transform.localPosition = new Vector3(5000f, 0f, 0f);
			gameObject.transform.localPosition = new Vector3(5000f, 0f, 0f);
			// This popup slides back over 0.04s and then closes, so it is gone just before the
			// upgrade popup finishes its 0.077s slide.
			base.transform.DOLocalMove(new Vector2(0f, 0f), 0.04f).SetEase(Ease.InExpo).OnComplete(delegate
			{
				Close();
			});
			gameObject.GetComponent<PopupNangCapDauThan>().Show();
			gameObject.transform.DOLocalMove(new Vector2(0f, 0f), 0.077f).SetEase(Ease.InExpo);
		});
		btnTH_Thuong.interactable = true;
		btnTH_Nhanh.interactable = true;
		foreach (Button btnT in listBtnTH)
		{
			// Each listener keeps its own button reference, which OnClick_Header_Btn receives.
			Button btn = btnT;
			btn.onClick.AddListener(delegate
			{
				// Pulse: the button snaps to 1.1 scale at once, then returns to 1 over 0.2s after
				// a 0.1s delay.
				btn.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0f);
				btn.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).SetDelay(0.1f);
				OnClick_Header_Btn(btn);
			});
		}
		btnTH_Thuong.onClick.AddListener(delegate
		{
			typeTH = 0;
			SetUpText(typeTH);
			objTHNhanh.SetActive(value: false);
			GameManager.Instance.SendHarvestStateRequest(typeTH, delegate(int tongCay, int canHarvest, int kcHarvest)
			{
				// A non-positive kcHarvest or tongCay disables both mode buttons; only Show
				// enables them again.
				if (kcHarvest <= 0)
				{
					btnTH_Nhanh.interactable = false;
					btnTH_Thuong.interactable = false;
				}
				if (tongCay <= 0)
				{
					btnTH_Thuong.interactable = false;
					btnTH_Nhanh.interactable = false;
				}
			});
		});
		btnTH_Nhanh.onClick.AddListener(delegate
		{
			typeTH = 1;
			SetUpText(typeTH);
			objTHNhanh.SetActive(value: true);
			GameManager.Instance.SendHarvestStateRequest(typeTH, delegate(int tongCay, int canHarvest, int kcHarvest)
			{
				// valueTH needs at least three entries: index 0 is set by SetUpText, and 1 and 2
				// come from the server reply.
				valueTH[1].text = canHarvest.ToString();
				valueTH[2].text = kcHarvest.ToString();
				// In a clan map the cost text is replaced by a fixed label, overriding the number
				// just written.
				if (MapManager.Instance.IsClan())
				{
					valueTH[2].text = "Miễn Phí";
				}
				if (kcHarvest <= 0)
				{
					btnTH_Nhanh.interactable = false;
					btnTH_Thuong.interactable = false;
				}
				if (tongCay <= 0)
				{
					btnTH_Thuong.interactable = false;
					btnTH_Nhanh.interactable = false;
				}
			});
		});
		btnDongY.onClick.AddListener(delegate
		{
			// Normal mode sends at once, while fast mode first asks for confirmation. In both
			// cases Close is the completion callback, and btnDongY stays disabled until the next
			// Show.
			if (typeTH == 0)
			{
				GameManager.Instance.SendHarvestRequest(typeTH, Close);
				btnDongY.interactable = false;
			}
			else
			{
				CanvasNotice.Instance.ShowNoticeYesNo("Bạn sẽ thu hoạch nhanh bằng Lucky Seeds, bạn có muốn tiếp tục không ?", delegate
				{
					GameManager.Instance.SendHarvestRequest(typeTH, Close);
					btnDongY.interactable = false;
				});
			}
		});
	}

	public override void Show()
	{
		btnTH_Thuong.interactable = true;
		btnTH_Nhanh.interactable = true;
		btnDongY.interactable = true;
		typeTH = 0;
		dauThanPB = GameManager.Instance.dataDauThan;
		objTHNhanh.SetActive(value: false);
		// The list is a new copy, but its DauThanReqData entries are the same objects as in
		// DAU_THAN.
		DauThanReqData[] source = GameManager.Instance.DAU_THAN.ToArray<DauThanReqData>();
		nangCapDauData = source.ToList();
		// Find returns null when no row has the tree's current level. valueTH[0] is not refreshed
		// here; it changes only when a mode button is clicked.
		curentNangDauReqData = GameManager.Instance.DAU_THAN.Find((DauThanReqData d) => d.level == dauThanPB.Lv);
	}

	/// <summary>
	/// Turns the previously selected button off and toggles the clicked one between onSpriteBtn and
	/// offSpriteBtn. lastbtnTH changes only when a button is switched on. A button whose sprite
	/// matches neither field is left unchanged.
	/// </summary>
	public void OnClick_Header_Btn(Button btn)
	{
		if (lastbtnTH != null && lastbtnTH != btn)
		{
			lastbtnTH.GetComponent<Image>().sprite = offSpriteBtn;
		}
		if (btn.GetComponent<Image>().sprite == offSpriteBtn)
		{
			offSpriteBtn = btn.GetComponent<Image>().sprite;
			btn.GetComponent<Image>().sprite = onSpriteBtn;
			lastbtnTH = btn;
		}
		else if (btn.GetComponent<Image>().sprite == onSpriteBtn)
		{
			onSpriteBtn = btn.GetComponent<Image>().sprite;
			btn.GetComponent<Image>().sprite = offSpriteBtn;
		}
	}

	public void SetUpText(int Lv)
	{
		// The parameter carries the mode, not a level: 0 shows HOAT_DONG_THUONG and any other
		// value shows HOAT_DONG_NHANH.
		if (Lv == 0)
		{
			valueTH[0].text = dauThanPB.usingData.HOAT_DONG_THUONG.ToString();
		}
		else
		{
			valueTH[0].text = dauThanPB.usingData.HOAT_DONG_NHANH.ToString();
		}
	}
}
