/*
 * A participant-count and countdown panel that tracks the moment registration ends and shows the
 * reward slots. Init fills the slots, makes the join button ask the UI manager to enable the
 * dungeon UI, and registers for participant-count updates. Dispose asks the manager to run its
 * close call and unregisters. Setup derives the button state and EndTime from an InfoPhoBanPB, and
 * FixedUpdate refreshes the label roughly once per second.
 */
using System;
using DataResponsePB;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class GiaTocChienThongTin : PopupBase
{
	public override void Close()
	{
		base.Close();
	}

	public override void Dispose()
	{
		this.uiManager.CallDungeonDellOpenFromDungeon();
		// A freshly built delegate over this instance's UpdateNumberDk equals the one registered
		// in Init, so the handler is removed.
		this.uiManager.RemoveHandleSoLuongPLayerGiaTocChien(new UnityAction<PBInt>(this.UpdateNumberDk));
	}

	private void FixedUpdate()
	{
		// The label is only rewritten once at least a second of fixed steps has passed.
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
		// Minutes can run past 59. For example, 4000 s remaining shows "66:40".
		this.txtTime.text = string.Format("{0:00}:{1:00}", (int)timeSpan.TotalMinutes, timeSpan.Seconds);
	}

	public override void Init(UiManager _uiManager)
	{
		// Setup indexes these slots, so Init has to run first.
		this.itemSlotUI = base.transform.Find("PhoBanRewardList").GetComponentsInChildren<ItemSlotUI>();
		this.uiManager = _uiManager;
		this.btnJoin.onClick.AddListener(new UnityAction(this.EnableDungeonUi));
		this.uiManager.AddHandleSoLuongPLayerGiaTocChien(new UnityAction<PBInt>(this.UpdateNumberDk));
	}

	public override void Show()
	{
		base.Show();
		this.btnJoin.enabled = false;
		this.txtbtn.text = "Chờ bắt đầu...";
		base.gameObject.SetActive(true);
	}

	private void Update()
	{
	}

	public void UpdateNumberDk(PBInt pBInt)
	{
		this.txtBaoDanh.text = "Số người tham gia: <#FFEB00>" + pBInt.Value.ToString() + "</color>";
	}

	public void Setup(params object[] args)
	{
		int phut = 0;
		int time = 0;
		if (args[0] is InfoPhoBanPB dungeonInfoProto)
		{
			// Expects five or more slots. Only the first shows the proto's reward, and the rest
			// show ParseInt("0") with quantity 1.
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
			// Zero means the event has ended and under 30 s means it is about to start. Both leave
			// the button disabled and return without moving EndTime.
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
			// For example, 150 s gives phut 2 and time 30.
			phut = (int)(dungeonInfoProto.timeRemain / 60L);
			time = (int)(dungeonInfoProto.timeRemain % 60L);
		}
		// With no InfoPhoBanPB in args[0], both parts stay zero and the countdown reads "00:00" on
		// the next refresh.
		this.timeCount = 0f;
		this.SetBaoDanhTime(phut, time);
	}

	private void SetBaoDanhTime(int phut, int time)
	{
		this.EndTime = DateTime.Now.AddMinutes((double)phut).AddSeconds((double)time);
	}

	private void EnableDungeonUi()
	{
		this.uiManager.CallDungeonUIEnableFromDungeon();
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
