/*
 * Shows a disciple's skills in a popup. Show(DeTuData) stores the disciple and then fills the
 * active-skill slots from its listSkillActive. reloadDataBiThuat rebuilds the skill icons, putting
 * each skill into the active or the passive container according to its type. SetupDataNhanThuat
 * works out which node slot is selected from the skill-tree state and refreshes every slot.
 * currentDeTuData must be set through Show(DeTuData) or UpdateData before the parameterless Show
 * runs, because Show reads listSkillActive from it.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class UeThoNhanThuat : PopupBase
{
	/// <summary>
	/// Assigned by Show(DeTuData) and UpdateData, and read by Show when it fills the slots.
	/// </summary>
	private DeTuData currentDeTuData;

	[SerializeField]
	private GameObject tabChuDong;

	[SerializeField]
	private GameObject tabBiDong;

	[SerializeField]
	private List<ItemIconNhanThuatUI> itemIconBIThuatUis;

	/// <summary>
	/// Icons created under contentChuDong by reloadDataBiThuat; this popup destroys them on the
	/// next reload.
	/// </summary>
	public List<ItemIconBiThuatDeTuUI> itemChuDongs = new List<ItemIconBiThuatDeTuUI>();

	/// <summary>
	/// Keyed by SkillProperties.IndexSkill, so a list passed to reloadDataBiThuat holding two
	/// passive skills with the same IndexSkill makes Dictionary.Add throw.
	/// </summary>
	public Dictionary<int, ItemIconBiThuatDeTuUI> itemBiDongs = new Dictionary<int, ItemIconBiThuatDeTuUI>();

	public Transform contentChuDong;

	public Transform contentBiDong;

	[SerializeField]
	private GameObject itemIconBiThuatUiPrefabs;

	[SerializeField]
	private Transform contentNhanThuat;

	[SerializeField]
	private List<ItemIconNhanThuatDeTuUI> itemIconNhanThuatUis;

	private GameObject itemIconNhanThuatUiPrefabs;

	private void Onclick_ShowChuDong()
	{
	}

	private void Onclick_ShowBiDong()
	{
	}

	public override void Close()
	{
		base.Close();
	}

	public override void Dispose()
	{
	}

	public override void Init(UiManager _uiManager)
	{
		base.Init(_uiManager);
	}

	private void ApplyOpenSkillLabels()
	{
	}

	private void EnsureNhanThuatSlotCount(int count)
	{
	}

	/// <summary>
	/// Shows the disciple's active skills (-1: an empty slot), with their rows from the skill table.
	/// </summary>
	public override void Show()
	{
		base.Show();
		for (int i = 0; i < itemIconNhanThuatUis.Count; i++)
		{
			// Slots past the end of listSkillActive get -1 and are hidden; for example, with three
			// slots and listSkillActive [12, 7], slot 2 is hidden.
			int idSkill = i < currentDeTuData.listSkillActive.Count ? currentDeTuData.listSkillActive[i] : -1;
			itemIconNhanThuatUis[i].gameObject.SetActive(idSkill != -1);
			// When the skill table has no row for the id, a SkillProperties holding only IdSkill
			// is passed, so the slot is still set up.
			if (idSkill != -1)
				itemIconNhanThuatUis[i].Setup(uiManager, GameManager.Instance.GetSkillAttackDataById(idSkill) ?? new SkillProperties { IdSkill = idSkill });
		}
	}

	public void UpdateData(DeTuData deTuData)
	{
		currentDeTuData = deTuData;
		SetupChiSoNoitai();
	}

	private void SetupChiSoNoitai()
	{
	}

	public void Show(DeTuData deTuData)
	{
		currentDeTuData = deTuData;
		Show();
	}

	public void LoadDataBiThuat()
	{
	}

	/// <summary>
	/// Old icons are destroyed first so that repeated reloads do not pile up; Destroy only takes
	/// effect at the end of the frame, but the lists are cleared at once.
	/// </summary>
	public void reloadDataBiThuat(List<SkillProperties> listdata)
	{
		for (int i = 0; i < itemChuDongs.Count; i++)
		{
			Object.Destroy(itemChuDongs[i].gameObject);
		}
		foreach (ItemIconBiThuatDeTuUI itemBiDong in itemBiDongs.Values)
		{
			Object.Destroy(itemBiDong.gameObject);
		}
		itemChuDongs.Clear();
		itemBiDongs.Clear();
		for (int k = 0; k < listdata.Count; k++)
		{
			SkillProperties skillProperties = listdata[k];
			// The type comes from baseValue cast to int; any type other than
			// TYPE_BI_THUAT_CHU_DONG goes to the passive container.
			if (Utilities.GetBiThuatType((int)skillProperties.baseValue) == Const.TYPE_BI_THUAT_CHU_DONG)
			{
				GameObject gameObject = Object.Instantiate(itemIconBiThuatUiPrefabs, contentChuDong.transform, false);
				ItemIconBiThuatDeTuUI component = gameObject.GetComponent<ItemIconBiThuatDeTuUI>();
				itemChuDongs.Add(component);
				component.UpdateData(skillProperties);
			}
			else
			{
				GameObject gameObject2 = Object.Instantiate(itemIconBiThuatUiPrefabs, contentBiDong.transform, false);
				ItemIconBiThuatDeTuUI component2 = gameObject2.GetComponent<ItemIconBiThuatDeTuUI>();
				itemBiDongs.Add(skillProperties.IndexSkill, component2);
				component2.UpdateData(skillProperties);
			}
		}
		// Distribute runs after every icon has been instantiated, so the layout includes all of
		// them.
		contentChuDong.GetComponent<Distributor>().Distribute();
		contentBiDong.GetComponent<Distributor>().Distribute();
	}

	public void SetupDataNhanThuat(TreeSkilData treeSkilData)
	{
		EnsureNhanThuatSlotCount(treeSkilData.maxNode);
		int num = -1;
		// Both branches test the same first three cases; only the last differs. With 4 nodes it
		// needs nodes 1–3 checked and selects slot 3; otherwise it needs nodes 1–4 checked and
		// selects slot 4. For example, currentNode 1 and currentStart [1, 2] selects slot 1, and
		// num stays -1 when nothing matches.
		if (treeSkilData.maxNode == 4)
		{
			if (treeSkilData.currentNode == 1 && treeSkilData.currentStart[0] == 1 && treeSkilData.currentStart[1] == 1)
			{
				num = 0;
			}
			else if (treeSkilData.currentNode == 1 && treeSkilData.currentStart[0] == 1)
			{
				num = 1;
			}
			else if (treeSkilData.currentNode == 1 && treeSkilData.currentStart[0] == 2)
			{
				num = 2;
			}
			else if (treeSkilData.nodeInfo1.IsCheck == IdNodeIsCheck.IsCheckTrue && treeSkilData.nodeInfo2.IsCheck == IdNodeIsCheck.IsCheckTrue && treeSkilData.nodeInfo3.IsCheck == IdNodeIsCheck.IsCheckTrue)
			{
				num = 3;
			}
		}
		else
		{
			if (treeSkilData.currentNode == 1 && treeSkilData.currentStart[0] == 1 && treeSkilData.currentStart[1] == 1)
			{
				num = 0;
			}
			else if (treeSkilData.currentNode == 1 && treeSkilData.currentStart[0] == 1)
			{
				num = 1;
			}
			else if (treeSkilData.currentNode == 1 && treeSkilData.currentStart[0] == 2)
			{
				num = 2;
			}
			else if (treeSkilData.nodeInfo1.IsCheck == IdNodeIsCheck.IsCheckTrue && treeSkilData.nodeInfo2.IsCheck == IdNodeIsCheck.IsCheckTrue && treeSkilData.nodeInfo3.IsCheck == IdNodeIsCheck.IsCheckTrue && treeSkilData.nodeInfo4.IsCheck == IdNodeIsCheck.IsCheckTrue)
			{
				num = 4;
			}
		}
		// Only the selected slot gets OnInit, and it runs before UpdateDataWithTreeSkiInfo;
		// tabChuyenTong is shown on every slot that is not selected.
		for (int i = 0; i < itemIconNhanThuatUis.Count; i++)
		{
			ItemIconNhanThuatDeTuUI itemIconNhanThuatDeTuUI = itemIconNhanThuatUis[i];
			if (i == num)
			{
				itemIconNhanThuatDeTuUI.isSelect = true;
				itemIconNhanThuatDeTuUI.OnInit();
			}
			else
			{
				itemIconNhanThuatDeTuUI.isSelect = false;
			}
			itemIconNhanThuatDeTuUI.UpdateDataWithTreeSkiInfo(treeSkilData);
			itemIconNhanThuatDeTuUI.tabChuyenTong.SetActive(!itemIconNhanThuatDeTuUI.isSelect);
		}
	}

	public void SetupData(TreeSkilData treeSkilData, SkillProperties skillProperties)
	{
	}
}
