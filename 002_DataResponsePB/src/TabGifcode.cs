/*
 * Gift-code tab. Init creates the message list and wires the send button to pass the typed text to
 * NetworkManager.SendGiftCodeGet. Show registers SetUpData with the UiManager and Close removes
 * it. Each reply replaces the list and reloads the scroller, with one ItemGiftCode cell 100 units
 * high per message.
 */
#region UI

using System;
using DataResponsePB;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
#endregion

public class TabGifcode : PopupBase, IEnhancedScrollerDelegate
{
	[SerializeField]
	private TMP_InputField tmp_InputField;
	[SerializeField]
	private Button btnSend;
	[SerializeField]
	private Button btnShowGiftCode;
	[SerializeField]
	private GameObject popupCodeNow;
	#region Data
	SmallList<string> _data;
	public EnhancedScroller _scroller;

	#endregion

	#region Fields
	[SerializeField]
	private ItemGiftCode objClone;
	#endregion

	public override void Close()
	{
		base.Close();
		uiManager.RemoveHandleListCode(SetUpData);
	}

	public override void Dispose()
	{
		base.Dispose();
	}

	// Use this for initialization
	void Start()
	{
		btnShowGiftCode.onClick.AddListener(() => Application.OpenURL("https://www.facebook.com/examplefanpage/"));
	}

	public override void Init(UiManager _uiManager)
	{
		base.Init(_uiManager);
		this._data = new SmallList<string>();
		btnSend.onClick.AddListener(() => OnClcickSend(tmp_InputField.text));
	}

	public override void Show()
	{
		base.Show();
		uiManager.AddHandleListCode(SetUpData);
	}

	public void SetUpData(DataResponsePB.ListPBLongString pb)
	{
		popupCodeNow.SetActive(false);
		// Turning the object off and then on makes Unity run its disable and enable handlers
		// again, so it restarts even when it was already visible.
		popupCodeNow.SetActive(true);
		this._data.Clear();
		for(int i = 0; i < pb.Lists.Count; i++)
		{
			string mess = pb.Lists[i].Value;

			System.DateTime thisDate2 = System.DateTime.Now;
			string dayMonth = ((System.DateTime)thisDate2).ToLocalTime().ToString(" HH:mm , dd/MM/yyyy");


			// Each server message is a format string whose {0} becomes the current local time,
			// written as hours:minutes, day/month/year.
			string str = string.Format(mess, dayMonth);

			this._data.Add(str.ToString());
		}
		_scroller.Delegate = this;
		_scroller.ReloadData();
	}
	#region Server request

	private void OnClcickSend(string txt)
	{
		popupCodeNow.SetActive(true);
		// The object ends hidden until SetUpData turns it back on for the reply.
		popupCodeNow.SetActive(false);
		NetworkManager.Instance.SendGiftCodeGet(txt);
	}
	#endregion

	#region EnhancedUI
	public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
	{
		ItemGiftCode cellView = scroller.GetCellView(objClone) as ItemGiftCode;
		cellView.Init(_data[dataIndex]);
		return cellView;
	}

	public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
	{
		return 100;
	}

	public int GetNumberOfCells(EnhancedScroller scroller)
	{
		return _data.Count;
	}
	#endregion
}
