/*
 * Shows the current map name and room, and opens the room-change popup and a ranking-table chooser
 * from its buttons. Start wires the room button once. Init adds the chooser listeners and
 * subscribes LoadInfoMap to the mini-map info handle, and Dispose removes both, so Init and
 * Dispose must be called in pairs or the listeners pile up. A boss notice slides in or out with a
 * tween, and txtVeTinh shows a number passed in.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DataResponsePB;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PanelMiniMap : Panelbase
{
	public Button BtnChangeRooms;
	public Button btnShowWorld;

	#region Đua Top

	[Header("Đua Top")] 
	[SerializeField] private Button btnChonBangDuaTop;
	[SerializeField] private GameObject panelChonBang;
	[SerializeField] private Button btnBang1;
	[SerializeField] private Button btnBang2;
	[SerializeField] private Button btnClosePanelBang;
	#endregion
	
	[SerializeField] private TextMeshProUGUI txtMapName;
	[SerializeField] private TextMeshProUGUI txtKhuVuc;
	[SerializeField] private TextMeshProUGUI txtPos;
	[SerializeField] private TextMeshProUGUI txtVeTinh;

	[SerializeField] private Button[] btnRedotAction;
	
	[SerializeField] private RectTransform thongBaoBossNoticeObj;
	private Tween tweenThongBaoBoss;
	private Tween tweenBlinkImg;

	protected override void Start()
	{
		base.Start();
		BtnChangeRooms.onClick.AddListener(Onclick_ChangeMap);
	}
	
	
	public override void Init()
	{
		base.Init();
		// The map name and room index arrive through the mini-map info handle.
		UiManager.Instance.AddHandleLoadMiniMapInfo(LoadInfoMap);
		btnChonBangDuaTop.onClick.AddListener(()=>
		{
			panelChonBang.SetActive(true);
		});
		btnBang1.onClick.AddListener(()=>
		{
			// Both tables open the ranking popup.
			UiManager.Instance.ShowPopupRanking();
			panelChonBang.SetActive(false);
		});
		btnBang2.onClick.AddListener(()=>
		{
			UiManager.Instance.ShowPopupRanking();
			panelChonBang.SetActive(false);
		});
		btnClosePanelBang.onClick.AddListener(()=>panelChonBang.SetActive(false));
	}
	private void MyPOs(Vector2Int vector2Int)
	{
		// Moves the player's transform to the given x and y while keeping its current z.
		Transform myChar = GameManager.Instance.MyPlayerRef.GetTransform();
		myChar.position = new Vector3(vector2Int.x, vector2Int.y, myChar.position.z);
	}

	public override void Dispose()
	{
		btnChonBangDuaTop.onClick.RemoveAllListeners();
		btnBang1.onClick.RemoveAllListeners();
		btnBang2.onClick.RemoveAllListeners();
		btnClosePanelBang.onClick.RemoveAllListeners();
		UiManager.Instance.RemoveHandleLoadMiniMapInfo(LoadInfoMap);

		base.Dispose();
	}

	#region Onclick

	public void Onclick_ChangeMap()
	{
		UiManager.Instance.ShowPopUpKhuVuc();
	}
	
	public void LoadInfoMap(string MapName, int khuv)
	{
		// The map name and room index are shown on two lines, with "Kênh: " before the room.
		txtMapName.text = MapName + "\nKênh: "+ khuv;
	}

	#endregion

	#region Update

	/// <summary>
	/// Forwards the id to UiManager so it drops that red-dot entry.
	/// </summary>
	private void RemoveRedDotAction(int id)
	{
		UiManager.Instance.RemoveDotActionFormList(id);
	}

	private void SetupButtonReotAction(List<int> data)
	{
	}

	public void ShowThongBaoKhuVucCoBoss(bool show)
	{
		// Both tweens are killed first so a new call never runs against a half-finished slide.
		tweenThongBaoBoss?.Kill();
		tweenBlinkImg?.Kill();
		
		if (show)
		{
			// Showing starts 10 units lower at full scale and slides up to y 0; with a timeScale
			// of 0.8, the 1-second tween takes 1.25 seconds.
			thongBaoBossNoticeObj.anchoredPosition = new Vector2(-90, -10);
			thongBaoBossNoticeObj.localScale = Vector3.one;
			
			tweenThongBaoBoss = thongBaoBossNoticeObj.DOAnchorPos(new Vector2(-90, 0),
				1);

			tweenThongBaoBoss.timeScale = 0.8f;
			tweenThongBaoBoss.PlayForward();
		}
		else
		{
			thongBaoBossNoticeObj.anchoredPosition = new Vector2(-90, 0);
			// Hiding starts from the shown spot and bounces down 10 units at the same slowed
			// speed.
			tweenThongBaoBoss = thongBaoBossNoticeObj.DOAnchorPos(new Vector2(-90, -10),
				1).SetEase(Ease.OutBounce);
			tweenThongBaoBoss.timeScale = 0.8f;
			
			StartCoroutine(HideNoticeAfterDelay());

			IEnumerator HideNoticeAfterDelay()
			{
				// 1 / 0.8 = 1.25 seconds matches the slowed tween's length, so the notice is
				// scaled to zero only after it has dropped.
				var timeDelay = 1/0.8f;
				yield return new WaitForSeconds(timeDelay);
				thongBaoBossNoticeObj.localScale = Vector3.zero;
			}
		}
	}

	public void ShowThongBaoKhuVucCoVeTinh(int value)
	{
		txtVeTinh.text = value + "";
	}

	#endregion
}
