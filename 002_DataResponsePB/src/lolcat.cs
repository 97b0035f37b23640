using System.Collections.Generic;
using UnityEngine;

public class BundleUrlResponse
{
	/// <summary>
	/// Resource bundle version returned by the server alongside the link to fetch it.
	/// </summary>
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
}

/// <summary>
/// Loaded from a Resources folder, so the asset must sit at the path in ResourcesPath.
/// </summary>
[CreateAssetMenu(fileName = "GameDebugSettings", menuName = "Game/Debug/Game Debug Settings")]
public class GameDebugSettings : ScriptableObject
{
	public const string ResourcesPath = "Debug/GameDebugSettings";

	/// <summary>
	/// When off, every [GameDebug] log stays silent regardless of the group switches below.
	/// </summary>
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

	/// <summary>
	/// File output as NDJSON only covers groups that are also switched on, such as Skill or
	/// Network.
	/// </summary>
	[Header("Ghi file")]
	[Tooltip("Ghi NDJSON ra debug-*.log (kèm bật nhóm Skill/Network tương ứng).")]
	public bool agentFileLog;
}

public static class HpDebug
{
}

[RequireComponent(typeof(Rigidbody2D))]
public class MementoMovement : MonoBehaviour
{
	/// <summary>
	/// Stored movement states keyed by tick, so the Rigidbody2D can be rewound to an earlier tick.
	/// </summary>
	protected Dictionary<long, GOMoveState> _Mementoes;

	protected long _CurrentTick;

	[HideInInspector]
	protected Rigidbody2D _Rigidbody;
}

internal class ConcreteMemento : IMemento
{
	private GOMoveState _state;
}
