/*
 * Draws one check-in day as a scroller cell. SetData writes the title, hides one child object for
 * that day and fills the gift slots. The collect button sends the row's id to the game server.
 */
using System.Collections.Generic;
using DataResponsePB;
using DG.Tweening;
using EnhancedUI.EnhancedScroller;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ItemDiemDanh : EnhancedScrollerCellView
{
	[SerializeField]
	private Image icon;
	[SerializeField]
	private TextMeshProUGUI title;
	[SerializeField]
	private TextMeshProUGUI valueContent;
	[SerializeField]
	private Image fillImg;
	[SerializeField]
	private List<ItemSlotUI> slots;

	[SerializeField]
	private Button btnCollect;
	[SerializeField]
	private GameObject colectedObj;
	[SerializeField]
	private GameObject objBarTT;
	private int id;
	private GameObject hiddenChild;
	DiemDanhJson DiemDanh_Json;

	private void Start()
	{
		btnCollect.onClick.AddListener(OnClick_Get);
	}
	public void SetData(DiemDanhJson _DiemDanhJson, int dayCollect = 0, bool isColected = false)
	{
		DiemDanh_Json = _DiemDanhJson;
		id = DiemDanh_Json.id;
		title.text = "Ngày " + (id + 1);
		colectedObj.SetActive(isColected);

		// Set quà
		if(hiddenChild != null)
		{
			// The scroller reuses cells for other rows, so the child hidden for the previous day
			// is shown again before a new one is hidden.
			hiddenChild.SetActive(true);
			hiddenChild = null;
		}
		switch(id)
		{
			// Day ids 0 to 6 hide child id+1: day 2 hides child 3 and is titled "Ngày 3". Any
			// other id hides nothing and is replaced by 5, which is the value OnClick_Get then
			// sends.
			case < 0:
			case > 6:
			id = 5;
			break;
			default:
			hiddenChild = transform.GetChild(id + 1).gameObject;
			hiddenChild.SetActive(false);
			break;
		}

		if(_DiemDanhJson.gift != null)
		{
			for(int i = 0; i < this.slots.Count; i++)
			{
				// Slot i is shown only when the day has more than i gifts, so slots beyond the
				// gift count stay hidden.
				this.slots[i].gameObject.SetActive(_DiemDanhJson.gift.Length > i);

				if(_DiemDanhJson.gift != null)
				{
					if(_DiemDanhJson.gift.Length > i)
					{
						this.slots[i].InitShowSmallInfo(_DiemDanhJson.gift[i].infoId, _DiemDanhJson.gift[i].number);
					}
				}
			}
		}
	}

	/// <summary>
	/// Checks in for this row's day (INFO_DIEM_DANH with the day id); the server's answer comes back
	/// to DiemDanh.Setupdate.
	/// </summary>
	public void OnClick_Get()
	{
		NetworkManager.Instance.SendOut(new PBInt { Value = id }, NetworkManager.GameServerTarget, CMDClient.INFO_DIEM_DANH);
	}
}
