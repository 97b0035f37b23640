/*
 * Shows one pending request as a recycled scroller cell, with the player's name, level, shortened
 * guild name, avatar and online dot, and wires its accept and cancel buttons. LoadData stores the
 * player id and the callbacks each time the cell is reused. The button listeners added once in
 * Start read those fields at click time, so they act on the latest data. After either action runs,
 * the remove callback lets the owner drop the entry.
 */
using System;
using DataResponsePB;
using DG.Tweening;
using EnhancedUI.EnhancedScroller;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class FriendUiReqItem : EnhancedScrollerCellView
{
	[SerializeField] private Button btnAccecp;
	[SerializeField] private Button btnCanel;
	[SerializeField] private UnityEngine.Events.UnityAction<long> actionAccecp;
	[SerializeField] private UnityEngine.Events.UnityAction<long> actionCanel;
	private PopupBanbeReq uiBanbeReq;
	private UnityEngine.Events.UnityAction ActionRemove;
	private long id;
	private int index;
	public Image avatar;
	[SerializeField] private TextMeshProUGUI txtName;
	[SerializeField] private TextMeshProUGUI txtGiaToc;
	[SerializeField] private TextMeshProUGUI txtLevel;
	[SerializeField] private GameObject onlineStatus;
	/// <summary>
	/// Set by PopupBanbeReq when it makes the cell: the popup and its list kind (0 friend, 1 clan, 2 party).
	/// </summary>
	public PopupBanbeReq _popup;
	public int typeUI;

	/// <summary>
	/// Fills the cell for PopupBanbeReq, with the popup's accept and cancel actions.
	/// </summary>
	public void SetData(InfoCharacterPB infoData, UnityEngine.Events.UnityAction actionRemove)
	{
		// Passes the cell's stored index, not a new one, and reads the accept and cancel actions
		// from _popup, so _popup must be assigned before this call.
		LoadData(infoData, index, actionRemove, _popup.actionAccecp, _popup.actionCanel);
	}

	private void Start()
	{
		// Each button first sends the stored player id, then calls the remove callback.
		btnAccecp.onClick.AddListener(() =>
		{
			actionAccecp?.Invoke(id);
			ActionRemove?.Invoke();
		});
		btnCanel.onClick.AddListener(() =>
		{
			actionCanel?.Invoke(id);
			ActionRemove?.Invoke();
		});
	}

	public void LoadData(InfoCharacterPB infoData, int _index, UnityEngine.Events.UnityAction actionRemove,
		UnityEngine.Events.UnityAction<long> _actionAccecp, UnityEngine.Events.UnityAction<long> _actionCanel)
	{
		uiBanbeReq = UiManager.Instance.GetUiBanBeReq();
		this.ActionRemove = actionRemove;
		this.id = infoData.playerId;
		actionAccecp = _actionAccecp;
		actionCanel = _actionCanel;
		this.index = _index;
		txtName.text = infoData.Name;
		txtLevel.text = "" + infoData.Level;
		string giaToc = infoData.guildName ?? "";
		// Names longer than 8 characters keep their first 6 plus a dot, so "ABCDEFGHI" becomes
		// "ABCDEF."; names of 7 or 8 characters are shown whole.
		if (giaToc.Length > 8)
		{
			giaToc = giaToc.Substring(0, 6) + ".";
		}

		txtGiaToc.text = "" + giaToc;
		avatar.sprite = GlobalValue.GetSpriteFromCfg(GlobalValue.ListAvatarInfoCfg.Find(item => item.Key == infoData.Avatar).Value?.icon);
		// Only Online shows the indicator; every other status, including unknown values, hides it.
		switch (infoData.OnlineStatus)
		{
			case DataResponsePB.OnlineStatus.Online:
				onlineStatus.gameObject.SetActive(true);
				break;
			case DataResponsePB.OnlineStatus.Offline:
				onlineStatus.gameObject.SetActive(false);
				break;
			case DataResponsePB.OnlineStatus.Inactive:
				onlineStatus.gameObject.SetActive(false);
				break;
			default:
				onlineStatus.gameObject.SetActive(false);
				break;
		}
	}

	public void Onclick_remove()
	{
		this.gameObject.SetActive(false);
	}
}
