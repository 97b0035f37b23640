using System;
using System.Collections.Generic;
using Game.Candidate;
using Game.Data;
using Service.UI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Party panel. Rebuilds five member slots from server party data, lights the element lines that
/// members cover, and shows leader or member controls.
/// </summary>
public class UiToDoi : PopupBase
{
	[SerializeField]
	private Transform toDoiPlayerScoll;

	[SerializeField]
	private GameObject _timToDoiScoll;

	[SerializeField]
	private ItemUIInfoSmall[] itemUIInfoSmalls;

	[SerializeField]
	private List<ItemToDoi> itemToDois = new List<ItemToDoi>();

	[SerializeField]
	private Transform _holderItemToDoi;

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

	private bool isMaster;

	private bool isTuDuyet;

	[SerializeField]
	private Button btnlockOff;

	[SerializeField]
	private Button btnlockOn;

	/// <summary>
	/// Only hides the panel. Listeners and socket events stay attached until Dispose runs.
	/// </summary>
	public override void Close()
	{
		SoundManager.PlaySfx(SoundId.SFX_CLOSE);
		if (transform != null)
		{
			transform.gameObject.SetActive(value: false);
		}
	}

	/// <summary>
	/// Detaches every handler that Init attached, so a later Init does not fire each handler twice.
	/// btnlockOff and btnlockOn are not touched here because Init never wires them.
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
		((SocketManager)UIManager.SocketManager).OnReciveLookUpToDoiShortResponse -= UpdateInfoOtherToDoi;
		((SocketManager)UIManager.SocketManager).OnReciveGetGuildSuccess -= Disband;
		((SocketManager)UIManager.SocketManager).OnReciveResponseLockToDoi -= SetLockToDoi;
		_isDisposed = true;
		foreach (ItemToDoi itemToDoi in itemToDois)
		{
			itemToDoi.Dispose();
		}
		itemToDois.Clear();
		BaseView.BackStackIgnored.Remove(ScreenId);
		GC.Collect();
	}

	/// <summary>
	/// Moves the shared scroll back under the search view's parent before this object is destroyed,
	/// so the scroll is not destroyed with it.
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

	/// <summary>
	/// Call once per Dispose. Each call adds another copy of every listener and socket
	/// subscription.
	/// </summary>
	public override void Init(UiManager _uiManager)
	{
		UIManager = _uiManager;
		_uiManager.UiManagerGuild.TuDoiCuokDoi.TuDoiView.canvasRect.gameObject.UpdateCurrencyMenuEvent();
		btnGiaiTan.onClick.AddListener(delegate
		{
			SystemMessageManager.SetMessageBoxYesNo("Bạn có chắc muốn giải tán đội.", null, delegate
			{
				((SocketManager)UIManager.SocketManager).RequestRemoveToDoi();
			}, null, null, null);
		});
		btnRoiToDoi.onClick.AddListener(delegate
		{
			((SocketManager)UIManager.SocketManager).RequestLeaveToDoi();
		});
		btnTimToDoi.onClick.AddListener(OnClickTimToDoi);
		btnXemToDoi.onClick.AddListener(OnClickXemToDoi);
		btnTaoToDoi.onClick.AddListener(delegate
		{
			SystemMessageManager.SetMessageBoxYesNo("Bạn đang có tổ đội, bạn có muốn tạo 1 tổ đội mới.", null, delegate
			{
				((SocketManager)UIManager.SocketManager).RequestTaoToDoi(3);
				Close();
				UIManager.SocketManager.RequestGetToDoiFight(onOffWatch: false);
			}, null, null, null);
		});
		btnListReq.onClick.AddListener(delegate
		{
			((SocketManager)UIManager.SocketManager).RequestGetListRequestToJoinGuild(1);
		});
		btnTuDuyetOff.onClick.AddListener(() => OnClick_TuDuyet(Lock: false));
		btnTuDuyetOn.onClick.AddListener(() => OnClick_TuDuyet(Lock: true));
		((SocketManager)UIManager.SocketManager).OnReciveLookUpToDoiShortResponse += UpdateInfoOtherToDoi;
		((SocketManager)UIManager.SocketManager).OnReciveGetGuildSuccess += Disband;
		((SocketManager)UIManager.SocketManager).OnReciveResponseLockToDoi += SetLockToDoi;
	}

	private void OnClickTimToDoi()
	{
		UIManager.ShowPopup(UIManager.UiManagerGuild.TimToDoi.PopupType, null);
	}

	private void UpdateInfoOtherToDoi(DataResponsePB.ListToDoiShortPB obj)
	{
		// Clears the slots first, so a slot left over from an earlier party cannot stay visible
		// next to another party's view.
		Disband(null);
		if (UIManager.UiManagerGuild.XemToDoi.Visibility != Visibility.Visible)
		{
			UIManager.UiManagerGuild.XemToDoi.RectTransform.localPosition = new Vector3(0f, 0f, 0f);
			UIManager.UiManagerGuild.XemToDoi.InitLookDoiToDoi(obj);
			UIManager.UiManagerGuild.XemToDoi.Show();
		}
	}

	private void OnClickXemToDoi()
	{
		((SocketManager)UIManager.SocketManager).RequestLookUpToDoiShort(ObjInfo.LORD_ID, isMyToDoi: true);
	}

	/// <summary>
	/// Order matters. The holder is reparented and the slots are cleared before the scroll is moved
	/// and the layout rebuilt, so the rebuild measures the empty slots in their final parent.
	/// </summary>
	public override void Show()
	{
		if (UIManager != null)
		{
			UIManager.UiManagerGuild.TuDoiCuokDoi.gameObject.SetActive(true);
		}
		if (transform != null)
		{
			transform.gameObject.SetActive(true);
			_holderItemToDoi.transform.SetParent(transform);
			_holderItemToDoi.GetComponent<RectTransform>().localPosition = new Vector3(0f, 0f, 0f);
		}
		Disband(null);
		// Snap scrolling runs only on mobile. On desktop it is turned off so the list scrolls
		// freely.
		if (GameContext.IsMobile)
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
		// The rebuild runs only when both a LayoutGroup and a ContentSizeFitter are present. Line
		// 209 assumes the ContentSizeFitter exists, and without one that call throws.
		if (_holderItemToDoi.transform.GetComponent<LayoutGroup>() != null && _holderItemToDoi.transform.GetComponent<ContentSizeFitter>() != null)
		{
			LayoutRebuilder.ForceRebuildLayoutImmediate((RectTransform)_holderItemToDoi.transform);
		}
		if (!GameContext.IsMobile)
		{
			_holderItemToDoi.GetComponent<RectTransform>().GetComponent<ContentSizeFitter>().enabled = true;
		}
		_holderItemToDoi.GetComponent<RectTransform>().localPosition = new Vector3(0f, 0f, 0f);
	}

	private void SetLockToDoi(DataResponsePB.PBBool isLock)
	{
		isTuDuyet = isLock.lock_;
		btnTuDuyetOff.gameObject.SetActive(!isTuDuyet);
		btnTuDuyetOn.gameObject.SetActive(isTuDuyet);
	}

	/// <summary>
	/// partyInfo is dereferenced without a check from the member loop onward, so a null value
	/// throws even though the lock block above tolerates it.
	/// </summary>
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
		// Members with CharacterMode 2 go first, then everyone else. For modes [1,2,1] the slot
		// order is [2,1,1]. Any member whose mode is not 2 sets flag.
		List<PartyInfoCharacter> list = new List<PartyInfoCharacter>();
		bool flag = false;
		foreach (PartyInfoCharacter memberListByID in partyInfo.MemberListByIDs)
		{
			if (memberListByID.CharacterMode == 2)
			{
				list.Add(memberListByID);
			}
			else
			{
				flag = true;
			}
		}
		foreach (PartyInfoCharacter memberListByID2 in partyInfo.MemberListByIDs)
		{
			if (memberListByID2.CharacterMode != 2)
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
		// num holds the index of the last slot filled. Slots from num+1 to 4 are shown as empty.
		int num = 0;
		if (list.Count > 0)
		{
			for (int i = 0; i < list.Count; i++)
			{
				// An empty catch swallows index errors, so members past the slot arrays are
				// dropped silently. A failure partway through a slot leaves that slot half set.
				try
				{
					itemUIInfoSmalls[i].Init(list[i].info);
					// ElementSmall values map to line indices as 1→3, 2→2, 3→4, 4→1, 5→0.
					// CheckElement uses the same mapping.
					if (list[i].info.ElementSmall == 1)
					{
						txtElementLine[3].color = lineON;
					}
					if (list[i].info.ElementSmall == 2)
					{
						txtElementLine[2].color = lineON;
					}
					if (list[i].info.ElementSmall == 3)
					{
						txtElementLine[4].color = lineON;
					}
					if (list[i].info.ElementSmall == 4)
					{
						txtElementLine[1].color = lineON;
					}
					if (list[i].info.ElementSmall == 5)
					{
						txtElementLine[0].color = lineON;
					}
					// This sets visibility for the leave button for the local player, but line 330
					// then overrides it for every player.
					if (UIManager.CharacterInfomaPBLocalData.CharacterInfo.Id == list[i].info.Id)
					{
						btnRoiToDoi.gameObject.SetActive(list[i].info.Id != partyInfo.captainID);
					}
					itemToDois[i].Show();
					itemToDois[i].SetData(list[i], this);
					num = i;
				}
				catch
				{
				}
			}
		}
		// With an empty list, num stays 0, so slot 0 is never blanked here and keeps whatever it
		// showed before.
		for (int j = num + 1; j < 5; j++)
		{
			try
			{
				itemUIInfoSmalls[j].Init(new CharacterInfo(-1L));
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
		// The server's maximum member count is shown only when the leader has a non-mode-2 member.
		// Every other case shows a fixed limit of 5.
		if (flag && _isMaster)
		{
			txtToDoiCount.text = $"Thành viên Tổ đội ({partyInfo.MemberListByIDs.Count}/{partyInfo.MaxMemer})";
		}
		else
		{
			txtToDoiCount.text = $"Thành viên Tổ đội ({partyInfo.MemberListByIDs.Count}/5)";
		}
		UIManager.UiManagerGuild.TuDoiCuokDoi.TuDoiView.CheckElement();
	}

	/// <summary>
	/// Fills only the first _data.Count slots. Slots beyond that keep their old content after a
	/// removal.
	/// </summary>
	private void ReloadData(List<PartyInfoCharacter> _data)
	{
		for (int i = 0; i < _data.Count; i++)
		{
			try
			{
				itemUIInfoSmalls[i].Init(_data[i].info);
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
		data.RemoveAll((PartyInfoCharacter x) => x.info.Id == id);
		ReloadData(data);
	}

	/// <summary>
	/// The parameter is ignored, which is why the method can also be called with null to clear the
	/// slots.
	/// </summary>
	public void Disband(ToDoiGiaiTanInfo obj)
	{
		data = new List<PartyInfoCharacter>();
		for (int i = 0; i < 5; i++)
		{
			try
			{
				itemUIInfoSmalls[i].Init(new CharacterInfo(-1L));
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
	/// Lights lines from GameContext.ArrElementForce, then turns off any line whose element is
	/// absent. Reincarnation controls appear only when the list has exactly 5 entries.
	/// </summary>
	public void CheckElement()
	{
		UIManager.UiManagerGuild.TuDoiCuokDoi.btnCheDoCongThem_Off.gameObject.SetActive(GameContext.ArrElementForce.Count != 5);
		UIManager.UiManagerGuild.TuDoiCuokDoi.rt_ChuyenSinh.gameObject.SetActive(GameContext.ArrElementForce.Count == 5);
		UIManager.UiManagerGuild.TuDoiCuokDoi.com_ChuyenSinh.val = 0.5f;
		for (int i = 0; i < GameContext.ArrElementForce.Count; i++)
		{
			if (GameContext.ArrElementForce[i].Element == 1)
			{
				txtElementLine[3].color = lineON;
			}
			if (GameContext.ArrElementForce[i].Element == 2)
			{
				txtElementLine[2].color = lineON;
			}
			if (GameContext.ArrElementForce[i].Element == 3)
			{
				txtElementLine[4].color = lineON;
			}
			if (GameContext.ArrElementForce[i].Element == 4)
			{
				txtElementLine[1].color = lineON;
			}
			if (GameContext.ArrElementForce[i].Element == 5)
			{
				txtElementLine[0].color = lineON;
			}
		}
		if (GameContext.ArrElementForce.Find((ElementForceData.ElementForce x) => x.Element == 5) == null)
		{
			txtElementLine[0].color = lineOff;
		}
		if (GameContext.ArrElementForce.Find((ElementForceData.ElementForce x) => x.Element == 4) == null)
		{
			txtElementLine[1].color = lineOff;
		}
		if (GameContext.ArrElementForce.Find((ElementForceData.ElementForce x) => x.Element == 2) == null)
		{
			txtElementLine[2].color = lineOff;
		}
		if (GameContext.ArrElementForce.Find((ElementForceData.ElementForce x) => x.Element == 1) == null)
		{
			txtElementLine[3].color = lineOff;
		}
		if (GameContext.ArrElementForce.Find((ElementForceData.ElementForce x) => x.Element == 3) == null)
		{
			txtElementLine[4].color = lineOff;
		}
	}

	/// <summary>
	/// Lock is the current state. The confirm dialog requests the opposite state, and the buttons
	/// update only when SetLockToDoi receives the reply.
	/// </summary>
	public void OnClick_TuDuyet(bool Lock)
	{
		if (!Lock)
		{
			SystemMessageManager.SetMessageBoxYesNo("Kích hoạt chế độ tự duyệt sẽ tự phê duyệt các yêu cầu vào tổ đội", null, delegate
			{
				OnChangevalue_ToggleLock(true);
			}, null, null, null);
		}
		else
		{
			SystemMessageManager.SetMessageBoxYesNo("Hủy chế độ tự duyệt sẽ yêu cầu bạn phê duyệt các yêu cầu vào tổ đội", null, delegate
			{
				OnChangevalue_ToggleLock(false);
			}, null, null, null);
		}
	}

	private void OnChangevalue_ToggleLock(bool Lock)
	{
		((SocketManager)UIManager.SocketManager).RequestChangeLockToDoi(Lock);
	}
}
