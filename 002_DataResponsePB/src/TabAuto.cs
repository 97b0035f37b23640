/*
 * Settings tab for automatic play. It loads the stored choices from Storage and AutoScript into
 * sliders, toggles and dropdowns, and writes the player's changes back. Show rebuilds the dropdown
 * lists each time it opens, from a pickup data asset, a potion manifest under CdnUrl.resourceUrl,
 * the loaded map infos and the level table, and then registers the change listeners and sets the
 * toggles. Each handler stores its choice and calls ReloadAuto, which may reset Storage.autoType
 * and AutoScript.AutoLoginIdMap for some current maps and then shows a notice. Init puts the
 * stored thresholds and selections back onto the controls, matching them by Id or key, and
 * TakeItems wraps the bag items that the HP threshold handlers check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public partial class TabAuto : PopupBase
{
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
		// The stored 1..100 percent back on the 0..1 sliders, the inverse of SetSliderAutoUse.
		this._sliderUeThoAutoUse.value = (AutoScript.ThreshUeThoUseHp - 1) / 99f;
		this._sliderAutoUse.value = (AutoScript.ThreshUseHp - 1) / 99f;
		// A Storage.autoPickup of -1 means no pickup and selects option 0. Any other value is
		// looked up by Id.
		if (Storage.autoPickup == -1)
		{
			this._autoPickup.value = 0;
		}
		else
		{
			string text = "Store/EUI/EUIPickUser.unity3d" + "_DataAsset";
			TextAsset asset = LoadPrefab.Instance.Load<TextAsset>(text);
			// The name contains "_DataAsset", so the start index passed to Xor.getString is 0
			// here.
			int i = (text.IndexOf("_DataAsset") != -1) ? 0 : text.IndexOf("_");
			JSONObject jsonobject = new JSONObject(Xor.getString(asset.text, i));
			// FindIndex gives the entry's place shifted by one, so an Id matching the entry at
			// index 2 selects option 3. An Id not in the list gives -1 + 1 = 0, the same option as
			// none.
			this._autoPickup.value = jsonobject.ToList().FindIndex((JSONObject json) => Storage.autoPickup == (int)json["Id"].n) + 1;
		}
		if (Storage.autoPotion_Key == "SD_None")
		{
			this._autoPotion.value = 0;
		}
		else
		{
			string text2 = "Manifest/Potion.txt";
			// The path has no underscore, so Split leaves it whole and the file read is
			// resourceUrl + "Manifest/Potion.txt".
			text2 = text2.Split('_')[0];
			string message = CdnUrl.resourceUrl + text2;
			JSONObject jsonobject2 = new JSONObject(AssetUtil.LoadFile(message, 1));
			// Same one-step shift as the pickup: a key matching the entry at index 0 selects
			// option 1, and an unknown key selects 0.
			this._autoPotion.value = jsonobject2.ToList().FindIndex((JSONObject json) => Storage.autoPotion_Key == json["key"].str) + 1;
		}
		if (Storage.autoPotionUeTho_Key == "SD_None")
		{
			this._autoPotionUeTho.value = 0;
		}
		else
		{
			string text3 = "Manifest/Potion.txt";
			text3 = text3.Split('_')[0];
			string message2 = CdnUrl.resourceUrl + text3;
			JSONObject jsonobject3 = new JSONObject(AssetUtil.LoadFile(message2, 1));
			// Same lookup against the same manifest, for the second potion slot's stored key.
			this._autoPotionUeTho.value = jsonobject3.ToList().FindIndex((JSONObject json) => Storage.autoPotionUeTho_Key == json["key"].str) + 1;
		}
		// Picks the option whose text equals AutoAttackEnemyId as a string. With no match,
		// FindIndex yields -1.
		this._selectAtkEnemyLevel.value = this._selectAtkEnemyLevel.options.FindIndex((TMP_Dropdown.OptionData item) => item.text == AutoScript.AutoAttackEnemyId.ToString());
	}
	private void SetAutoDanhTra(bool arg0)
	{
		this._toggleDanhTra.isOn = arg0;
		// Turning the toggle off clears FightBack. Turning it on leaves the stored value as it
		// is.
		AutoScript.FightBack = (this._toggleDanhTra.isOn ? AutoScript.FightBack : false);
		this.ReloadAuto();
	}
	private void SetAutoLogin(bool arg0)
	{
		this._toggleLogin.isOn = arg0;
		this.ReloadAuto();
	}
	private void SetAutoHoiSinh(bool arg0)
	{
		this._toggleHoiSinh.isOn = arg0;
		this.ReloadAuto();
	}
	private void SetAutoHoiSinhUeTho(bool arg0)
	{
		this._toggleHoiSinh.isOn = arg0;
		this.ReloadAuto();
	}
	public override void Show()
	{
		MonoBehaviour.print("Show TabAuto");
		this._autoPickup.options.Clear();
		string text = "Store/EUI/EUIPickUser.unity3d" + "_DataAsset";
		TextAsset asset = LoadPrefab.Instance.Load<TextAsset>(text);
		int startIndex = (text.IndexOf("_DataAsset") != -1) ? 0 : text.IndexOf("_");
		JSONObject jsonobject = new JSONObject(Xor.getString(asset.text, startIndex));
		// One option per pickup entry, labelled with its Id. The entry order fixes the index that
		// EventPick later reads back.
		this._autoPickup.options = jsonobject.ToList().ConvertAll<TMP_Dropdown.OptionData>(new Converter<JSONObject, TMP_Dropdown.OptionData>(this.ToPickupOption));
		if (Storage.autoPickup == -1)
		{
			this._autoPickup.value = 0;
		}
		else
		{
			List<JSONObject> list = jsonobject.ToList();
			this._autoPickup.value = list.FindIndex((JSONObject json) => Storage.autoPickup == (int)json["Id"].n) + 1;
		}
		this._autoPotion.options.Clear();
		string text2 = "Manifest/Potion.txt";
		text2 = text2.Split('_')[0];
		string identify = CdnUrl.resourceUrl + text2;
		TextAsset asset2 = LoadPrefab.Instance.Load<TextAsset>(identify);
		// text2 holds neither "_DataAsset" nor an underscore, so IndexOf yields -1 and startIndex2
		// is -1.
		int startIndex2 = text2.IndexOf("_DataAsset") != -1 ? 0 : text2.IndexOf("_");
		JSONObject jsonobject2 = new JSONObject(AssetUtil.LoadFile(asset2, startIndex2));
		this._autoPotion.options = jsonobject2.ToList().ConvertAll<TMP_Dropdown.OptionData>(new Converter<JSONObject, TMP_Dropdown.OptionData>(this.ToPotionOption));
		if (Storage.autoPotion_Key == "SD_None")
		{
			this._autoPotion.value = 0;
		}
		else
		{
			List<JSONObject> list2 = jsonobject2.ToList();
			this._autoPotion.value = list2.FindIndex((JSONObject json) => Storage.autoPotion_Key == json["key"].str) + 1;
		}
		this._autoPotionUeTho.options.Clear();
		string text3 = "Manifest/Potion.txt";
		text3 = text3.Split('_')[0];
		string identify2 = CdnUrl.resourceUrl + text3;
		TextAsset asset3 = LoadPrefab.Instance.Load<TextAsset>(identify2);
		int startIndex3 = text3.IndexOf("_DataAsset") != -1 ? 0 : text3.IndexOf("_");
		JSONObject jsonobject3 = new JSONObject(AssetUtil.LoadFile(asset3, startIndex3));
		this._autoPotionUeTho.options = jsonobject3.ToList().ConvertAll<TMP_Dropdown.OptionData>(new Converter<JSONObject, TMP_Dropdown.OptionData>(this.ToPotionUeThoOption));
		if (Storage.autoPotionUeTho_Key == "SD_None")
		{
			this._autoPotionUeTho.value = 0;
		}
		else
		{
			List<JSONObject> list3 = jsonobject3.ToList();
			this._autoPotionUeTho.value = list3.FindIndex((JSONObject json) => Storage.autoPotionUeTho_Key == json["key"].str) + 1;
		}
		// Keeps maps whose LevelRequire is at least the player's level minus 10, in MapInfos
		// order. For example, at level 25 a map needing 15 stays and one needing 14 is dropped.
		this._listIdSelectMap = (from item in GameManager.Instance.MapInfos.Values
		where item.LevelRequire >= GameManager.Instance.MyPlayerRef.GetMyProperties().PlayerLevel - 10
		select item).ToList<MapInfo>().ConvertAll<int>((MapInfo item) => item.IdMap);
		// A stored auto-login map that is no longer in the filtered list is replaced by the first
		// listed map.
		if (this._listIdSelectMap.IndexOf(AutoScript.AutoLoginIdMap) == -1)
		{
			AutoScript.AutoLoginIdMap = this._listIdSelectMap[0];
		}
		this._selectMap.options = (from item in this._listIdSelectMap
		select new TMP_Dropdown.OptionData
		{
			// The name comes from the map info under that id.
			text = GameManager.Instance.MapInfos[item].NameMap
		}).ToList<TMP_Dropdown.OptionData>();
		this._selectMap.value = this._listIdSelectMap.IndexOf(AutoScript.AutoLoginIdMap);
		this._selectChannel.options.Clear();
		// Channels are numbered from 1. With MAP_COUNT 3 the options are "1", "2" and "3", and a
		// stored channel 2 selects index 1.
		for (int i = 1; i < GameManager.Instance.MAP_COUNT + 1; i++)
		{
			this._selectChannel.options.Add(new TMP_Dropdown.OptionData(i.ToString()));
		}
		this._selectChannel.value = AutoScript.AutoLoginChannelMap - 1;
		this._selectChannel.onValueChanged.AddListener(new UnityAction<int>(this.EventChangeChannelMap));
		// The channel picker is visible only while AutoLoginIdMap is below -1.
		this._objSelectChannel.SetActive(AutoScript.AutoLoginIdMap < -1);
		this._selectAtkEnemyLevel.options.Clear();
		int num = 1;
		// One option per level-table entry, stepping by num (1), so the option count equals
		// levelToXpJSON.Count.
		for (int j = 0; j < DataCharacter.levelToXpJSON.Count; j += num)
		{
			this._selectAtkEnemyLevel.options.Add(new TMP_Dropdown.OptionData(string.Format("Lv0", j)));
			int key = j + 1;
			int value = j;
			this.keyToIndexMap[key] = value;
			this.indexToKeyMap[value] = key;
		}
		this._objSelectAtkEnemyLevel.SetActive(Storage.autoAtkEnemyLevel);
		// The listener is added before isOn is set, so if the value changes, SetAutoHoiSinh and
		// with it ReloadAuto run while the tab opens.
		this._toggleHoiSinh.onValueChanged.AddListener(new UnityAction<bool>(this.SetAutoHoiSinh));
		this._toggleHoiSinh.isOn = AutoScript.AutoHoiSinh;
		this._toggleDanhTra.onValueChanged.AddListener(new UnityAction<bool>(this.SetAutoDanhTra));
		// As above, a changed isOn runs SetAutoDanhTra, so opening the tab can clear
		// AutoScript.FightBack.
		this._toggleDanhTra.isOn = AutoScript.FightBack;
		this._autoPickup.onValueChanged.AddListener(new UnityAction<int>(this.EventPick));
		this._autoPotion.onValueChanged.AddListener(new UnityAction<int>(this.EventPotions));
		this._autoPotionUeTho.onValueChanged.AddListener(new UnityAction<int>(this.EventPotionsUeTho));
		this._selectMap.onValueChanged.AddListener(new UnityAction<int>(this.EventChangeMap));
		this._selectAtkEnemyLevel.onValueChanged.AddListener(new UnityAction<int>(this.EventChangeAtkEnemyLevel));
		// Same order for login: setting isOn after AddListener can run SetAutoLogin, and so show
		// ReloadAuto's notice, during Show.
		this._toggleLogin.onValueChanged.AddListener(new UnityAction<bool>(this.SetAutoLogin));
		this._toggleLogin.isOn = AutoScript.AutoLogin;
		base.Show();
	}
	private void EventPick(int i)
	{
		int sid;
		// Option 0 stores -1 (none) and option 1 stores 0. Any higher option reads Id from list[i
		// - 1], so option 4 stores the Id of list[3].
		switch (i)
		{
			case 0:
			sid = -1;
			break;
			case 1:
			sid = 0;
			break;
			default:
			{
				string text = "Store/EUI/EUIPickUser.unity3d" + "_DataAsset";
				TextAsset asset = LoadPrefab.Instance.Load<TextAsset>(text);
				int startIndex = (text.IndexOf("_DataAsset") != -1) ? 0 : text.IndexOf("_");
				JSONObject jsonobject = new JSONObject(Xor.getString(asset.text, startIndex));
				List<JSONObject> list = jsonobject.ToList();
				sid = (int)list[i - 1]["Id"].n;
				break;
			}
		}
		Storage.autoPickup = sid;
		this.ReloadAuto();
	}
	private void EventPotions(int i)
	{
		string autoPotion_Key;
		int autoPotionStack;
		// Option 0 stores the "SD_None" key and option 1 a null key, both with a stack of 0.
		// Higher options copy key and StackTake from manifest entry i - 1.
		switch (i)
		{
			case 0:
			autoPotion_Key = "SD_None";
			autoPotionStack = 0;
			break;
			case 1:
			autoPotionStack = 0;
			autoPotion_Key = null;
			break;
			default:
			{
				string text = "Manifest/Potion.txt";
				text = text.Split('_')[0];
				string message = CdnUrl.resourceUrl + text;
				List<JSONObject> list = new JSONObject(AssetUtil.LoadFile(message, 1)).ToList();
				autoPotion_Key = list[i - 1]["key"].str;
				autoPotionStack = (int)list[i - 1]["StackTake"].n;
				break;
			}
		}
		Storage.autoPotion_Key = autoPotion_Key;
		Storage.autoPotionStack = autoPotionStack;
		this.ReloadAuto();
	}
	private void EventPotionsUeTho(int i)
	{
		string autoPotionUeTho_Key;
		int autoPotionUeTho_StackTake;
		// Same mapping as EventPotions, written to the second slot's key and StackTake fields.
		switch (i)
		{
			case 0:
			autoPotionUeTho_Key = "SD_None";
			autoPotionUeTho_StackTake = 0;
			break;
			case 1:
			autoPotionUeTho_StackTake = 0;
			autoPotionUeTho_Key = null;
			break;
			default:
			{
				string text = "Manifest/Potion.txt";
				text = text.Split('_')[0];
				string message = CdnUrl.resourceUrl + text;
				List<JSONObject> list = new JSONObject(AssetUtil.LoadFile(message, 1)).ToList();
				autoPotionUeTho_Key = list[i - 1]["key"].str;
				autoPotionUeTho_StackTake = (int)list[i - 1]["StackTake"].n;
				break;
			}
		}
		Storage.autoPotionUeTho_Key = autoPotionUeTho_Key;
		Storage.autoPotionUeTho_StackTake = autoPotionUeTho_StackTake;
		this.ReloadAuto();
	}
	private void EventChangeMap(int i)
	{
		int autoMap;
		// Option 0 stores 0 when GameManager's WorldMap is set and otherwise keeps the current id.
		// Option i above that stores _listIdSelectMap[i - 1].
		if (i <= 0)
		{
			autoMap = (GameManager.Instance.WorldMap ? 0 : AutoScript.AutoLoginIdMap);
		}
		else
		{
			autoMap = this._listIdSelectMap[i - 1];
		}
		AutoScript.AutoLoginIdMap = autoMap;
		this._objSelectChannel.SetActive(AutoScript.AutoLoginIdMap < -1);
		this.ReloadAuto();
	}
	private void EventChangeChannelMap(int i)
	{
		// Dropdown index 0 is channel 1, the inverse of Show's AutoLoginChannelMap - 1.
		AutoScript.AutoLoginChannelMap = i + 1;
		this.ReloadAuto();
	}
	private void EventChangeAtkEnemyLevel(int selectedIndex)
	{
	}
	private void SetSliderUeThoAutoUse(float newValue)
	{
		// Maps 0..1 to 1..100 and truncates: 0 gives 1, 0.5 gives 50.5 and so 50, and 1 gives 100.
		AutoScript.ThreshUeThoUseHp = (int)(1f + newValue * 99f);
		this._textUeThoAutoUse.text = string.Format("{0}% HP", AutoScript.ThreshUeThoUseHp);
		// The potions are fetched once and cached until ReloadAuto or the reference check below
		// clears them.
		if (this.hpAuto == null)
		{
			this.hpAuto = GameManager.Instance.MyInventoryRef.GetTakeItems(DataCharacter.ItemID.HP_POTION).joinHotKeys();
		}
		// The threshold is already stored before this check, so returning here only skips the
		// cache check. With simpleHP at 0, the condition holds only for a negative newValue.
		if (this.hpAuto.simpleHP() - newValue >= 1E-05f)
		{
			CanvasNotice.Instance.ShowTextNotice("Đang sử dụng bình thận hư\nKhông thể chỉnh ngưỡng auto");
			return;
		}
		// A reference comparison: when the inventory hands back a different TakeItems object than
		// the cached one, the cache is dropped and the next call fetches anew.
		if (this.hpAuto != GameManager.Instance.MyInventoryRef.GetTakeItems(DataCharacter.ItemID.HP_POTION).joinHotKeys())
		{
			this.hpAuto = null;
		}
	}
	private void SetSliderAutoUse(float newValue)
	{
		// Same 1..100 mapping, caching and checks as SetSliderUeThoAutoUse, for the main HP
		// threshold.
		AutoScript.ThreshUseHp = (int)(1f + newValue * 99f);
		this._textAutoUse.text = string.Format("{0}% HP", AutoScript.ThreshUseHp);
		if (this.hpAuto == null)
		{
			this.hpAuto = GameManager.Instance.MyInventoryRef.GetTakeItems(DataCharacter.ItemID.HP_POTION).joinHotKeys();
		}
		if (this.hpAuto.simpleHP() - newValue >= 1E-05f)
		{
			CanvasNotice.Instance.ShowTextNotice("Đang sử dụng bình thận hư\nKhông thể chỉnh ngưỡng auto");
			return;
		}
		if (this.hpAuto != GameManager.Instance.MyInventoryRef.GetTakeItems(DataCharacter.ItemID.HP_POTION).joinHotKeys())
		{
			this.hpAuto = null;
		}
	}
	private void ReloadAuto()
	{
		// Clearing the cache makes the slider handlers refetch the HP potions after any setting
		// change.
		this.hpAuto = null;
		// The map rules run only when IronSourceAds does not report the auto limit and the stored
		// NEWBIES_TUTOR step is 2 or more. Otherwise only the notice follows.
		if (!IronSourceAds.Instance.IsAutoLimit && PlayerPrefs.GetInt("NEWBIES_TUTOR", 0) >= 2)
		{
			int wid = GameManager.Instance.IdMapCurrent;
			// map_type[tile] is the current map's type, since the current map is the one whose
			// position GetTile returns.
			int tile = this.GetTile(wid, this.masterTable.map_id);
			// Map 1 resets autoType whatever its type. Ids 51–52 and 71–75 reset it on types 4 or
			// 5, the second range also setting AutoLoginIdMap to 0. Id 95 does both on types 0, 3,
			// 4 or 5.
			if (wid != 1)
			{
				if (wid >= 51 && wid <= 52)
				{
					if (this.masterTable.map_type[tile] == 5 || this.masterTable.map_type[tile] == 4)
					{
						Storage.autoType = 0;
					}
				}
				else if (wid >= 71 && wid <= 75)
				{
					if (this.masterTable.map_type[tile] == 5 || this.masterTable.map_type[tile] == 4)
					{
						Storage.autoType = 0;
						AutoScript.AutoLoginIdMap = 0;
					}
				}
				else if (wid == 95 && (this.masterTable.map_type[tile] == 5 || this.masterTable.map_type[tile] == 0 || this.masterTable.map_type[tile] == 3 || this.masterTable.map_type[tile] == 4))
				{
					Storage.autoType = 0;
					AutoScript.AutoLoginIdMap = 0;
				}
			}
			else
			{
				Storage.autoType = 0;
			}
		}
		// Shown on every call, including when the gate above is not met.
		CanvasNotice.Instance.ShowTextNotice("Cài đặt tự động chiến đấu thành công");
	}
	[SerializeField]
	private TMP_Text _textAutoUse;
	[SerializeField]
	private Slider _sliderAutoUse;
	[SerializeField]
	private Button btnAuto;
	[SerializeField]
	private Button btnClose;
	[SerializeField]
	private Button btnClose1;
	[SerializeField]
	private Toggle _toggleHoiSinh;
	[SerializeField]
	private Toggle _toggleDanhTra;
	[SerializeField]
	private TMP_Dropdown _autoPickup;
	[SerializeField]
	private TMP_Dropdown _autoPotion;
	[SerializeField]
	private Toggle _toggleLogin;
	[SerializeField]
	private TMP_Dropdown _selectMap;
	/// <summary>
	/// Map ids in the same order as the _selectMap options, rebuilt by Show each time the tab
	/// opens.
	/// </summary>
	private List<int> _listIdSelectMap;
	[SerializeField]
	private GameObject _objSelectChannel;
	[SerializeField]
	private TMP_Dropdown _selectChannel;
	[SerializeField]
	private GameObject _objSelectAtkEnemyLevel;
	/// <summary>
	/// Filled by Show from the level table, pairing key j + 1 with index j, so key 1 maps to index
	/// 0 and back.
	/// </summary>
	private Dictionary<int, int> keyToIndexMap = new Dictionary<int, int>();
	private Dictionary<int, int> indexToKeyMap = new Dictionary<int, int>();
	[SerializeField]
	private TMP_Dropdown _selectAtkEnemyLevel;
	[SerializeField]
	private TMP_Text _textUeThoAutoUse;
	[SerializeField]
	private Slider _sliderUeThoAutoUse;
	[SerializeField]
	private TMP_Dropdown _autoPotionUeTho;
	/// <summary>The HP potions cached for the auto-HP threshold check; ReloadAuto clears it.</summary>
	private TakeItems hpAuto;
	/// <summary>The maps' ids and types for ReloadAuto: the loaded map infos; only the current map's type (its battle type) is known.</summary>
	private MapMasterTable masterTable
	{
		get
		{
			// Ids follow MapInfos' key order, and each read of masterTable rebuilds both arrays
			// from the current GameManager state.
			int[] ids = new List<int>(GameManager.Instance.MapInfos.Keys).ToArray();
			return new MapMasterTable
			{
				map_id = ids,
				map_type = Array.ConvertAll(ids, id => id == GameManager.Instance.IdMapCurrent ? (int)GameManager.Instance.TypeMapCurrent : -1)
			};
		}
	}
	/// <summary>The place of map wid in the table's ids (-1 when missing).</summary>
	private int GetTile(int wid, int[] mapIds)
	{
		return Array.IndexOf(mapIds, wid);
	}
	/// <summary>A pickup entry's option: its Id.</summary>
	private TMP_Dropdown.OptionData ToPickupOption(JSONObject json)
	{
		// The Id number is cast to int before becoming text, so an Id of 7.0 shows as "7".
		return new TMP_Dropdown.OptionData(((int)json["Id"].n).ToString());
	}
	/// <summary>A potion entry's option: its key.</summary>
	private TMP_Dropdown.OptionData ToPotionOption(JSONObject json)
	{
		return new TMP_Dropdown.OptionData(json["key"].str);
	}
	/// <summary>
	/// Labels the second potion slot's options the same way as the first, by each entry's key.
	/// </summary>
	private TMP_Dropdown.OptionData ToPotionUeThoOption(JSONObject json)
	{
		return new TMP_Dropdown.OptionData(json["key"].str);
	}
	/// <summary>Map ids and their types, index for index.</summary>
	private class MapMasterTable
	{
		public int[] map_id;
		public int[] map_type;
	}
}

/// <summary>
/// The bag's items of one kind (MyInventory.GetTakeItems), as TabAuto checks the HP potion in use
/// before changing the auto-HP threshold.
/// </summary>
public class TakeItems
{
    public readonly List<EquipData> Items;

    /// <summary>
    /// Keeps the given list itself rather than a copy, so later changes to that list show through
    /// Items.
    /// </summary>
    public TakeItems(List<EquipData> items)
    {
        Items = items;
    }

    /// <summary>The ones put on quick use: this game's HP button takes from the whole bag, so all of them.</summary>
    public TakeItems joinHotKeys() => this;

    /// <summary>The HP share (0..1) the potion restores; this game's item info gives none, so 0.</summary>
    public float simpleHP() => 0f;
}
