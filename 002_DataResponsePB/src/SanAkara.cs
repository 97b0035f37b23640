/*
 * Three popups show world-boss slots set up in the inspector as BossInfoUi entries and merge them
 * with server boss data held by GameManager.Instance. Init attaches the header and back listeners
 * and runs SetupData to number the slots and pick a header once per player. When BossData exists,
 * Init then runs UpdateInfoDataBoss, which pairs server bosses with slots by index, takes spinId
 * from MapBoss.listMap and appends slot gifts to the server item lists in place. Show refreshes
 * the last-kill text and the first two item slots, and FixedUpdate draws a minutes:seconds
 * countdown. Header buttons share one selection through lastbtnHeader, and a stored PlayerPrefs
 * key limits the automatic header choice to a single run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Per-slot data set in the Unity inspector and filled in at runtime: SetupData sets id,
/// UpdateInfoDataBoss sets bossId and spinId, and SetupThongTin copies name, time and mapName to
/// the labels.
/// </summary>
[Serializable]
public class BossInfoUi
{
	public int id;

	/// <summary>
	/// Zero means unset, and SetupThongTin replaces 0 with 1 before using it.
	/// </summary>
	public int spinId;

	/// <summary>
	/// Reset to 0 at the start of each UpdateInfoDataBoss, and set only when the server's boss for
	/// this slot index also appears in MapBoss.listMap.
	/// </summary>
	public int bossId;

	public string name;

	public string time;

	public int level;

	public string mapName;

	public float sizeScale = 0.6f;

	/// <summary>
	/// UpdateInfoDataBoss appends these gifts to the matching server entry's lstItemId, with slot i
	/// feeding server entry i.
	/// </summary>
	public giftJson[] listGiftDieRandom;

	// The boss map this slot shows (renew time) and the last boss map chosen to join.
	public MapBossData mapboss;

	public MapBossData lastboss;
}
/// <summary>
/// Unlike the two popups below, it shows slot details on Show when there is no StartMenuManager
/// instance, and its join button sends a teleport request.
/// </summary>
public class SanAkara : PopupBase
{
	/// <summary>
	/// The header button currently disabled as the selection, or null until the first header click.
	/// </summary>
	private Button lastbtnHeader;

	[SerializeField]
	private List<Button> listBtnHeader;

	[SerializeField]
	private List<BossInfoUi> bossInfoUis;

	[SerializeField]
	private List<ItemSlotUI> itemSlotUI;

	[SerializeField]
	private Spine.Unity.SkeletonGraphic spineMainChar;

	[SerializeField]
	private TMPro.TextMeshProUGUI txtLastKill;

	[SerializeField]
	private TMPro.TextMeshProUGUI txtName;

	[SerializeField]
	private TMPro.TextMeshProUGUI txtTime;

	[SerializeField]
	private TMPro.TextMeshProUGUI txtMap;

	[SerializeField]
	private GameObject btnPrefabs;

	[SerializeField]
	private Transform btnContent;

	[SerializeField]
	private Transform conteninfo;

	/// <summary>
	/// Seconds left on the countdown that FixedUpdate draws. Init sets it to 0, and at 0
	/// FixedUpdate leaves the label alone.
	/// </summary>
	private float timeRenew;

	[SerializeField]
	private TMPro.TextMeshProUGUI txtTimeReNew;

	[SerializeField]
	private GameObject parentbtnJoinMapBoss;

	[SerializeField]
	private Button btnJoinMapBoss;

	/// <summary>
	/// The slot whose bossId the join button sends. Init points it at the first slot, and the
	/// two-argument SetupThongTin replaces it.
	/// </summary>
	private BossInfoUi curentBossInfoUi;

	[SerializeField]
	private Button onBack;

	private void FixedUpdate()
	{
		// The countdown drops twice as fast as fixed time passes, and it is decremented before
		// formatting. With 125.4 left and a 0.02 fixed step it becomes 125.36, which gives 2
		// minutes and 5 seconds, shown as 02:05.
		if (timeRenew > 0f)
		{
			timeRenew -= Time.fixedDeltaTime * 2f;
			int num = (int)(timeRenew / 60f);
			int num2 = (int)(timeRenew % 60f);
			string text = StringConfig.GetString("ThountinhAiduocAkarathugiaionggiungthihoi");
			txtTimeReNew.text = text + "\n" + $"{num:D2}:{num2:D2}";
		}
		else if (timeRenew < 0f)
		{
			// When the countdown passes below zero it is clamped to 0 and the label is cleared. At
			// exactly 0 neither branch runs, so the label is cleared only once.
			timeRenew = 0f;
			txtTimeReNew.text = "";
		}
	}

	public override void Close()
	{
		base.Close();
	}

	public override void Dispose()
	{
		foreach (ItemSlotUI item in itemSlotUI)
		{
			item.Dispose();
		}
	}

	public override void Init(UiManager _uiManager)
	{
		base.Init(_uiManager);
		// The listeners must be attached before SetupData, because setlaytou inside it invokes a
		// header button's onClick and relies on OnClick_Header_Btn already being attached. Each
		// iteration captures its own item, so each listener passes its own button.
		foreach (Button item in listBtnHeader)
		{
			item.onClick.AddListener(delegate
			{
				OnClick_Header_Btn(item);
			});
		}
		// Page 0 gives ids to slots 0 to 5 and sets up the header labels and markers.
		SetupData(0);
		txtLastKill.text = "";
		if (GameManager.Instance.BossData != null)
		{
			// Merges the current server boss data into the slots, and also edits that shared
			// BossData object in place.
			UpdateInfoDataBoss(GameManager.Instance.BossData);
		}
		CloseAllTab();
		// SetupData already ran this, and by now the PlayerPrefs key is stored, so this call does
		// nothing.
		setlaytou();
		onBack.onClick.AddListener(delegate
		{
			Close();
		});
		timeRenew = 0f;
		// Default target for the join button until the two-argument SetupThongTin picks another
		// slot; at least one slot is needed.
		curentBossInfoUi = bossInfoUis[0];
		if (btnJoinMapBoss != null)
		{
			// Clearing first keeps a repeated Init from stacking several join handlers.
			btnJoinMapBoss.onClick.RemoveAllListeners();
			btnJoinMapBoss.onClick.AddListener(OnClick_JOinBoss);
		}
	}

	private void OnClick_JOinBoss()
	{
		// Sends the selected slot's bossId, which stays 0 when UpdateInfoDataBoss found no map for
		// that slot.
		GameManager.Instance.SendTeleMapBoss(this.curentBossInfoUi.bossId);
	}

	public override void Show()
	{
		base.Show();
		// The single argument 0 arrives as a one-element params array, so this takes the
		// lookup-by-id branch for the slot whose id is 0, not the empty-argument branch.
		if (StartMenuManager.Instance == null)
		{
			SetupThongTin(0);
		}
		// With no BossData the null-conditional yields null for the label.
		txtLastKill.text = GameManager.Instance.BossData?.lastKill;
		// At least two item slots are needed.
		itemSlotUI[0].Setup();
		itemSlotUI[1].Setup();
	}

	/// <summary>
	/// Keeps one header disabled at a time: the previous one is re-enabled and the clicked one is
	/// disabled. If the already-selected button is invoked, it is re-enabled and then disabled, so
	/// it stays selected.
	/// </summary>
	public void OnClick_Header_Btn(Button btn)
	{
		if (lastbtnHeader != null)
		{
			lastbtnHeader.interactable = true;
		}
		btn.interactable = false;
		lastbtnHeader = btn;
	}

	public void CloseAllTab()
	{
	}

	/// <summary>
	/// Server entry j is paired with slot j by index, so bossInfoUis needs at least as many slots
	/// as lstItemBossRandom has entries.
	/// </summary>
	public void UpdateInfoDataBoss(DataResponsePB.BossWordlInfoPB pb)
	{
		List<BossButtonInfo> lstItemBossRandom = pb.lstItemBossRandom;
		// Clearing first means a slot with no match this round keeps bossId 0 instead of an old
		// id.
		for (int i = 0; i < bossInfoUis.Count; i++)
		{
			bossInfoUis[i].bossId = 0;
		}
		for (int j = 0; j < lstItemBossRandom.Count; j++)
		{
			// The slot's configured gifts go onto the server entry's item list. That list belongs
			// to the received pb, so the added gifts stay on it after this call.
			foreach (giftJson item in bossInfoUis[j].listGiftDieRandom)
			{
				BossButtonInfo bossButtonInfo = new BossButtonInfo
				{
					id = item.item,
					itemId = item.itemid,
					ratio = item.w
				};
				lstItemBossRandom[j].lstItemId.Add(bossButtonInfo);
			}
			// When several maps carry the same bossId, the last match decides spinId.
			for (int k = 0; k < GameManager.Instance.MapBoss.listMap.Count; k++)
			{
				if (GameManager.Instance.MapBoss.listMap[k].bossId == lstItemBossRandom[j].bossId)
				{
					bossInfoUis[j].bossId = lstItemBossRandom[j].bossId;
					bossInfoUis[j].spinId = GameManager.Instance.MapBoss.listMap[k].spinId;
				}
			}
			// Runs once for each server entry with its index j, whether or not a map matched.
			SnapShotManager.checkspionis(pb.spoiler003, 6, j);
		}
		// For each bonus boss that has a map, every slot now holding that bossId is passed by
		// index. A boss listed on two maps makes the call twice for the same slot.
		for (int l = 0; l < pb.lsBonus.Count; l++)
		{
			for (int m = 0; m < GameManager.Instance.MapBoss.listMap.Count; m++)
			{
				if (GameManager.Instance.MapBoss.listMap[m].bossId == pb.lsBonus[l].bossId)
				{
					for (int n = 0; n < bossInfoUis.Count; n++)
					{
						if (bossInfoUis[n].bossId == pb.lsBonus[l].bossId)
						{
							SnapShotManager.checkspionis(pb.spoiler011, 6, n);
						}
					}
				}
			}
		}
		List<BossButtonInfo> lstItemRarely = pb.lstItemRarely;
		// Reverses each rarely-item list in place, so two calls on the same pb bring back the
		// first order.
		for (int num2 = 0; num2 < lstItemRarely.Count; num2++)
		{
			lstItemRarely[num2].lstItemId.Reverse();
		}
	}

	/// <summary>
	/// The argument count picks the mode: none shows the defaults and skeleton 1, one is a slot id,
	/// and two are an enemy id and a slot id. Each mode first resets the three labels, and three or
	/// more arguments change nothing.
	/// </summary>
	public void SetupThongTin(params object[] args)
	{
		if (args.Length == 0)
		{
			txtName.text = StringConfig.GetString("0");
			txtTime.text = StringConfig.GetString("0");
			txtMap.text = StringConfig.GetString("0");
			SpineUtils.SetCharacterSkeletonGraphic(this.spineMainChar, 1, 2, "", 1);
		}
		else if (args.Length == 1)
		{
			txtName.text = StringConfig.GetString("0");
			txtTime.text = StringConfig.GetString("0");
			txtMap.text = StringConfig.GetString("0");
			// args[0] is parsed through its string form, so both an int and a numeric string work;
			// a non-numeric value makes int.Parse throw.
			int id = int.Parse(args[0].ToString());
			BossInfoUi bossInfoUi = bossInfoUis.Find((BossInfoUi a) => a.id == id);
			if (bossInfoUi != null)
			{
				txtName.text = bossInfoUi.name;
				txtTime.text = bossInfoUi.time;
				txtMap.text = bossInfoUi.mapName;
				// An unset spinId is treated as 1, and the 1 is written back to the slot.
				if (bossInfoUi.spinId == 0)
				{
					bossInfoUi.spinId = 1;
				}
				SpineUtils.SetCharacterSkeletonGraphic(this.spineMainChar, bossInfoUi.spinId, 2, "", 1);
			}
			else
			{
				// No slot has that id, so the labels keep their defaults and skeleton 1 is shown.
				SpineUtils.SetCharacterSkeletonGraphic(this.spineMainChar, 1, 2, "", 1);
			}
		}
		else if (args.Length == 2)
		{
			txtName.text = StringConfig.GetString("0");
			txtTime.text = StringConfig.GetString("0");
			txtMap.text = StringConfig.GetString("0");
			int _mobID = int.Parse(args[0].ToString());
			// Find returns null when no character has this id, and reading spinId then throws.
			int id2 = GameManager.Instance.GetEnemyInfos().Find((DataResponsePB.EnemyInfoPB r) => r.Id == _mobID).spinId;
			// Replaces the join target with the first slot whose id matches the second argument,
			// or with null if none does.
			curentBossInfoUi = bossInfoUis.Find((BossInfoUi a) => a.id == int.Parse(args[1].ToString()));
			if (curentBossInfoUi != null)
			{
				txtName.text = curentBossInfoUi.name;
				txtTime.text = curentBossInfoUi.time;
				txtMap.text = curentBossInfoUi.mapName;
				// The slot's spinId is still set to 1 when unset, but the skeleton below uses the
				// enemy's spinId, id2.
				if (curentBossInfoUi.spinId == 0)
				{
					curentBossInfoUi.spinId = 1;
				}
				SpineUtils.SetCharacterSkeletonGraphic(this.spineMainChar, id2, 2, "", 1);
			}
		}
	}

	/// <summary>
	/// Sets the three header labels from StringConfig and shows each button's child named spa only
	/// when that button's isspoil check passes. It needs three header buttons, each with a Text
	/// child and a child named spa.
	/// </summary>
	private void SetupBtnName()
	{
		listBtnHeader[0].GetComponentInChildren<Text>(true).text = StringConfig.GetString("TimK");
		listBtnHeader[1].GetComponentInChildren<Text>(true).text = StringConfig.GetString("Epayan");
		listBtnHeader[2].GetComponentInChildren<Text>(true).text = StringConfig.GetString("HiVng");
		// All markers are hidden first, so each one ends up matching only its current check.
		listBtnHeader[0].transform.Find("spa").gameObject.SetActive(value: false);
		listBtnHeader[1].transform.Find("spa").gameObject.SetActive(value: false);
		listBtnHeader[2].transform.Find("spa").gameObject.SetActive(value: false);
		if (SnapShotManager.isspoil(32100))
		{
			listBtnHeader[0].transform.Find("spa").gameObject.SetActive(value: true);
		}
		if (SnapShotManager.isspoil(32500))
		{
			listBtnHeader[1].transform.Find("spa").gameObject.SetActive(value: true);
		}
		if (SnapShotManager.isspoil(33100))
		{
			listBtnHeader[2].transform.Find("spa").gameObject.SetActive(value: true);
		}
	}

	/// <summary>
	/// Runs once per player id on this device. Without the stored key it picks a header from the
	/// character value (1 gives header 0, 3 gives header 1, 2 gives header 2, and any other value
	/// gives none) and then stores the key.
	/// </summary>
	private void setlaytou()
	{
		if (!PlayerPrefs.HasKey(GamePref.AUTO_CHANGE_ATTRIBUTE_KEY_NEW + GameManager.Instance.GetMyId()))
		{
			int attribute_key = (int)GameManager.Instance.GetMyCharacter();
			if (attribute_key == 3)
			{
				listBtnHeader[1].onClick.Invoke();
			}
			else if (attribute_key == 1)
			{
				listBtnHeader[0].onClick.Invoke();
			}
			else if (attribute_key == 2)
			{
				listBtnHeader[2].onClick.Invoke();
			}
			// The key is written even when no header was chosen, so later calls never try again.
			PlayerPrefs.SetInt(GamePref.AUTO_CHANGE_ATTRIBUTE_KEY_NEW + GameManager.Instance.GetMyId(), 1);
		}
	}

	/// <summary>
	/// Gives six consecutive slots their ids. With more than six slots, count is a page number, so
	/// count 1 covers slots 6 to 11 with ids 6 to 11. With six or fewer slots, count is used as a
	/// raw offset. The slot count must reach count + 6.
	/// </summary>
	public void SetupData(int count)
	{
		if (bossInfoUis.Count > 6)
		{
			count *= 6;
		}
		int num = 6;
		for (int i = 0; i < num; i++)
		{
			bossInfoUis[i + count].id = i + count;
			// When this check passes, ids restart at 0 on every page. Page 0's slots also carry
			// ids 0 to 5, so a Find by id in SetupThongTin returns the earlier slot.
			if (SnapShotManager.isspoil(32203))
			{
				bossInfoUis[i + count].id = i;
			}
		}
		// Shows slot 0's details through the one-argument branch.
		SetupThongTin(0);
		SetupBtnName();
		setlaytou();
	}
}
/// <summary>
/// Same layout as SanAkara, but Show and SetupData do not call SetupThongTin, and
/// UpdateInfoDataBoss adds one more entry per server boss, built from the slot's first gift.
/// </summary>
public class SanBoss : PopupBase
{
	private const int MaTang98BossId = 414;

	private Button lastbtnHeader;

	[SerializeField]
	private List<Button> listBtnHeader;

	[SerializeField]
	private List<BossInfoUi> bossInfoUis;

	[SerializeField]
	private List<ItemSlotUI> itemSlotUI;

	[SerializeField]
	private Spine.Unity.SkeletonGraphic spineMainChar;

	[SerializeField]
	private TMPro.TextMeshProUGUI txtLastKill;

	[SerializeField]
	private TMPro.TextMeshProUGUI txtName;

	[SerializeField]
	private TMPro.TextMeshProUGUI txtTime;

	[SerializeField]
	private TMPro.TextMeshProUGUI txtMap;

	[SerializeField]
	private GameObject btnPrefabs;

	[SerializeField]
	private Transform btnContent;

	[SerializeField]
	private Transform conteninfo;

	private float timeRenew;

	[SerializeField]
	private TMPro.TextMeshProUGUI txtTimeReNew;

	[SerializeField]
	private GameObject parentbtnJoinMapBoss;

	[SerializeField]
	private Button btnJoinMapBoss;

	private BossInfoUi curentBossInfoUi;

	[SerializeField]
	private Button onBack;

	/// <summary>
	/// Same countdown as in SanAkara: it runs at twice the fixed-step rate and is formatted as
	/// minutes and seconds.
	/// </summary>
	private void FixedUpdate()
	{
		if (timeRenew > 0f)
		{
			timeRenew -= Time.fixedDeltaTime * 2f;
			int num = (int)(timeRenew / 60f);
			int num2 = (int)(timeRenew % 60f);
			string text = StringConfig.GetString("ThountinhAiduocAkarathugiaionggiungthihoi");
			txtTimeReNew.text = text + "\n" + $"{num:D2}:{num2:D2}";
		}
		else if (timeRenew < 0f)
		{
			timeRenew = 0f;
			txtTimeReNew.text = "";
		}
	}

	public override void Close()
	{
		base.Close();
	}

	public override void Dispose()
	{
		foreach (ItemSlotUI item in itemSlotUI)
		{
			item.Dispose();
		}
	}

	public override void Init(UiManager _uiManager)
	{
		base.Init(_uiManager);
		// Attached before SetupData for the same reason as in SanAkara: setlaytou invokes a
		// header's onClick.
		foreach (Button item in listBtnHeader)
		{
			item.onClick.AddListener(delegate
			{
				OnClick_Header_Btn(item);
			});
		}
		SetupData(0);
		txtLastKill.text = "";
		if (GameManager.Instance.BossData != null)
		{
			UpdateInfoDataBoss(GameManager.Instance.BossData);
		}
		CloseAllTab();
		// Does nothing here because SetupData already stored the key.
		setlaytou();
		onBack.onClick.AddListener(delegate
		{
			Close();
		});
		timeRenew = 0f;
		curentBossInfoUi = bossInfoUis[0];
		if (btnJoinMapBoss != null)
		{
			btnJoinMapBoss.onClick.RemoveAllListeners();
			btnJoinMapBoss.onClick.AddListener(OnClick_JOinBoss);
		}
	}

	private void OnClick_JOinBoss()
	{
	}

	public override void Show()
	{
		base.Show();
		txtLastKill.text = GameManager.Instance.BossData?.lastKill;
		itemSlotUI[0].Setup();
		itemSlotUI[1].Setup();
	}

	public void OnClick_Header_Btn(Button btn)
	{
		if (lastbtnHeader != null)
		{
			lastbtnHeader.interactable = true;
		}
		btn.interactable = false;
		lastbtnHeader = btn;
	}

	public void CloseAllTab()
	{
	}

	/// <summary>
	/// Needs at least as many slots as server entries, and each slot's listGiftDieRandom must hold
	/// at least one gift for the extra entry below.
	/// </summary>
	public void UpdateInfoDataBoss(DataResponsePB.BossWordlInfoPB pb)
	{
		foreach (BossInfoUi bossInfoUi in bossInfoUis)
		{
			bossInfoUi.bossId = 0;
		}
		for (int i = 0; i < pb.lstItemBossRandom.Count; i++)
		{
			foreach (giftJson item in bossInfoUis[i].listGiftDieRandom)
			{
				BossButtonInfo bossButtonInfo = new BossButtonInfo
				{
					id = item.item,
					itemId = item.itemid,
					ratio = item.w
				};
				pb.lstItemBossRandom[i].lstItemId.Add(bossButtonInfo);
			}
			for (int j = 0; j < GameManager.Instance.MapBoss.listMap.Count; j++)
			{
				if (GameManager.Instance.MapBoss.listMap[j].bossId == pb.lstItemBossRandom[i].bossId)
				{
					bossInfoUis[i].bossId = pb.lstItemBossRandom[i].bossId;
					bossInfoUis[i].spinId = GameManager.Instance.MapBoss.listMap[j].spinId;
				}
			}
			// After the configured gifts, one more entry with id 0 is built from the first gift.
			// Its itemid is turned into a string and parsed back, so an itemid of 7 gives itemId
			// 7.
			pb.lstItemBossRandom[i].lstItemId.Add(new BossButtonInfo
			{
				id = 0,
				itemId = int.Parse(bossInfoUis[i].listGiftDieRandom[0].itemid.ToString() ?? ""),
				ratio = double.Parse(bossInfoUis[i].listGiftDieRandom[0].w.ToString() ?? "")
			});
			SnapShotManager.checkspionis(pb.spoiler003, 6, i);
		}
		// Same bonus pass as in SanAkara.
		for (int k = 0; k < pb.lsBonus.Count; k++)
		{
			for (int l = 0; l < GameManager.Instance.MapBoss.listMap.Count; l++)
			{
				if (GameManager.Instance.MapBoss.listMap[l].bossId == pb.lsBonus[k].bossId)
				{
					for (int m = 0; m < bossInfoUis.Count; m++)
					{
						if (bossInfoUis[m].bossId == pb.lsBonus[k].bossId)
						{
							SnapShotManager.checkspionis(pb.spoiler011, 6, m);
						}
					}
				}
			}
		}
		// Each call reverses these lists in place.
		for (int n = 0; n < pb.lstItemRarely.Count; n++)
		{
			pb.lstItemRarely[n].lstItemId.Reverse();
		}
	}

	private void SetupBtnName()
	{
		listBtnHeader[0].GetComponentInChildren<Text>(true).text = StringConfig.GetString("TimK");
		listBtnHeader[1].GetComponentInChildren<Text>(true).text = StringConfig.GetString("Epayan");
		listBtnHeader[2].GetComponentInChildren<Text>(true).text = StringConfig.GetString("HiVng");
		listBtnHeader[0].transform.Find("spa").gameObject.SetActive(value: false);
		listBtnHeader[1].transform.Find("spa").gameObject.SetActive(value: false);
		listBtnHeader[2].transform.Find("spa").gameObject.SetActive(value: false);
		if (SnapShotManager.isspoil(32100))
		{
			listBtnHeader[0].transform.Find("spa").gameObject.SetActive(value: true);
		}
		if (SnapShotManager.isspoil(32500))
		{
			listBtnHeader[1].transform.Find("spa").gameObject.SetActive(value: true);
		}
		if (SnapShotManager.isspoil(33100))
		{
			listBtnHeader[2].transform.Find("spa").gameObject.SetActive(value: true);
		}
	}

	private void setlaytou()
	{
		if (!PlayerPrefs.HasKey(GamePref.AUTO_CHANGE_ATTRIBUTE_KEY_NEW + GameManager.Instance.GetMyId()))
		{
			int attribute_key = (int)GameManager.Instance.GetMyCharacter();
			if (attribute_key == 3)
			{
				listBtnHeader[1].onClick.Invoke();
			}
			else if (attribute_key == 1)
			{
				listBtnHeader[0].onClick.Invoke();
			}
			else if (attribute_key == 2)
			{
				listBtnHeader[2].onClick.Invoke();
			}
			PlayerPrefs.SetInt(GamePref.AUTO_CHANGE_ATTRIBUTE_KEY_NEW + GameManager.Instance.GetMyId(), 1);
		}
	}

	/// <summary>
	/// Same paging as SanAkara.SetupData, without showing slot details afterwards.
	/// </summary>
	public void SetupData(int count)
	{
		if (bossInfoUis.Count > 6)
		{
			count *= 6;
		}
		int num = 6;
		for (int i = 0; i < num; i++)
		{
			bossInfoUis[i + count].id = i + count;
			if (SnapShotManager.isspoil(32203))
			{
				bossInfoUis[i + count].id = i;
			}
		}
		SetupBtnName();
		setlaytou();
	}
}
/// <summary>
/// Same as SanBoss, except that UpdateInfoDataBoss adds no extra entry built from the first gift.
/// </summary>
public class SanBossBroly : PopupBase
{
	private Button lastbtnHeader;

	[SerializeField]
	private List<Button> listBtnHeader;

	[SerializeField]
	private List<BossInfoUi> bossInfoUis;

	[SerializeField]
	private List<ItemSlotUI> itemSlotUI;

	[SerializeField]
	private Spine.Unity.SkeletonGraphic spineMainChar;

	[SerializeField]
	private TMPro.TextMeshProUGUI txtLastKill;

	[SerializeField]
	private TMPro.TextMeshProUGUI txtName;

	[SerializeField]
	private TMPro.TextMeshProUGUI txtTime;

	[SerializeField]
	private TMPro.TextMeshProUGUI txtMap;

	[SerializeField]
	private GameObject btnPrefabs;

	[SerializeField]
	private Transform btnContent;

	[SerializeField]
	private Transform conteninfo;

	private float timeRenew;

	[SerializeField]
	private TMPro.TextMeshProUGUI txtTimeReNew;

	[SerializeField]
	private GameObject parentbtnJoinMapBoss;

	[SerializeField]
	private Button btnJoinMapBoss;

	private BossInfoUi curentBossInfoUi;

	[SerializeField]
	private Button onBack;

	/// <summary>
	/// Same double-rate countdown as in the other two popups.
	/// </summary>
	private void FixedUpdate()
	{
		if (timeRenew > 0f)
		{
			timeRenew -= Time.fixedDeltaTime * 2f;
			int num = (int)(timeRenew / 60f);
			int num2 = (int)(timeRenew % 60f);
			string text = StringConfig.GetString("ThountinhAiduocAkarathugiaionggiungthihoi");
			txtTimeReNew.text = text + "\n" + $"{num:D2}:{num2:D2}";
		}
		else if (timeRenew < 0f)
		{
			timeRenew = 0f;
			txtTimeReNew.text = "";
		}
	}

	public override void Close()
	{
		base.Close();
	}

	public override void Dispose()
	{
		foreach (ItemSlotUI item in itemSlotUI)
		{
			item.Dispose();
		}
	}

	public override void Init(UiManager _uiManager)
	{
		base.Init(_uiManager);
		// Attached before SetupData so that setlaytou's invoked click reaches OnClick_Header_Btn.
		foreach (Button item in listBtnHeader)
		{
			item.onClick.AddListener(delegate
			{
				OnClick_Header_Btn(item);
			});
		}
		SetupData(0);
		txtLastKill.text = "";
		if (GameManager.Instance.BossData != null)
		{
			UpdateInfoDataBoss(GameManager.Instance.BossData);
		}
		CloseAllTab();
		setlaytou();
		onBack.onClick.AddListener(delegate
		{
			Close();
		});
		timeRenew = 0f;
		curentBossInfoUi = bossInfoUis[0];
		if (btnJoinMapBoss != null)
		{
			btnJoinMapBoss.onClick.RemoveAllListeners();
			btnJoinMapBoss.onClick.AddListener(OnClick_JOinBoss);
		}
	}

	private void OnClick_JOinBoss()
	{
	}

	public override void Show()
	{
		base.Show();
		txtLastKill.text = GameManager.Instance.BossData?.lastKill;
		itemSlotUI[0].Setup();
		itemSlotUI[1].Setup();
	}

	public void OnClick_Header_Btn(Button btn)
	{
		if (lastbtnHeader != null)
		{
			lastbtnHeader.interactable = true;
		}
		btn.interactable = false;
		lastbtnHeader = btn;
	}

	public void CloseAllTab()
	{
	}

	public void UpdateInfoDataBoss(DataResponsePB.BossWordlInfoPB pb)
	{
		foreach (BossInfoUi bossInfoUi in bossInfoUis)
		{
			bossInfoUi.bossId = 0;
		}
		// Pairs server entry i with slot i, appends the slot's gifts and takes spinId from the
		// last map whose bossId matches.
		for (int i = 0; i < pb.lstItemBossRandom.Count; i++)
		{
			foreach (giftJson item in bossInfoUis[i].listGiftDieRandom)
			{
				BossButtonInfo item2 = new BossButtonInfo
				{
					id = item.item,
					itemId = item.itemid,
					ratio = item.w
				};
				pb.lstItemBossRandom[i].lstItemId.Add(item2);
			}
			for (int j = 0; j < GameManager.Instance.MapBoss.listMap.Count; j++)
			{
				if (GameManager.Instance.MapBoss.listMap[j].bossId == pb.lstItemBossRandom[i].bossId)
				{
					bossInfoUis[i].bossId = pb.lstItemBossRandom[i].bossId;
					bossInfoUis[i].spinId = GameManager.Instance.MapBoss.listMap[j].spinId;
				}
			}
			SnapShotManager.checkspionis(pb.spoiler003, 6, i);
		}
		for (int k = 0; k < pb.lsBonus.Count; k++)
		{
			for (int l = 0; l < GameManager.Instance.MapBoss.listMap.Count; l++)
			{
				// The continue skips maps for other bosses, so the result is the same as the
				// nested form in SanAkara.
				if (GameManager.Instance.MapBoss.listMap[l].bossId != pb.lsBonus[k].bossId)
				{
					continue;
				}
				for (int m = 0; m < bossInfoUis.Count; m++)
				{
					if (bossInfoUis[m].bossId == pb.lsBonus[k].bossId)
					{
						SnapShotManager.checkspionis(pb.spoiler011, 6, m);
					}
				}
			}
		}
		// Each call reverses these lists in place.
		for (int n = 0; n < pb.lstItemRarely.Count; n++)
		{
			pb.lstItemRarely[n].lstItemId.Reverse();
		}
	}

	private void SetupBtnName()
	{
		listBtnHeader[0].GetComponentInChildren<Text>(true).text = StringConfig.GetString("TimK");
		listBtnHeader[1].GetComponentInChildren<Text>(true).text = StringConfig.GetString("Epayan");
		listBtnHeader[2].GetComponentInChildren<Text>(true).text = StringConfig.GetString("HiVng");
		listBtnHeader[0].transform.Find("spa").gameObject.SetActive(value: false);
		listBtnHeader[1].transform.Find("spa").gameObject.SetActive(value: false);
		listBtnHeader[2].transform.Find("spa").gameObject.SetActive(value: false);
		if (SnapShotManager.isspoil(32100))
		{
			listBtnHeader[0].transform.Find("spa").gameObject.SetActive(value: true);
		}
		if (SnapShotManager.isspoil(32500))
		{
			listBtnHeader[1].transform.Find("spa").gameObject.SetActive(value: true);
		}
		if (SnapShotManager.isspoil(33100))
		{
			listBtnHeader[2].transform.Find("spa").gameObject.SetActive(value: true);
		}
	}

	private void setlaytou()
	{
		if (!PlayerPrefs.HasKey(GamePref.AUTO_CHANGE_ATTRIBUTE_KEY_NEW + GameManager.Instance.GetMyId()))
		{
			int attribute_key = (int)GameManager.Instance.GetMyCharacter();
			if (attribute_key == 3)
			{
				listBtnHeader[1].onClick.Invoke();
			}
			else if (attribute_key == 1)
			{
				listBtnHeader[0].onClick.Invoke();
			}
			else if (attribute_key == 2)
			{
				listBtnHeader[2].onClick.Invoke();
			}
			PlayerPrefs.SetInt(GamePref.AUTO_CHANGE_ATTRIBUTE_KEY_NEW + GameManager.Instance.GetMyId(), 1);
		}
	}

	/// <summary>
	/// Same paging as SanBoss.SetupData: more than six slots turns count into a page of six.
	/// </summary>
	public void SetupData(int count)
	{
		if (bossInfoUis.Count > 6)
		{
			count *= 6;
		}
		int num = 6;
		for (int i = 0; i < num; i++)
		{
			bossInfoUis[i + count].id = i + count;
			if (SnapShotManager.isspoil(32203))
			{
				bossInfoUis[i + count].id = i;
			}
		}
		SetupBtnName();
		setlaytou();
	}
}
