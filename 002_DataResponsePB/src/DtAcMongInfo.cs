/*
 * An info panel that counts down the time left as hours, minutes and seconds. Setup expects
 * args[0] to be an InfoPhoBanPB and args[1] to be a ChienDichDungeonProto. From these it sets the
 * level-requirement text, the play count and the reward slots. It then chooses the join-button
 * state by comparing timeRemain against a window from GameManager.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using DataResponsePB;
using I2.Loc;
using UnityEngine.Events;
using UnityEngine.UI;

public class DtAcMongInfo : PopupBase
{
	public override void Close()
	{
		base.Close();
	}

	public override void Dispose()
	{
	}

	private void FixedUpdate()
	{
		// timeCount counts down in seconds. Once it reaches zero, updates stop and the label keeps
		// its last value.
		if (this.timeCount <= 0f)
		{
			return;
		}
		this.timeCount -= Time.fixedDeltaTime;
		// Max clamps the last overshooting step to 00:00:00. For example, 3725 s shows "01:02:05".
		TimeSpan timeSpan = TimeSpan.FromSeconds((double)Mathf.Max(0f, this.timeCount));
		this.txtTime.text = string.Format("{0:00}:{1:00}:{2:00}", (int)timeSpan.TotalHours, timeSpan.Minutes, timeSpan.Seconds);
	}

	public override void Init(UiManager _uiManager)
	{
		this.itemSlotUI = new List<ItemSlotUI>(base.transform.Find("PhoBanRewardList").GetComponentsInChildren<ItemSlotUI>());
		this.uiManager = _uiManager;
	}

	public override void Show()
	{
		base.Show();
		this.btnJoin.enabled = false;
		base.gameObject.SetActive(true);
	}

	public void Setup(params object[] args)
	{
		// args must hold at least two elements. A wrong type here yields null, so only the level
		// text is skipped.
		ChienDichDungeonProto chienDichDungeonProto = args[1] as ChienDichDungeonProto;
		if (chienDichDungeonProto == null)
		{
			Debug.Log("param kiểu này null");
		}
		else
		{
			string text = string.Format(LocalizationManager.GetTranslation("DUNGEON_PHOBAN_OPEN"), chienDichDungeonProto.level);
			this.txtLevelReq.text = text;
		}
		if (args[0] is InfoPhoBanPB dungeonInfoProto)
		{
			string text2 = LocalizationManager.GetTranslation("DUNGEON_PHOBAN_THAMGIA") + dungeonInfoProto.numberPlayed.ToString();
			this.txtSolanThamGia.text = text2;
			// Rewards are filled only when maxPoint has more than three entries. The loop stops at
			// the smaller of the reward count and the slot count, and rewardCount must be at least
			// as long as reward.
			if (chienDichDungeonProto != null && chienDichDungeonProto.maxPoint.Length > 3)
			{
				string text3 = LocalizationManager.GetTranslation("DUNGEON_PHOBAN_THAMGIA") + dungeonInfoProto.numberPlayed.ToString();
				this.txtSolanThamGia.text = text3;
				int count = this.itemSlotUI.Count;
				int count2 = chienDichDungeonProto.reward.Count;
				for (int i = 0; i < count2 && i < count; i++)
				{
					this.itemSlotUI[i].InitShowSmallInfo(Utilities.ParseInt(chienDichDungeonProto.reward[i]), Utilities.ParseInt(chienDichDungeonProto.rewardCount[i]));
				}
			}
			// The first entry is treated as minutes. With 10, for example, timeRemain 700 s means
			// not yet open, 300 s means open, and 0 means ended.
			int num = GameManager.Instance.TimeActiveListChienDichDungeon[0];
			this.timeCount = dungeonInfoProto.timeRemain;
			TextMeshProUGUI txtbtn = this.btnJoin.GetComponentInChildren<TextMeshProUGUI>();
			// The not-yet-open branch only disables the button and leaves any existing listeners
			// in place.
			if (this.timeCount >= (long)((float)num * 60f))
			{
				this.btnJoin.enabled = false;
				txtbtn.text = "Chưa đến giờ";
				this.isBaoDanh = false;
			}
			else if (this.timeCount <= 0L)
			{
				this.btnJoin.enabled = false;
				txtbtn.text = "Đã kết thúc";
				this.isBaoDanh = true;
				this.btnJoin.onClick.RemoveAllListeners();
			}
			else
			{
				this.isBaoDanh = true;
				this.btnJoin.enabled = true;
				txtbtn.text = "Vào Dungeon";
				// Clearing listeners first stops repeated Setup calls from stacking several
				// EnableDungeonUi handlers.
				this.btnJoin.onClick.RemoveAllListeners();
				this.btnJoin.onClick.AddListener(new UnityAction(this.EnableDungeonUi));
			}
		}
	}

	private void EnableDungeonUi()
	{
		this.uiManager.CallDungeonUIEnableFromDungeon();
	}

	[SerializeField]
	private List<ItemSlotUI> itemSlotUI;

	[SerializeField]
	private TextMeshProUGUI txtSolanThamGia;

	[SerializeField]
	private TextMeshProUGUI txtTime;

	[SerializeField]
	private TextMeshProUGUI txtLevelReq;

	[SerializeField]
	private Button btnJoin;

	private float timeCount;

	private bool isBaoDanh;
}
