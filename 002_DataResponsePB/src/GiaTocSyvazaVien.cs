/*
 * Guild member list popup. Show(GuildInfoPBResponse) keeps the guild info, and Show sends
 * GUILD_MEMBER. The reply arrives through ReloadDataMember, and rank changes come back through
 * ChangeChucVu, which searches the list that ReloadDataMember stores. The scroller's delegate
 * methods here report no cells.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataResponsePB;
using DG.Tweening;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;

public class GiaTocSyvazaVien : PopupBase, IEnhancedScrollerDelegate
{
	private DataResponsePB.GuildInfoPBResponse guildProperties;

	private List<InfoCharacterPB> _ListDataPlayer;

	private SmallList<InfoCharacterPB> _dataPlayer;

	public EnhancedScroller _scroller;

	private FriendUiItem cellViewPrefab;

	public int numberOfCellsPerRow;

	public GameObject reqJoindObj;

	public TMPro.TextMeshProUGUI reqJoinAmount;

	public Button btnReqJoinAmount;

	private void Start()
	{
	}

	public override void Close()
	{
		base.Close();
	}

	public override void Dispose()
	{
		base.Dispose();
	}

	public override void Init(UiManager _uiManager)
	{
		base.Init(_uiManager);
	}

	public override void Show()
	{
		base.Show();
		Vector2 vector = new Vector2(0f, 300f);
		RectTransform component = base.transform.GetComponent<RectTransform>();
		component.anchoredPosition = vector;
		component.DOAnchorPos(new Vector2(0f, 0f), 0.3f).SetEase(Ease.Linear).SetEase(Ease.Linear)
			.SetDelay(0f);
        NetworkManager.Instance.SendOut(5, CMDClient.GUILD_MEMBER);
    }

	protected override void OnEnable()
	{
		base.OnEnable();
	}

	public void Show(DataResponsePB.GuildInfoPBResponse info)
	{
		guildProperties = info;
		Show();
	}

	public void ReloadDataMember(ListCharacterPB listCharacterPB)
	{
		// The new list is at once replaced by the received Friends list, so ChangeChucVu later
		// edits those same InfoCharacterPB objects.
		_ListDataPlayer = new List<InfoCharacterPB>();
		_ListDataPlayer = listCharacterPB.Friends;
		// The scroller reloads at position 0 before _dataPlayer is rebuilt. After that, the join
		// request object is turned on if it is not already active in the hierarchy.
		_scroller.ReloadData(0f);
		_dataPlayer = new SmallList<InfoCharacterPB>();
		foreach (InfoCharacterPB LData in _ListDataPlayer)
		{
			_dataPlayer.Add(LData);
		}
		if (!reqJoindObj.activeInHierarchy)
		{
			reqJoindObj.SetActive(true);
		}
	}

	public void ChangeChucVu(PBIntLong pB)
	{
		// Finds the member whose playerId equals Value and sets its rank from Key, the same
		// pairing DoiChucVuGiaToc sends. With no list or no match nothing changes, but the
		// scroller still reloads.
		InfoCharacterPB infoCharacterPB = _ListDataPlayer?.FirstOrDefault((InfoCharacterPB t) => t.playerId == pB.Value);
		if (infoCharacterPB != null)
		{
			infoCharacterPB.Type = pB.Key;
		}
		_scroller.ReloadData();
	}

	public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
	{
		return null;
	}

	public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
	{
		return 0f;
	}

	public int GetNumberOfCells(EnhancedScroller scroller)
	{
		return 0;
	}
}
