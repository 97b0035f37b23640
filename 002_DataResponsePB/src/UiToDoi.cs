/*
 * Drives the party panel. Init wires the buttons to confirmation dialogs and NetworkManager
 * requests sent with PartyTarget, and registers three uiManager handlers for other-party lists,
 * disbanding and lock changes; Dispose removes the same three. UpdateToDoiInfo redraws five member
 * slots from a PartyInfo with the local player first, then sets the buttons and calls CheckElement
 * to colour the element lines from arrElementForce. Disband blanks all slots, and Show calls it,
 * so slots stay empty until the next UpdateToDoiInfo.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UiToDoi : PopupBase
{
	/// <summary>
	/// Moved next to _timToDoiScoll under the same parent on Show, and moved there again in
	/// OnDestroy.
	/// </summary>
	[SerializeField]
	private Transform toDoiPlayerScoll;

	[SerializeField]
	private GameObject _timToDoiScoll;

	/// <summary>
	/// Slot i shows member i of the ordered list. The code fills up to five slots, and an index
	/// past the array is caught and skipped.
	/// </summary>
	[SerializeField]
	private ItemUIInfoSmall[] itemUIInfoSmalls;

	/// <summary>
	/// Paired by index with itemUIInfoSmalls, so slot i of each describes the same member.
	/// </summary>
	[SerializeField]
	private List<ItemToDoi> itemToDois = new List<ItemToDoi>();

	[SerializeField]
	private Transform _holderItemToDoi;

	/// <summary>
	/// Five element lines. Element values map to indexes as 5→0, 4→1, 2→2, 1→3 and 3→4, here and in
	/// CheckElement.
	/// </summary>
	[SerializeField]
	private TextMeshProUGUI[] txtElementLine;

	[SerializeField]
	private TextMeshProUGUI txtToDoiCount;

	/// <summary>
	/// Members kept by AddSyvazaVien/RemoveSyvazaVien. Disband replaces it with a new empty list, and
	/// UpdateToDoiInfo never reads it.
	/// </summary>
	private List<PartyInfoCharacter> data = new List<PartyInfoCharacter>();

	private Color32 lineON = new Color32(243, 168, 0, byte.MaxValue);

	private Color32 lineOff = new Color32(0, 0, 0, 180);

	[SerializeField]
	private Button btnGiaiTan;

	[SerializeField]
	private Button btnRoiToDoi;

	[SerializeField]
	private Button btnTimToDoi;

	[SerializeField]
	private Button btnXemToDoi;

	[SerializeField]
	private Button btnTaoToDoi;

	[SerializeField]
	private Button btnListReq;

	[SerializeField]
	private Button btnTuDuyetOff;

	[SerializeField]
	private Button btnTuDuyetOn;

	/// <summary>
	/// Taken from the last UpdateToDoiInfo. It picks the disband or the leave button and shows
	/// btnListReq.
	/// </summary>
	private bool isMaster;

	/// <summary>
	/// Mirrors the lock flag from PartyInfo or SetLockToDoi. It decides which of the two
	/// auto-approve buttons is visible.
	/// </summary>
	private bool isTuDuyet;

	[SerializeField]
	private Button btnlockOff;

	[SerializeField]
	private Button btnlockOn;

	[SerializeField]
	private Button btnCheDoCongThem_Off;

	[SerializeField]
	private RectTransform rt_ChuyenSinh;

	[SerializeField]
	private Slider com_ChuyenSinh;

	/// <summary>
	/// Elements (ElementSmall 1..5) the party members cover, refreshed by UpdateToDoiInfo.
	/// </summary>
	private List<int> arrElementForce = new List<int>();

	/// <summary>
	/// Target of the party requests, as for the keep-alive send.
	/// </summary>
	private const int PartyTarget = 5;

	public override void Close()
	{
		AudioManager.Instance.PlayClickUI();
		if (transform != null)
		{
			transform.gameObject.SetActive(value: false);
		}
	}

	/// <summary>
	/// Removes exactly the three handlers Init registered, so uiManager no longer calls into this
	/// panel. It then disposes every row and empties the list.
	/// </summary>
	public override void Dispose()
	{
		btnGiaiTan.onClick.RemoveAllListeners();
		btnRoiToDoi.onClick.RemoveAllListeners();
		btnTimToDoi.onClick.RemoveAllListeners();
		btnXemToDoi.onClick.RemoveAllListeners();
		btnTaoToDoi.onClick.RemoveAllListeners();
		btnListReq.onClick.RemoveAllListeners();
		btnTuDuyetOff.onClick.RemoveAllListeners();
		btnTuDuyetOn.onClick.RemoveAllListeners();
		uiManager.RemoveHandleOtherParty(UpdateInfoOtherToDoi);
		uiManager.RemoveHandleDisbanParty(Disband);
		uiManager.RemoveHandleLockParty(SetLockToDoi);
		foreach (ItemToDoi itemToDoi in itemToDois)
		{
			itemToDoi.Dispose();
		}
		itemToDois.Clear();
		GC.Collect();
	}

	/// <summary>
	/// Returns the party scroll to its usual parent before the references are dropped, so it is not
	/// destroyed along with this object.
	/// </summary>
	private void OnDestroy()
	{
		if (toDoiPlayerScoll != null)
		{
			toDoiPlayerScoll.transform.SetParent(_timToDoiScoll.transform.parent.transform, false);
		}
		toDoiPlayerScoll = null;
		_holderItemToDoi = null;
	}

	public override void Init(UiManager _uiManager)
	{
		uiManager = _uiManager;
		btnGiaiTan.onClick.AddListener(delegate
		{
			// The disband request carries no payload and is sent only after the player confirms.
			CanvasNotice.Instance.ShowNoticeYesNo("Bạn có chắc muốn giải tán đội.", delegate
			{
				NetworkManager.Instance.SendOut(PartyTarget, CMDClient.DISBAN_TO_DOI);
			});
		});
		btnRoiToDoi.onClick.AddListener(delegate
		{
			// Leaving sends the local player's own id as a PBLong.
			NetworkManager.Instance.SendOut(new DataResponsePB.PBLong { Value = GameManager.Instance.GetMyId() }, PartyTarget, CMDClient.REMOVE_PLAYER_TO_DOI);
		});
		btnTimToDoi.onClick.AddListener(OnClickTimToDoi);
		btnXemToDoi.onClick.AddListener(OnClickXemToDoi);
		btnTaoToDoi.onClick.AddListener(delegate
		{
			CanvasNotice.Instance.ShowNoticeYesNo("Bạn đang có tổ đội, bạn có muốn tạo 1 tổ đội mới.", delegate
			{
				// After confirmation, sends INFO_TO_DOI with the value 3 and closes the panel.
				NetworkManager.Instance.SendOut(new DataResponsePB.PBInt { Value = 3 }, PartyTarget, CMDClient.INFO_TO_DOI);
				Close();
			});
		});
		btnListReq.onClick.AddListener(delegate
		{
			NetworkManager.Instance.SendOut(PartyTarget, CMDClient.PLAYER_GET_DON_XIN_TO_DOI);
		});
		// The Off button passes false, which leads OnClick_TuDuyet to offer enabling auto-approve.
		// The On button does the reverse.
		btnTuDuyetOff.onClick.AddListener(() => OnClick_TuDuyet(Lock: false));
		btnTuDuyetOn.onClick.AddListener(() => OnClick_TuDuyet(Lock: true));
		uiManager.AddHandleOtherParty(UpdateInfoOtherToDoi);
		uiManager.AddHandleDisbanParty(Disband);
		uiManager.AddHandleLockParty(SetLockToDoi);
	}

	private void OnClickTimToDoi()
	{
		_timToDoiScoll.SetActive(true);
	}

	/// <summary>
	/// Blanks the local slots first. Rows are filled only when the list is hidden, and only up to
	/// the shorter of rows and parties; with 3 rows and 5 parties, only the first 3 are set.
	/// </summary>
	private void UpdateInfoOtherToDoi(DataResponsePB.ListToDoiShortPB obj)
	{
		Disband(null);
		// The other parties are shown in this panel's own party list (_timToDoiScoll, one ItemToDoi row each).
		if (!_timToDoiScoll.activeSelf)
		{
			_timToDoiScoll.transform.localPosition = new Vector3(0f, 0f, 0f);
			ItemToDoi[] rows = _timToDoiScoll.GetComponentsInChildren<ItemToDoi>(true);
			for (int i = 0; i < rows.Length && i < obj.listDatas.Count; i++)
			{
				rows[i].Setup(obj.listDatas[i]);
			}
			_timToDoiScoll.SetActive(true);
		}
	}

	private void OnClickXemToDoi()
	{
		// Asks for party info using the local player's id.
		NetworkManager.Instance.SendOut(new DataResponsePB.PBLong { Value = GameManager.Instance.GetMyId() }, PartyTarget, CMDClient.INFO_OTHER_TO_DOI);
	}

	/// <summary>
	/// Blanks the slots, then sets the layout: ScrollSnap is enabled only on mobile and the
	/// ContentSizeFitter only on desktop. A forced layout rebuild happens only when the holder has
	/// both a LayoutGroup and a ContentSizeFitter.
	/// </summary>
	public override void Show()
	{
		if (transform != null)
		{
			transform.gameObject.SetActive(true);
			_holderItemToDoi.transform.SetParent(transform);
			_holderItemToDoi.GetComponent<RectTransform>().localPosition = new Vector3(0f, 0f, 0f);
		}
		Disband(null);
		if (Application.isMobilePlatform)
		{
			if (!toDoiPlayerScoll.GetComponent<ScrollSnap>().isActiveAndEnabled)
			{
				toDoiPlayerScoll.GetComponent<ScrollSnap>().enabled = true;
			}
		}
		else if (toDoiPlayerScoll.GetComponent<ScrollSnap>().isActiveAndEnabled)
		{
			toDoiPlayerScoll.GetComponent<ScrollSnap>().enabled = false;
		}
		toDoiPlayerScoll.transform.SetParent(_timToDoiScoll.transform.parent, false);
		toDoiPlayerScoll.GetComponent<RectTransform>().localPosition = new Vector3(0f, 0f, 0f);
		if (_holderItemToDoi.transform.GetComponent<LayoutGroup>() != null && _holderItemToDoi.transform.GetComponent<ContentSizeFitter>() != null)
		{
			LayoutRebuilder.ForceRebuildLayoutImmediate((RectTransform)_holderItemToDoi.transform);
		}
		if (!Application.isMobilePlatform)
		{
			_holderItemToDoi.GetComponent<RectTransform>().GetComponent<ContentSizeFitter>().enabled = true;
		}
		_holderItemToDoi.GetComponent<RectTransform>().localPosition = new Vector3(0f, 0f, 0f);
	}

	private void SetLockToDoi(DataResponsePB.PBBool isLock)
	{
		// Exactly one of the two auto-approve buttons stays visible, chosen by the server's flag.
		isTuDuyet = isLock.Value;
		btnTuDuyetOff.gameObject.SetActive(!isTuDuyet);
		btnTuDuyetOn.gameObject.SetActive(isTuDuyet);
	}

	public void UpdateToDoiInfo(PartyInfo partyInfo, bool _isMaster)
	{
		if (partyInfo != null)
		{
			isTuDuyet = partyInfo.Lock;
			btnTuDuyetOff.gameObject.SetActive(!partyInfo.Lock);
			btnTuDuyetOn.gameObject.SetActive(partyInfo.Lock);
		}
		isMaster = _isMaster;
		txtElementLine[0].color = lineOff;
		txtElementLine[1].color = lineOff;
		txtElementLine[2].color = lineOff;
		txtElementLine[3].color = lineOff;
		txtElementLine[4].color = lineOff;
		// Local players go first, followed by the others in their original order. For example,
		// Friends [A, Me, B] becomes [Me, A, B].
		List<PartyInfoCharacter> list = new List<PartyInfoCharacter>();
		arrElementForce = partyInfo.Friends.ConvertAll((PartyInfoCharacter x) => (int)x.PlayerClass);
		// Becomes true as soon as any member is not local. It shows the view and find buttons and
		// hides the create button.
		bool flag = false;
		foreach (PartyInfoCharacter memberListByID in partyInfo.Friends)
		{
			if (memberListByID.IsLocalPlayer)
			{
				list.Add(memberListByID);
			}
			else
			{
				flag = true;
			}
		}
		foreach (PartyInfoCharacter memberListByID2 in partyInfo.Friends)
		{
			if (memberListByID2.IsLocalPlayer == false)
			{
				list.Add(memberListByID2);
			}
		}
		if (btnTuDuyetOff != null)
		{
			btnTuDuyetOff.gameObject.SetActive(!isTuDuyet);
		}
		if (btnTuDuyetOn != null)
		{
			btnTuDuyetOn.gameObject.SetActive(isTuDuyet);
		}
		// Ends at the last index whose setup finished without throwing. The next loop blanks every
		// later slot up to index 4; with 3 members num is 2, so slots 3 and 4 are cleared.
		int num = 0;
		if (list.Count > 0)
		{
			for (int i = 0; i < list.Count; i++)
			{
				// A failing slot stops only its own remaining steps, including the num update. The
				// loop then moves on.
				try
				{
					itemUIInfoSmalls[i].Setup(null, list[i]);
					if ((int)list[i].PlayerClass == 1)
					{
						txtElementLine[3].color = lineON;
					}
					if ((int)list[i].PlayerClass == 2)
					{
						txtElementLine[2].color = lineON;
					}
					if ((int)list[i].PlayerClass == 3)
					{
						txtElementLine[4].color = lineON;
					}
					if ((int)list[i].PlayerClass == 4)
					{
						txtElementLine[1].color = lineON;
					}
					if ((int)list[i].PlayerClass == 5)
					{
						txtElementLine[0].color = lineON;
					}
					if (GameManager.Instance.GetMyId() == list[i].PlayerId)
					{
						btnRoiToDoi.gameObject.SetActive(list[i].PlayerId != partyInfo.MasterId);
					}
					itemToDois[i].Show();
					itemToDois[i].SetData(list[i].PlayerName);
					num = i;
				}
				catch
				{
				}
			}
		}
		for (int j = num + 1; j < 5; j++)
		{
			try
			{
				itemUIInfoSmalls[j].Setup(-1L, "", "", 0, false);
				itemToDois[j].Show();
				itemToDois[j].txtBlockInfo.gameObject.SetActive(value: false);
				itemToDois[j].frameInfo.SetActive(value: true);
			}
			catch
			{
			}
		}
		if (btnXemToDoi != null)
		{
			btnXemToDoi.gameObject.SetActive(flag);
		}
		if (btnTaoToDoi != null)
		{
			btnTaoToDoi.gameObject.SetActive(!flag);
		}
		if (btnTimToDoi != null)
		{
			btnTimToDoi.gameObject.SetActive(flag);
		}
		// Both buttons are hidden and then exactly one is shown by isMaster. This replaces the
		// leave-button visibility set inside the member loop.
		btnGiaiTan.gameObject.SetActive(value: false);
		btnRoiToDoi.gameObject.SetActive(value: false);
		if (btnListReq != null)
		{
			btnListReq.gameObject.SetActive(isMaster);
		}
		if (isMaster)
		{
			btnGiaiTan.gameObject.SetActive(true);
		}
		else
		{
			btnRoiToDoi.gameObject.SetActive(true);
		}
		// With 3 members the count reads 3/5 in either branch.
		if (flag && _isMaster)
		{
			txtToDoiCount.text = $"Thành viên Tổ đội ({partyInfo.Friends.Count}/{5})";
		}
		else
		{
			txtToDoiCount.text = $"Thành viên Tổ đội ({partyInfo.Friends.Count}/5)";
		}
		// Re-applies the element lines from arrElementForce after the per-member colouring.
		CheckElement();
	}

	/// <summary>
	/// Fills slot i from _data[i]. Slots past the list's length are not touched here.
	/// </summary>
	private void ReloadData(List<PartyInfoCharacter> _data)
	{
		for (int i = 0; i < _data.Count; i++)
		{
			try
			{
				itemUIInfoSmalls[i].Setup(null, _data[i]);
			}
			catch
			{
			}
		}
	}

	public void AddSyvazaVien(PartyInfoCharacter infoCharacterPB)
	{
		data.Add(infoCharacterPB);
		ReloadData(data);
	}

	public void RemoveSyvazaVien(long id)
	{
		// Removes every entry with that id, duplicates included, before redrawing.
		data.RemoveAll((PartyInfoCharacter x) => x.PlayerId == id);
		ReloadData(data);
	}

	/// <summary>
	/// Starts a fresh empty member list, blanks all five slots, shows the create button and hides
	/// the view button. Each slot has its own try, so a missing slot stops only that slot's work.
	/// </summary>
	public void Disband(DataResponsePB.PBLong obj)
	{
		data = new List<PartyInfoCharacter>();
		for (int i = 0; i < 5; i++)
		{
			try
			{
				itemUIInfoSmalls[i].Setup(-1L, "", "", 0, false);
				itemToDois[i].frameInfo.SetActive(value: true);
				itemToDois[i].Show();
				itemToDois[i].txtBlockInfo.gameObject.SetActive(value: false);
				btnXemToDoi.gameObject.SetActive(value: false);
				btnTaoToDoi.gameObject.SetActive(value: true);
			}
			catch
			{
			}
		}
	}

	/// <summary>
	/// Lights lines from arrElementForce, then turns off any line whose element is
	/// absent. Reincarnation controls appear only when the list has exactly 5 entries.
	/// </summary>
	public void CheckElement()
	{
		// With 4 entries the Off button shows and the reincarnation panel hides; with 5 entries it
		// is the reverse. The slider resets to 0.5 on every call.
		btnCheDoCongThem_Off.gameObject.SetActive(arrElementForce.Count != 5);
		rt_ChuyenSinh.gameObject.SetActive(arrElementForce.Count == 5);
		com_ChuyenSinh.value = 0.5f;
		for (int i = 0; i < arrElementForce.Count; i++)
		{
			if (arrElementForce[i] == 1)
			{
				txtElementLine[3].color = lineON;
			}
			if (arrElementForce[i] == 2)
			{
				txtElementLine[2].color = lineON;
			}
			if (arrElementForce[i] == 3)
			{
				txtElementLine[4].color = lineON;
			}
			if (arrElementForce[i] == 4)
			{
				txtElementLine[1].color = lineON;
			}
			if (arrElementForce[i] == 5)
			{
				txtElementLine[0].color = lineON;
			}
		}
		// Uses the same value-to-index mapping as the loop above. A line stays on only when its
		// value appears at least once.
		if (!arrElementForce.Contains(5))
		{
			txtElementLine[0].color = lineOff;
		}
		if (!arrElementForce.Contains(4))
		{
			txtElementLine[1].color = lineOff;
		}
		if (!arrElementForce.Contains(2))
		{
			txtElementLine[2].color = lineOff;
		}
		if (!arrElementForce.Contains(1))
		{
			txtElementLine[3].color = lineOff;
		}
		if (!arrElementForce.Contains(3))
		{
			txtElementLine[4].color = lineOff;
		}
	}

	/// <summary>
	/// Only asks for confirmation. Lock false offers enabling and sends true, and Lock true offers
	/// cancelling and sends false.
	/// </summary>
	public void OnClick_TuDuyet(bool Lock)
	{
		if (!Lock)
		{
			CanvasNotice.Instance.ShowNoticeYesNo("Kích hoạt chế độ tự duyệt sẽ tự phê duyệt các yêu cầu vào tổ đội", delegate
			{
				OnChangevalue_ToggleLock(true);
			});
		}
		else
		{
			CanvasNotice.Instance.ShowNoticeYesNo("Hủy chế độ tự duyệt sẽ yêu cầu bạn phê duyệt các yêu cầu vào tổ đội", delegate
			{
				OnChangevalue_ToggleLock(false);
			});
		}
	}

	/// <summary>
	/// Sends the lock request only. The toggle buttons change later, through SetLockToDoi or
	/// UpdateToDoiInfo.
	/// </summary>
	private void OnChangevalue_ToggleLock(bool Lock)
	{
		NetworkManager.Instance.SendOut(new DataResponsePB.PBBool { Value = Lock }, PartyTarget, CMDClient.LOCK_TO_DOI);
	}
}
