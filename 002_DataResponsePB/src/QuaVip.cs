/*
 * Lists the VIP gold-bar milestones. Init subscribes OnVipDataReceived to GameManager's VIP
 * updates and Dispose unsubscribes it, while each Show sends a VIP_DATA request. The reply carries
 * the player's progress, the ids of claimed milestones and the milestone config as a JSON array.
 * GenerateItems then rebuilds one QuaVipItemUI row per milestone.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Collections.Generic;
using DataResponsePB;				
using Newtonsoft.Json;

public class QuaVip : PopupBase
{
    // ---- THỎI VÀNG VIP ----
    [Header("Prefab")]
    [SerializeField] private QuaVipItemUI vipItemPrefab;

    [Header("Parent")]
    [SerializeField] private Transform contentParent;

    private long currentThoiVang = 0;
    private List<int> listDaNhan;
    private List<QuaVipThoiVangJson> configs;
    private List<QuaVipItemUI> spawnedItems = new List<QuaVipItemUI>();
	
	public override void Close()
    {
        base.Close();
    }

    public override void Dispose()
    {
        base.Dispose();
        GameManager.Instance.RemoveSub_VIP(OnVipDataReceived);
    }

    public override void Init(UiManager _uiManager)
    {
        base.Init(_uiManager);

		GameManager.Instance.AddSub_VIP(OnVipDataReceived);
	}

    public override void Show()
    {
        base.Show();    
		// The reply (VipDataPB) comes back through GameManager's VIP subscription and rebuilds the
		// list in OnVipDataReceived.
		NetworkManager.Instance.SendOut(5, CMDClient.VIP_DATA);
	}

	public void OnVipDataReceived(DataResponsePB.VipDataPB pb)
	{
		// Progress is the gold bars topped up, as the reply gives it.
		currentThoiVang = pb.thoiVangNap;

		// Milestones already claimed
		listDaNhan = new List<int>();
		if (pb.listQuaVipThoiVangNhans != null)
		{
			listDaNhan.AddRange(pb.listQuaVipThoiVangNhans);
		}

		// Parse config từ JSON string
		// VD: "[{"id":1,"thoiVang":5000,"gifts":[{"item_id":27,"value":100}]},...]"
		try
		{
			// The array has no enclosing object, so it is wrapped as {"items":[...]} to match
			// QuaVipListWrapper. A null items array makes the List constructor throw, which lands
			// in the catch below.
			string wrapped = "{\"items\":" + pb.dataJson + "}";
			var wrapper    = JsonConvert.DeserializeObject<QuaVipListWrapper>(wrapped);
			configs        = new List<QuaVipThoiVangJson>(wrapper.items);
		}
		catch (Exception e)
		{
			Debug.LogError($"[QuaVip] Parse lỗi: {e.Message}");
			// Returning here keeps the old rows, although currentThoiVang and listDaNhan already
			// hold the new reply.
			return;
		}
		GenerateItems();
	}

	private void GenerateItems()
	{
		// Rows from the previous reply are destroyed first, so repeated replies do not stack
		// duplicate rows.
		foreach (var item in spawnedItems)
			Destroy(item.gameObject);
		spawnedItems.Clear();

		foreach (var cfg in configs)
		{
			bool daNhan  = listDaNhan != null && listDaNhan.Contains(cfg.id);
			// A milestone is reachable once progress meets its threshold: 5000 bars against a 5000
			// threshold qualifies, but 4999 does not.
			bool duDieu  = currentThoiVang >= cfg.thoiVang;

			QuaVipItemUI item = Instantiate(vipItemPrefab, contentParent);
			item.Setup(cfg, currentThoiVang, daNhan, duDieu, OnClickNhanQua);
			spawnedItems.Add(item);
		}
	}

	// ---- Khi user bấm Nhận ----
	private void OnClickNhanQua(int mocId)
	{
		Debug.Log($"[QuaVip] Nhận mốc {mocId} Thỏi Vàng");
	}
}
