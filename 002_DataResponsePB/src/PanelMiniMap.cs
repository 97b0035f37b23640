using System;
using System.Collections;
using System.Collections.Generic;
using DataResponsePB;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Mini map panel. It shows the map name, room index and satellite count, a boss notice, and the
/// choice of ranking table.
/// </summary>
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
		var myChar = DataHelper.player.myMainChar;
		// The map id and room index are shown on two lines, with "Kênh: " before the room.
		txtMapName.text = myChar.Map + "\nKênh: "+ myChar.RoomIndex;
		Panel_ThongBaoToDoiHeThong.Instance.GetRoomName(myChar.Map,myChar.RoomIndex);
		txtVeTinh.text = myChar.GroupWin.ToString();
		// The listeners here are added without being cleared first. Dispose removes them, so Init
		// and Dispose have to run in pairs or clicks will fire more than once.
		btnChonBangDuaTop.onClick.AddListener(()=>
		{
			panelChonBang.SetActive(true);
		});
		btnBang1.onClick.AddListener(()=>
		{
			// Table 1 sends index 0 and table 2 sends index 1 to the ChatManager found in the
			// scene.
			FindObjectOfType<ChatManager>().SetListBangDuaTop(0);
			panelChonBang.SetActive(false);
		});
		btnBang2.onClick.AddListener(()=>
		{
			FindObjectOfType<ChatManager>().SetListBangDuaTop(1);
			panelChonBang.SetActive(false);
		});
		btnClosePanelBang.onClick.AddListener(()=>panelChonBang.SetActive(false));
	}
	private void MyPOs(Vector2Int vector2Int)
	{
		screen.charMainObj.position = new Vector3(vector2Int.x, vector2Int.y,
			screen.charMainObj.position.z);
		screen.charMainObj.GetComponent<Char>().moveBlock.trans.position = new Vector3(vector2Int.x,
			vector2Int.y, screen.charMainObj.GetComponent<Char>().moveBlock.trans.position.z);
		screen.charMainObj.GetComponent<Char>().moveBlock.virRigid2D.isBlocking = false;
		ClientSend.SendCharaterUseBuff();
	}

	public override void Dispose()
	{
		btnChonBangDuaTop.onClick.RemoveAllListeners();
		btnBang1.onClick.RemoveAllListeners();
		btnBang2.onClick.RemoveAllListeners();
		btnClosePanelBang.onClick.RemoveAllListeners();

		base.Dispose();
	}

	#region Onclick

	public void Onclick_ChangeMap()
	{
		ClientSend.SendGoToNewMap(new MapChar()
		{
			MapId = screen.charMainObj.GetComponent<Char>().CurrentMap,
			X = (int)screen.charMainObj.GetComponent<Char>().CharacterPos.x,
			Y = (int)screen.charMainObj.GetComponent<Char>().CharacterPos.y,
			RoomIndex = screen.charMainObj.GetComponent<Char>().RoomIndex
		});
	}
	
	public void LoadInfoMap(string MapName, int khuv)
	{
	}

	#endregion

	#region Update

	private void RemoveRedDotAction(int id)
	{
		(screen.myMenuSelect as PanelMenu).RemoveRedDot(id); 
	}

	private void SetupButtonReotAction(List<int> data)
	{
	}

	public void ShowThongBaoKhuVucCoBoss(bool show)
	{
		tweenThongBaoBoss?.Kill();
		tweenBlinkImg?.Kill();
		
		if (show)
		{
			thongBaoBossNoticeObj.anchoredPosition = new Vector2(-90, -10);
			thongBaoBossNoticeObj.localScale = Vector3.one;
			
			// The notice slides up 10 units, from y -10 to y 0.
			tweenThongBaoBoss = thongBaoBossNoticeObj.DOAnchorPos(new Vector2(-90, 0),
				1);

			// A time scale of 0.8 stretches the 1-second tween to 1.25 s. The hide delay below is
			// computed to match.
			tweenThongBaoBoss.timeScale = 0.8f;
			tweenThongBaoBoss.PlayForward();
		}
		else
		{
			thongBaoBossNoticeObj.anchoredPosition = new Vector2(-90, 0);
			tweenThongBaoBoss = thongBaoBossNoticeObj.DOAnchorPos(new Vector2(-90, -10),
				1).SetEase(Ease.OutBounce);
			tweenThongBaoBoss.timeScale = 0.8f;
			
			StartCoroutine(HideNoticeAfterDelay());

			IEnumerator HideNoticeAfterDelay()
			{
				// 1 / 0.8 = 1.25 s, so the notice is scaled to zero only after the slide-down
				// finishes. WaitForSeconds uses scaled game time.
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
