/*
 * Gates Unity console logging for the game. Every call reads Settings, which loads a
 * GameDebugSettings asset from Resources on first use unless SetSettings supplied one. Nothing is
 * printed while that asset is missing or masterEnabled is off. Category-based calls also need the
 * matching bool on the asset, which IsEnabled maps one case per category. The file also declares
 * small data holders: a version-plus-link response, a movement component keeping move states keyed
 * by long, and a memento that exposes one stored state.
 */
using System.Collections.Generic;
using UnityEngine;

public class BundleUrlResponse
{
	public int version;

	public string link;
}

public class CodeCheck
{
}

public static class GameDebug
{
	public const string Tag = "[GameDebug]";

	private const string FileSessionId = "game-debug";

	private static readonly string FileLogPath;

	private static GameDebugSettings _settings;

	/// <summary>
	/// The settings asset, loaded from Resources on first use unless SetSettings gave one.
	/// </summary>
	public static GameDebugSettings Settings
	{
		get
		{
			// A failed load leaves _settings null, so each later access tries Resources.Load again
			// until the asset exists.
			if (_settings == null)
			{
				_settings = Resources.Load<GameDebugSettings>(GameDebugSettings.ResourcesPath);
			}
			return _settings;
		}
	}

	/// <summary>
	/// Passing null drops the injected asset, so the next Settings read falls back to loading from
	/// Resources.
	/// </summary>
	public static void SetSettings(GameDebugSettings settings)
	{
		_settings = settings;
	}

	/// <summary>
	/// A category logs only while masterEnabled and its own group switch are both on.
	/// </summary>
	public static bool IsEnabled(GameDebugCategory category)
	{
		GameDebugSettings s = Settings;
		// With no asset at all, every category is treated as off rather than throwing.
		if (s == null || !s.masterEnabled)
		{
			return false;
		}
		switch (category)
		{
			case GameDebugCategory.BagUiUpdateList: return s.bagUiUpdateList;
			case GameDebugCategory.BagUiRemoveSlot: return s.bagUiRemoveSlot;
			case GameDebugCategory.BagUiSlotLayout: return s.bagUiSlotLayout;
			case GameDebugCategory.BagUiSortNhanVat: return s.bagUiSortNhanVat;
			case GameDebugCategory.BagUiSortDeTu: return s.bagUiSortDeTu;
			case GameDebugCategory.BagUiIndexOutOfRange: return s.bagUiIndexOutOfRange;
			case GameDebugCategory.BagUiEquipDataNull: return s.bagUiEquipDataNull;
			case GameDebugCategory.BagDataDesync: return s.bagDataDesync;
			case GameDebugCategory.BagInit: return s.bagInit;
			case GameDebugCategory.BagResourceLookup: return s.bagResourceLookup;
			case GameDebugCategory.BagFull: return s.bagFull;
			case GameDebugCategory.BagItemSlot: return s.bagItemSlot;
			case GameDebugCategory.SkinFlow: return s.skinFlow;
			case GameDebugCategory.SkillBiThuat: return s.skillBiThuat;
			case GameDebugCategory.SkillNhanThuat: return s.skillNhanThuat;
			case GameDebugCategory.SkillSystem: return s.skillSystem;
			case GameDebugCategory.SkillCast: return s.skillCast;
			case GameDebugCategory.AutoFarm: return s.autoFarm;
			case GameDebugCategory.NetworkSendFail: return s.networkSendFail;
			case GameDebugCategory.NetworkHandler: return s.networkHandler;
			case GameDebugCategory.CombatFacing: return s.combatFacing;
			case GameDebugCategory.AgentFileLog: return s.agentFileLog;
			// Any category without a case here never logs, so a new enum value needs both a case
			// and a matching field on GameDebugSettings.
			default: return false;
		}
	}

	public static void Log(string message)
	{
		// The uncategorized overload checks only the master switch, so it prints even when every
		// group flag is off.
		if (Settings != null && Settings.masterEnabled)
		{
			Debug.Log(Tag + " " + message);
		}
	}

	public static void Log(GameDebugCategory category, string caseId, string message)
	{
		if (IsEnabled(category))
		{
			// For example, category SkillCast, caseId "cd" and message "ready" print
			// "[GameDebug][SkillCast][cd] ready".
			Debug.Log(Tag + "[" + category + "][" + caseId + "] " + message);
		}
	}

	/// <summary>
	/// Logs a ready-made line (AgentDebugLog's JSON) under a category.
	/// </summary>
	public static void LogType(string message, GameDebugCategory category)
	{
		if (IsEnabled(category))
		{
			// Same gate as the categorized Log but with no case id, so the line reads
			// "[GameDebug][Category] message".
			Debug.Log(Tag + "[" + category + "] " + message);
		}
	}
}

[CreateAssetMenu(fileName = "GameDebugSettings", menuName = "Game/Debug/Game Debug Settings")]
public class GameDebugSettings : ScriptableObject
{
	/// <summary>
	/// Path is relative to a Resources folder and has no extension; if it does not match the asset,
	/// Settings stays null and all logging is silent.
	/// </summary>
	public const string ResourcesPath = "Debug/GameDebugSettings";

	[Tooltip("Tắt = mọi log [GameDebug] đều im.")]
	public bool masterEnabled;

	[Header("Hành trang")]
	public bool bagUiUpdateList;

	public bool bagUiRemoveSlot;

	public bool bagUiSlotLayout;

	public bool bagUiSortNhanVat;

	public bool bagUiSortDeTu;

	public bool bagUiIndexOutOfRange;

	public bool bagUiEquipDataNull;

	public bool bagDataDesync;

	public bool bagInit;

	public bool bagResourceLookup;

	public bool bagFull;

	public bool bagItemSlot;

	[Header("Skin / BST")]
	[Tooltip("Luồng [SKIN-FLOW]: client/server, GameManager, Spine preview.")]
	public bool skinFlow;

	[Header("Skill")]
	public bool skillBiThuat;

	public bool skillNhanThuat;

	public bool skillSystem;

	public bool skillCast;

	[Header("Auto")]
	public bool autoFarm;

	[Header("Network")]
	public bool networkSendFail;

	public bool networkHandler;

	[Header("Combat")]
	public bool combatFacing;

	[Header("Ghi file")]
	[Tooltip("Ghi NDJSON ra debug-*.log (kèm bật nhóm Skill/Network tương ứng).")]
	public bool agentFileLog;
}

public static class HpDebug
{
}

/// <summary>
/// Unity adds a Rigidbody2D when this component is attached, so the object always has one available
/// for _Rigidbody.
/// </summary>
[RequireComponent(typeof(Rigidbody2D))]
public class MementoMovement : MonoBehaviour
{
	protected Dictionary<long, GOMoveState> _Mementoes;

	protected long _CurrentTick;

	[HideInInspector]
	protected Rigidbody2D _Rigidbody;
}

internal class ConcreteMemento : IMemento
{
	private GOMoveState _state;

	public GOMoveState GetState()
	{
		return _state;
	}

	/// <summary>
	/// The name is whatever GOMoveState's ToString produces for the stored state.
	/// </summary>
	public string GetName()
	{
		return _state.ToString();
	}
}
