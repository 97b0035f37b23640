/*
 * An event info panel that shows reward slots, the participant count and a countdown to an end
 * time. Init fills the reward slots, wires the join button to post the dungeon-UI event, and
 * subscribes to participant-count updates through the UI manager. Dispose posts the close event
 * and unsubscribes. Setup reads an InfoPhoBanPB to set rewards, the button state and EndTime, and
 * FixedUpdate rewrites the countdown about once a second.
 */
using System;
using System.Collections.Generic;
using DataResponsePB;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class DhvtNhiDongThongTin : PopupBase
{
	public override void Close()
	{
		base.Close();
	}

	public override void Dispose()
	{
		GameEvent.DungeonDellOpenFromDungeon.Post();
		// A new delegate over the same method and instance compares equal to the one added in
		// Init, so this removes that subscription.
		this.uiManager.RemoveHandleSoLuongPLayerVoDai(new UnityAction<PBInt>(this.UpdateNumberDk));
	}

	private void FixedUpdate()
	{
		// Fixed-step time builds up, and the label is only rewritten after a full second has
		// passed.
		this.timeCount += Time.fixedDeltaTime;
		if (this.timeCount < 1f)
		{
			return;
		}
		this.timeCount = 0f;
		TimeSpan timeSpan = this.EndTime - DateTime.Now;
		if (timeSpan.TotalSeconds <= 0.0)
		{
			this.txtTime.text = "00:00";
			return;
		}
		// Minutes are not wrapped. For example, 125 s left gives "02:05" and 3700 s gives "61:40".
		this.txtTime.text = string.Format("{0:00}:{1:00}", (int)timeSpan.TotalMinutes, timeSpan.Seconds);
	}

	public override void Init(UiManager _uiManager)
	{
		// Init must run before Setup, because it fills the slots from the children of
		// "PhoBanRewardList".
		this.itemSlotUI = base.transform.Find("PhoBanRewardList").GetComponentsInChildren<ItemSlotUI>();
		this.uiManager = _uiManager;
		this.btnJoin.onClick.AddListener(new UnityAction(this.EnableDungeonUi));
		this.uiManager.AddHandleSoLuongPLayerVoDai(new UnityAction<PBInt>(this.UpdateNumberDk));
	}

	public override void Show()
	{
		base.Show();
		this.btnJoin.enabled = false;
		this.txtbtn.text = "Chờ bắt đầu...";
		base.gameObject.SetActive(true);
	}

	public void UpdateNumberDk(PBInt pBInt)
	{
		this.txtBaoDanh.text = "Số người tham gia: <#FFEB00>" + pBInt.Value.ToString() + "</color>";
	}

	private void Update()
	{
	}

	public void Setup(params object[] args)
	{
		int phut = 0;
		int time = 0;
		if (args[0] is InfoPhoBanPB dungeonInfoProto)
		{
			// Needs at least five slots. Slot 0 shows the real reward, and the others get
			// ParseInt("0") with quantity 1.
			for (int i = 0; i < 5; i++)
			{
				if (i == 0)
				{
					this.itemSlotUI[i].InitShowSmallInfo(dungeonInfoProto.reward, dungeonInfoProto.quantity);
				}
				else
				{
					this.itemSlotUI[i].InitShowSmallInfo(Utilities.ParseInt("0"), 1);
				}
			}
			this.btnJoin.enabled = true;
			this.txtbtn.text = "Vào Dungeon";
			this.UpdateNumberDk(new PBInt { Value = dungeonInfoProto.numberPlayer });
			// timeRemain 0 means the event has ended, and under 30 s means "ready". Both return
			// before EndTime is set, so the countdown keeps its earlier target.
			if (dungeonInfoProto.timeRemain == 0L)
			{
				this.btnJoin.enabled = false;
				this.txtbtn.text = "Kết thúc";
				return;
			}
			if (dungeonInfoProto.timeRemain < 30L)
			{
				this.btnJoin.enabled = false;
				this.txtbtn.text = "Sẵn sàng";
				return;
			}
			// For example, timeRemain 95 gives 1 minute and 35 seconds.
			phut = (int)(dungeonInfoProto.timeRemain / 60L);
			time = (int)(dungeonInfoProto.timeRemain % 60L);
		}
		// When args[0] is not an InfoPhoBanPB, phut and time stay 0, so EndTime is now and the
		// label reads "00:00".
		this.timeCount = 0f;
		this.SetBaoDanhTime(phut, time);
	}

	private void SetBaoDanhTime(int phut, int time)
	{
		// EndTime is an absolute local-clock moment, so the countdown follows DateTime.Now rather
		// than frame time.
		this.EndTime = DateTime.Now.AddMinutes((double)phut).AddSeconds((double)time);
	}

	private void EnableDungeonUi()
	{
		GameEvent.DungeonUIEnableFromDungeon.Post();
	}

	[SerializeField]
	private ItemSlotUI[] itemSlotUI;

	[SerializeField]
	private TextMeshProUGUI txtBaoDanh;

	[SerializeField]
	private TextMeshProUGUI txtDiem;

	[SerializeField]
	private TextMeshProUGUI txtTime;

	[SerializeField]
	private Button btnJoin;

	[SerializeField]
	private TextMeshProUGUI txtbtn;

	private float timeCount;

	private bool isBaoDanh;

	private DateTime EndTime;
}
