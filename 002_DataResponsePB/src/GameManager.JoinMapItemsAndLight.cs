using System;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using DataResponsePB;
using DG.Tweening;
using Newtonsoft.Json;
using Spine.Unity;
using UnityEngine;
using UnityEngine.Rendering.Universal;
using Random = UnityEngine.Random;

public partial class
    GameManager : JalnoVia.DesignPattern.Singleton<GameManager>
{
    /// <summary>
    /// Hint for one outbound skill record; RecordId ties it back to that record and RegisteredAt
    /// holds the time it was registered.
    /// </summary>
    private struct OutboundSkillRecordHint {
        public int RecordId;
        public bool IsBiThuat;
        public float RegisteredAt;
    }
}

/// <summary>
/// Runs one map join (GameManager.JoinMap) in its order: the previous map's objects are cleaned,
/// the new map's assets and objects load, then its drops, players, enemies and UI are set up, and
/// the player enters the map. A load step that answers false stops the join.
/// </summary>
public class HandleJoinMap
{
	public async UniTask<bool> Run(DataJoinMap data)
	{
		InfoMapToPlayerJoinPB pb = data.DataPb;
		if (data.ActionCleanObj != null)
		{
			foreach (Action clean in data.ActionCleanObj)
			{
				clean();
			}
		}
		if (data.ActionCleanObjAsync != null)
		{
			foreach (UniTask clean in data.ActionCleanObjAsync)
			{
				await clean;
			}
		}
		if (data.ActionLoadAssetEnemies != null && !await data.ActionLoadAssetEnemies(pb))
		{
			return false;
		}
		if (data.ActionInitMapObj != null && !await data.ActionInitMapObj(pb))
		{
			return false;
		}
		data.ActionInitItemsDrop?.Invoke(pb.listDrops);
		data.ActionInitPlayers?.Invoke(pb);
		data.ActionInitEnemies?.Invoke(pb);
		data.ActionLoadUI?.Invoke(pb);
		if (data.ActionGcCollect != null)
		{
			await data.ActionGcCollect();
		}
		data.ActionShowCallDragonGod?.Invoke(pb.mainIdGoiRong);
		data.ActionShowCallDragonGodNamek?.Invoke(pb.mainIdGoiRongNamek);
		return data.ActionReadyIntoMap == null || data.ActionReadyIntoMap(pb);
	}
}

/// <summary>Attack data handed by reference to GameManager.HandlePlayerSkill.</summary>
public struct DataAttack
{
}

/// <summary>Absorb (hấp thụ) data handed by reference to GameManager.HandleHapThu.</summary>
public struct DataHapThu
{
}

public class ItemManager
{
	/// <summary>
	/// Equipment info keyed by an int id; a lookup for an absent key throws, so callers should use
	/// TryGetValue.
	/// </summary>
	public global::System.Collections.Generic.Dictionary<int, global::EquipInfo> ListEquipInfo;
	
	public global::System.Collections.Generic.Dictionary<int, global::EquipKichHe> ListEquipKichHeByClass;
	
	/// <summary>
	/// Item icon sprites keyed by an int id; the dictionary holds references to sprites and does
	/// not own them.
	/// </summary>
	private global::System.Collections.Generic.Dictionary<int, global::UnityEngine.Sprite> _iconItems;

	/// <summary>
	/// Item definitions (item config) keyed by item id, as loaded from the item table ("itemInfos").
	/// </summary>
	public static global::System.Collections.Generic.Dictionary<int, global::ItemInfo> itemInfos = global::ConfigJson.Get<global::System.Collections.Generic.Dictionary<int, global::ItemInfo>>("itemInfos");

	/// <summary>
	/// The item definition with this id, or null when the item table has none.
	/// </summary>
	public static global::ItemInfo GetItemInfo(int id)
	{
		return itemInfos.TryGetValue(id, out global::ItemInfo info) ? info : null;
	}

	/// <summary>
	/// Option-item tables keyed by item id (type 41 items in the first, other option items in the
	/// second), read by EquipData.Clone; nothing in this game's data fills them yet.
	/// </summary>
	public static global::System.Collections.Generic.Dictionary<int, global::Item29Info> item29Infos = new global::System.Collections.Generic.Dictionary<int, global::Item29Info>();

	public static global::System.Collections.Generic.Dictionary<int, global::Item79Info> item79Infos = new global::System.Collections.Generic.Dictionary<int, global::Item79Info>();

	/// <summary>The option row of this item, or null when the table has none.</summary>
	public static global::Item29Info GetItem29(int id)
	{
		return item29Infos.TryGetValue(id, out global::Item29Info info) ? info : null;
	}

	public static global::Item79Info GetItem79(int id)
	{
		return item79Infos.TryGetValue(id, out global::Item79Info info) ? info : null;
	}

	/// <summary>
	/// The client's reward-item table (Config.Data.Datacsv.defaultitem), loaded from its file.
	/// </summary>
	public static global::DefaultItemTable defaultItems = ConfigJson.Get<global::DefaultItemTable>("defaultItems");
}

public class LightController : global::UnityEngine.MonoBehaviour
{
	/// <summary>
	/// The _hour, _minute and _second fields below are serialized so the clock can be viewed or set
	/// in the Inspector.
	/// </summary>
	private global::System.DateTime _currentTime;
	
	[global::UnityEngine.SerializeField]
	private int _hour;
	
	[global::UnityEngine.SerializeField]
	private int _lastHour;
	
	[global::UnityEngine.SerializeField]
	private int _minute;
	
	[global::UnityEngine.SerializeField]
	private float _second;
	
	[global::UnityEngine.SerializeField]
	private global::UnityEngine.Rendering.Universal.Light2D _lightDay;
	
	[global::UnityEngine.SerializeField]
	private global::UnityEngine.Rendering.Universal.Light2D _lightNight;
	
	/// <summary>
	/// Scene lights on the current map, assigned in the Inspector; the array may be empty.
	/// </summary>
	[global::UnityEngine.SerializeField]
	private global::UnityEngine.Rendering.Universal.Light2D[] _lightsOnMap;
	
	private bool _settedLight;
}
