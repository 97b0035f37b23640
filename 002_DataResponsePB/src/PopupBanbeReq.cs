/*
 * Shows a scrollable list of pending requests and sends the player's accept or refuse choice for
 * each row through two callbacks. Init must run first: it creates the row list, makes this popup
 * the scroller's delegate and builds a hidden template row. Show connects accept to an ADD_FRIEND
 * send and refuse to a REMOVE_FRIEND send, each carrying the player's id. It also subscribes
 * LoadDataFriend to the uiManager's friend-request updates. Each Show* method records a typeUI
 * code that is copied into every row, adds its callbacks, loads rows from GameManager and
 * activates the popup. Dispose undoes the subscription and callbacks and destroys the scroller's
 * content.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;
using DataResponsePB;
using Newtonsoft.Json;
using Spine;
using Spine.Unity;

	public class PopupBanbeReq : PopupBase,IEnhancedScrollerDelegate
	{
		/// <summary>
		/// The scroller reads the number of rows from this list. LoadDataFriend refills it and
		/// RemovePlayer shrinks it.
		/// </summary>
		private SmallList<InfoCharacterPB> _dataPlayer;
		public EnhancedScroller _scroller;
	    /// <summary>
	    /// An inactive template that scroller.GetCellView uses to create or recycle rows.
	    /// </summary>
	    private FriendUiReqItem cellViewPrefab ;
		[SerializeField] private Button btnClose;
		/// <summary>
		/// The Show* methods append handlers with +=, so handlers pile up until Show resets them or
		/// Dispose strips them.
		/// </summary>
		[SerializeField] internal UnityAction<long> actionAccecp;
		[SerializeField] internal UnityAction<long> actionCanel;
		[SerializeField] private Button btnClose2;
		/// <summary>
		/// 0, 1 or 2, set by ShowBanBeReq, ShowGiaTocMemberReq and ShowPartyMemberReq, and handed
		/// to each row in GetCellView.
		/// </summary>
		private int typeUI =0;
		void Start()
		{
	      btnClose.onClick.AddListener(Close);
		  btnClose2.onClick.AddListener(Close);
		}
	    public override void Close()
	    {
		    // Instead of only hiding, this reopens the friend popup through uiManager with null
		    // and -1.
		    uiManager.OpenPopupFriend(null,-1);
	    }
		public override void Dispose()
		{
			uiManager.RemoveHandleUpdateListFriendReq(LoadDataFriend);
			if (actionAccecp != null)
			{
				// GetInvocationList returns an array copy, so removing each handler while looping
				// over it is allowed and leaves the delegate null.
				foreach (var action in actionAccecp.GetInvocationList())
				{
					actionAccecp -= action as UnityAction<long>;
				}
			}
			if (actionCanel != null)
			{
				foreach (var action in actionCanel.GetInvocationList())
				{
					actionCanel -= action as UnityAction<long>;
				}
			}
			// Any exception is swallowed so that teardown still completes if the content is
			// already gone.
			try
			{
				if (_scroller!=null && _scroller.scrollRect!=null)
				{
					 _scroller.scrollRect.content.DestroyAllChildren();
				}
			}
			catch
			{
				// ignored
			}
			
		}
		public override void Init(UiManager _uiManager)
		{
			base.Init(_uiManager);
			_dataPlayer = new SmallList<InfoCharacterPB>();
			_scroller.Delegate = this;
			cellViewPrefab= GameObject.Instantiate(Resources.Load<FriendUiReqItem>(StringConfig.Prefab_FriendUiReqItem));
			// Passing false keeps the template's local layout under the content transform.
			cellViewPrefab.transform.SetParent(_scroller.scrollRect.content.transform,false);
			cellViewPrefab.gameObject.SetActive(false);
		}
		public void LoadDataFriend(ListCharacterPB myFriendPB)
		{
			// The list is cleared first, so the rows always equal the latest list. A null list or
			// null Friends throws here.
			_dataPlayer.Clear();
			for (int i = 0; i < myFriendPB.Friends.Count; i++)
			{
				_dataPlayer.Add(myFriendPB.Friends[i]);
			}
			_scroller.ReloadData();
		}

		/// <summary>
		/// The friend requests: accepting adds the player as a friend (ADD_FRIEND), refusing removes
		/// the request (REMOVE_FRIEND); the list follows the server's (LIST_INVITE_FRIEND).
		/// </summary>
		public override void Show()
		{
			// Callbacks are reset before ShowBanBeReq adds new ones. Removing before adding keeps
			// LoadDataFriend subscribed at most once.
			actionAccecp = null;
			actionCanel = null;
			uiManager.RemoveHandleUpdateListFriendReq(LoadDataFriend);
			uiManager.AddHandleUpdateListFriendReq(LoadDataFriend);
			ShowBanBeReq(id => NetworkManager.Instance.SendOut(new PBLong { Value = id }, NetworkManager.GameServerTarget, CMDClient.ADD_FRIEND),
				id => NetworkManager.Instance.SendOut(new PBLong { Value = id }, NetworkManager.GameServerTarget, CMDClient.REMOVE_FRIEND));
		}
		public void ShowBanBeReq(UnityAction<long> _actionAccecp, UnityAction<long> _actionCanel)
		{
			this.typeUI = 0;
			actionAccecp += _actionAccecp;
			actionCanel += _actionCanel;
			LoadDataFriend(GameManager.Instance.FriendRequestPB);
			gameObject.SetActive(true);
		}
		public void ShowGiaTocMemberReq(UnityAction<long> _actionAccecp, UnityAction<long> _actionCanel)
		{
			this.typeUI = 1;
			actionAccecp += _actionAccecp;
			actionCanel += _actionCanel;
			// The stored JSON is deserialized again on every call, so rows reflect the string held
			// at that moment.
			LoadDataFriend( JsonConvert.DeserializeObject<ListCharacterPB>(GameManager.Instance.DataPlayerRequestGiaTocJson));
			gameObject.SetActive(true);
		}
		public void ShowPartyMemberReq(UnityAction<long> _actionAccecp, UnityAction<long> _actionCanel)
		{
			this.typeUI = 2;
			actionAccecp += _actionAccecp;
			actionCanel += _actionCanel;
			LoadDataFriend( JsonConvert.DeserializeObject<ListCharacterPB>(GameManager.Instance.DataPlayerRequestPartyJson));
			gameObject.SetActive(true);
		}
		public  void RemovePlayer(int index)
		{
			// An out-of-range index removes nothing, but the scroller still reloads.
			if(_dataPlayer.Count>index) _dataPlayer.RemoveAt(index);
			_scroller.ReloadData();
		}
		#region IEnhancedScrollerDelegate Methods

		
		public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
		{
			FriendUiReqItem cellView = new FriendUiReqItem();
			cellView = scroller.GetCellView(cellViewPrefab) as FriendUiReqItem;
			cellView.name = "PopupCellParenting " + cellIndex;
			cellView._popup = this;
			cellView.typeUI = typeUI;
			cellView.SetData(_dataPlayer[dataIndex], () =>
			{
				RemovePlayer(cellIndex);
			});
			return cellView;
		}
		public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
		{
			// Every row is 130 units tall.
			return 130;
		}
		public int GetNumberOfCells(EnhancedScroller scroller)
		{
			return _dataPlayer.Count;
		}

		#endregion
		
	}
