/*
 * Represents the locally controlled player: it holds the own character's properties (mana,
 * experience, stats), decides whether an attack or skill cast may go out, and sends attacks,
 * position updates and the go-home request to the game server. A normal attack goes HandleAtk →
 * UseSkill. NhanThuat-special and BiThuat casts go HandleEncodedSkillCast → CheckManaAtk →
 * ExecuteEncodedSkillCast → a Use…Cast method. That method stamps the skill's cooldown and then
 * calls the same UseSkill. Two pairs of dictionaries keyed by skill id hold the last-cast time and
 * cooldown for each cast kind. Every sent attack raises _usingSkill, which stays set until
 * ResetUsingSkill runs, either directly or through HandleDie.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using DataResponsePB;
using UnityEngine;
using UnityEngine.Events;

public class MyPlayer : Player
{
	[SerializeField]
	private float _pvpFacingDeadZoneX;

	/// <summary>
	/// Time.time of the last NhanThuat-special cast per skill id; in this class it is written only
	/// by UseNhanThuatSpecialCast and read by IsInCoolDown.
	/// </summary>
	private Dictionary<int, float> _frameLastAttacked;

	/// <summary>
	/// Cooldown per skill id, copied from the skill data at cast time and compared against
	/// Time.time differences, so it is in seconds.
	/// </summary>
	private Dictionary<int, float> _CooldownSkills;

	/// <summary>
	/// Last BiThuat cast time per skill id; kept apart from _frameLastAttacked so the two cast
	/// kinds never share cooldown entries.
	/// </summary>
	private Dictionary<int, float> _frameLastAttackedBiThuat;

	/// <summary>
	/// BiThuat cooldown per skill id, written by UseBiThuatCast and read by IsInCoolDownBiThuat.
	/// </summary>
	private Dictionary<int, float> _CooldownBiThuat;

	[SerializeField]
	private Camera _cameraMain;

	private bool _ccSilent = false;

	private bool _ccStun = false;

	private bool _ccHonLoan = false;

	private bool _canFly = false;

	/// <summary>
	/// Raised by UseSkill after every sent attack; lowered only by ResetUsingSkill, which HandleDie
	/// also calls.
	/// </summary>
	private bool _usingSkill = false;

	private readonly SkillAttackComboRuntime _skillAttackCombo = new SkillAttackComboRuntime();

	/// <summary>
	/// This field and the queued/active normal-attack fields below are what
	/// GetAttackQueueInspectorSnapshot reports.
	/// </summary>
	private bool _hasQueuedNormalAttack;

	private int _queuedNormalAttackIndexSkill;

	private int _queuedNormalAttackIdSkill;

	private bool _queuedNormalAttackAuto;

	private bool _activeNormalAttack;

	private int _activeNormalAttackIndexSkill;

	private bool _executingQueuedNormalAttack;

	private float _normalAttackChaseStartTime = -1f;

	private bool _normalAttackChasePending;

	private bool _normalAttackChaseQueued;

	private readonly List<int> _nhanThuatLungeDashIndexSkills;

	private int _nhanThuatSpinIndexSkill = 1;

	private readonly List<int> _biThuatLungeDashIndexSkills;

	private int _biThuatSpinIndexSkill = 2;

	private float _biThuatSpinMoveSpeed = 16f;

	private float _biThuatSpinStopDistance = 1.5f;

	private float _biThuatSpinStepInterval = 1f;

	private float _biThuatSpinMaxDuration = 3f;

	public const string NormalAttackDashAnimName = "Dash";

	public float NormalAttackLerpStartRange;

	private long _tickLastSend;

	private bool _isChaosActive = false;

	private long _ticks;

	private long _lastTimeAtk = 0L;

	private long _lastTimeAtkZskill = 0L;

	private bool ResolveAttackFacing()
	{
		return false;
	}

	private int timeNormalAtk
	{
		get
		{
			return 0;
		}
	}

	public float GetNormalAttackLerpStartRange(float attackRange)
	{
		return 0f;
	}

	public long MaxMana()
	{
		// Both mana getters go through GetMyProperties, so they need the base properties to be a
		// MyPlayerProperties.
		return GetMyProperties().ManaPointMax;
	}

	public long CurMana()
	{
		return GetMyProperties().ManaPointCur;
	}

	/// <summary>
	/// The base receives 0 as its last argument. All four cooldown tables are created here, so the
	/// casts can write into them straight away.
	/// </summary>
	public MyPlayer(PlayerManager parent, MyPlayerProperties pp, Transform holder) : base(parent, pp, holder, 0)
	{
		_frameLastAttacked = new Dictionary<int, float>();
		_CooldownSkills = new Dictionary<int, float>();
		_frameLastAttackedBiThuat = new Dictionary<int, float>();
		_CooldownBiThuat = new Dictionary<int, float>();
	}

	private void SetupSpecialIndexSkill(int heType)
	{
	}

	public override void InitVisual(Transform holder, Vector3 edge)
	{
		base.InitVisual(holder, edge);
	}

	/// <summary>The handler is marked as the own player's before it starts.</summary>
	protected override void InitPlayerHandler(GameObject obj)
	{
		// obj must carry a PlayerHandler; HandleMyInput later reads _PlayerHandler and skips input
		// while it is null.
		_PlayerHandler = obj.GetComponent<PlayerHandler>();
		_PlayerHandler.SetIsMe(true);
		_PlayerHandler.Init(this);
	}

	protected override void InitPlayerVisual()
	{
		base.InitPlayerVisual();
	}

	public override void Dispose()
	{
	}

	private void OnPlayerAttacked(Struct_OnPlayerAttacked data)
	{
	}

	public void ChangeManaMax(long newValue)
	{
		GetMyProperties().ManaPointMax = newValue;
	}

	public void ChangeManaCurrent(long newValue)
	{
		// Stored as given, with no clamping against ManaPointMax.
		GetMyProperties().ManaPointCur = newValue;
	}

	public void ChangeAvoidCurrent(long newValue)
	{
	}

	public void ChangeDamageMyPlayerCurrent(long newValue)
	{
	}

	public void ChangeCritRateMyPlayerCurrent(long newValue)
	{
	}

	public void ChangeExp(long newValue)
	{
		// The value is stored before the update call so that whatever CallSub_UpdateMyEXP triggers
		// sees the new experience.
		GetMyProperties().ExpCurrent = newValue;
		GameManager.Instance.CallSub_UpdateMyEXP();
	}

	public void ChangeGiamST(long newValue)
	{
	}

	public void ChangeXuyenGiap(long newValue)
	{
	}

	public void ChangePhanST(long newValue)
	{
	}

	public void ChangeNeHieuUng(long newValue)
	{
	}

	public void ChangeHutMau(long newValue)
	{
	}

	public void ChangeBaoKich(long newValue)
	{
	}

	public void FreezeControlMyPlayer()
	{
	}

	public void UnFreezeControlMyPlayer()
	{
	}

	public void RegisterNhanThuatProjectile(Action<int, int> callback)
	{
	}

	public void UnRegisterNhanThuatProjectile(Action<int, int> callback)
	{
	}

	public void RegisterBiThuatProjectile(Action<int> callback)
	{
	}

	public void UnRegisterBiThuatProjectile(Action<int> callback)
	{
	}

	public void SetCooldownLeft(int indexSkill, int cooldownLeft)
	{
	}

	public void SetCooldownLeftBiThuat(int indexSkill, int cooldownLeft)
	{
	}

	public void SetCC_HonLoan(bool set)
	{
	}

	private UniTaskVoid StartChaosEffect()
	{
		return default(UniTaskVoid);
	}

	public void SetCC_Slient(bool set)
	{
	}

	public void SetCC_Stun(bool set)
	{
	}

	/// <summary>The player's client-side state (set on joining a map; nothing reads it yet).</summary>
	private CharState _charState;

	private void SetCharState(CharState state)
	{
		_charState = state;
	}

	public void HandleJoinMap()
	{
		SetCharState(CharState.JOIN_MAP);
	}

	/// <summary>
	/// Only the target check guards this path; unlike the NhanThuat-special and BiThuat casts it
	/// checks no mana and records no cooldown.
	/// </summary>
	public bool HandleAtk(int indexSkill, int idSkill, bool auto = false)
	{
		// The normal attack needs a live target, and goes out on it.
		if (GameManager.Instance.OnClick.CoTheTanCongMucTieu() == false)
		{
			return false;
		}
		return UseSkill(indexSkill, idSkill);
	}

	public void PrepareNormalAttackChase()
	{
	}

	public void StartNormalAttackLerpDash(Vector3 targetPos, float attackRange, UnityAction onArrived)
	{
	}

	private bool CheckManaAtk(int idSkill, bool isBiThuat = false)
	{
		// Mana check plus cooldown check for one skill; returns true only when both pass, and
		// false with an error log when properties or skill data are missing.
		MyPlayerProperties myPlayerProperties = GetMyProperties();
		if (myPlayerProperties == null)
		{
			Debug.LogError("MyPlayerProperties is NULL!");
			Debug.LogError($"Stack Trace: {Environment.StackTrace}");
			return false;
		}
		SkillProperties skillAttackDataById = GameManager.Instance.GetSkillAttackDataById(idSkill);
		if (skillAttackDataById == null)
		{
			Debug.LogError($"Cannot find skill data for idSkill: {idSkill}");
			return false;
		}
		// The mana check runs only when the skill names a stat column (index ≥ 0) that the
		// player's stats contain; a skill with index -1, or an index missing from stats, skips
		// straight to the cooldown test.
		if (skillAttackDataById.MIndexColumnMana >= 0 && myPlayerProperties.stats.ContainsKey(skillAttackDataById.MIndexColumnMana))
		{
			long num = myPlayerProperties.stats[skillAttackDataById.MIndexColumnMana];
			// The cost is the skill's mana cost. For example, a stat of 40 against a cost of 50
			// fails, and against a cost of 40 it passes, because only a strictly smaller value fails.
			long num2 = skillAttackDataById.ManaCost;
			if (num < num2)
			{
				return false;
			}
		}
		// BiThuat casts test their own table, so the same idSkill can be on cooldown as one kind
		// and free as the other.
		if (isBiThuat)
		{
			return !IsInCoolDownBiThuat(idSkill);
		}
		return !IsInCoolDown(idSkill);
	}

	// since it was last used (both tables are keyed by the skill).
	private bool IsInCoolDown(int idSkill)
	{
		// Example: cast at Time.time 10 with cooldown 3; at 12.5 the gap 2.5 < 3 keeps it on
		// cooldown, at 13 the gap 3 is not < 3 so it is free. A skill with no entry in either
		// table counts as free.
		return _frameLastAttacked != null && _CooldownSkills != null
			&& _frameLastAttacked.TryGetValue(idSkill, out float last) && _CooldownSkills.TryGetValue(idSkill, out float cd)
			&& Time.time - last < cd;
	}

	private bool IsInCoolDownBiThuat(int idSkill)
	{
		// Same rule as IsInCoolDown, applied to the BiThuat tables.
		return _frameLastAttackedBiThuat != null && _CooldownBiThuat != null
			&& _frameLastAttackedBiThuat.TryGetValue(idSkill, out float last) && _CooldownBiThuat.TryGetValue(idSkill, out float cd)
			&& Time.time - last < cd;
	}

	private void UseSkillAfterApproach(int indexSkill, int idSkill)
	{
	}

	/// <summary>Sends the attack with skill idSkill on the current target (an enemy or a player).</summary>
	private bool UseSkill(int indexSkill, int idSkill)
	{
		OnClickManager onClick = GameManager.Instance.OnClick;
		// The command depends on the current target's kind; only idSkill and the target id go into
		// the packet, not indexSkill.
		int cmd = onClick.TargetIsPlayer() ? CMDClient.PLAYER_ATTACK_PLAYER : CMDClient.PLAYER_ATTACK_ENEMY;
		NetworkManager.Instance.SendOut(new ClienSendAttackPB { idSkill = idSkill, targetMainId = onClick.IdTargetCurrent() }, NetworkManager.GameServerTarget, cmd);
		// Raised once the packet is handed off; the method returns true whenever it is reached.
		_usingSkill = true;
		return true;
	}

	public void ClearNormalAttackQueue()
	{
	}

	public bool HasQueuedNormalAttack
	{
		get
		{
			return false;
		}
	}

	public void ClearActiveNormalAttack()
	{
	}

	public void OnNormalAttackAnimComplete()
	{
	}

	private bool ShouldBufferNormalAttack(int indexSkill)
	{
		return false;
	}

	private void RecoverStuckNormalAttackState()
	{
	}

	public void TickAttackQueueRecovery()
	{
	}

	private bool ShouldBlockNormalAttackQueueState()
	{
		return false;
	}

	private bool TryQueueNormalAttack(int indexSkill, int idSkill, bool auto)
	{
		return false;
	}

	private void TryConsumeQueuedNormalAttack()
	{
	}

	public override void ResetUsingSkill()
	{
		_usingSkill = false;
	}

	public void ResetSkillAttackCombo()
	{
		// Clears the combo runtime's own state; _usingSkill is left alone.
		_skillAttackCombo.Reset();
	}

	public override void HandleReborn()
	{
		base.HandleReborn();
	}

	public override void HandleDie()
	{
		// Base death handling runs first, then the skill-in-use flag is cleared.
		base.HandleDie();
		ResetUsingSkill();
	}

	private bool TryBeginEncodedSkillDash(int indexSkill, int idSkill, Action onDashComplete, bool isBiThuat)
	{
		return false;
	}

	private void TryBeginEncodedSkillSpin(int indexSkill, int idSkill, bool isBiThuat)
	{
	}

	private bool IsNhanThuatLungeSkill(int indexSkill)
	{
		return false;
	}

	private bool IsBiThuatLungeSkill(int indexSkill)
	{
		return false;
	}

	private bool IsEncodedLungeSkill(int indexSkill, bool isBiThuat)
	{
		return false;
	}

	private int GetEncodedSpinIndexSkill(bool isBiThuat)
	{
		return 0;
	}

	private bool TryGetBiThuatDashTowardTarget(Vector2 myPos, out Vector2 dir, out float maxTravel)
	{
		dir = default(Vector2); maxTravel = default(float);
		return false;
	}

	private Vector2 GetBiThuatDashFallbackDirection()
	{
		return default(Vector2);
	}

	/// <summary>
	/// The player's input (PlayerInput) drives the handler; it is ignored while the player is dead
	/// or moved by an auto move. A move that starts or turns sends where it starts (UPDATE_POSTION).
	/// </summary>
	public void HandleMyInput(FrameInput frameInput)
	{
		// Input is dropped while there is no handler, while the player is dead, or while the
		// handler's CheckMove reports true.
		if (_PlayerHandler == null || IsDie || _PlayerHandler.CheckMove())
		{
			return;
		}
		_PlayerHandler.HandleInput(frameInput, true);
		// The position is sent on every frame whose Move vector is nonzero, and it is read after
		// HandleInput has run for that frame.
		if (frameInput.Move != Vector2.zero)
		{
			GameManager.Instance.SendPositionUpdate(_PlayerHandler.transform.position);
		}
	}

	public void InitMyStats(Dictionary<int, long> props)
	{
	}

	public MyPlayerProperties GetMyProperties()
	{
		// Explicit cast: a null _PlayerProperties comes back as null (which CheckManaAtk tests
		// for), while an object of another type throws InvalidCastException.
		return (MyPlayerProperties)_PlayerProperties;
	}

	/// <summary>
	/// The own character as the map lists it (hp, speed, flag, position, ...: the fields the login
	/// data's MainCharacterPB lacks).
	/// </summary>
	public bool UpdatePropertiesBasic(OtherCharacterPB pb)
	{
		bool result = false;
		// Returns whatever SetProperties reports for this packet.
		result = _PlayerProperties.SetProperties(pb);
		return result;
	}

	public void HandlerAutoMove(Vector3 posTarget, float rangeCast, bool isMeele, UnityAction callback)
	{
	}

	public void SendMoveToServer(ToTarget toTarget)
	{
	}

	public void SetDiemTanAc(int pbValue)
	{
		// The int is widened to long and stored under PlayerStats slot 18 through InitMyStats.
		long num = pbValue;
		GetMyProperties().InitMyStats((MyPlayerProperties.PlayerStats)18, num);
	}

	public TypeCharacter GetMyType()
	{
		TypeCharacter result = default(TypeCharacter);
		result = GetMyProperties().TypeCharacter;
		return result;
	}

	public void CanFly(bool b)
	{
	}

	public void ChangeGiapMyPlayer(long newValue)
	{
	}

	public NormalAttackQueueInspectorSnapshot GetAttackQueueInspectorSnapshot()
	{
		// The queue is this class's own queued/active normal-attack fields; the animation-busy flag
		// shows why a queued attack might be held back.
		return new NormalAttackQueueInspectorSnapshot { HasQueuedAttack = _hasQueuedNormalAttack, QueuedIndexSkill = _queuedNormalAttackIndexSkill, QueuedIdSkill = _queuedNormalAttackIdSkill, QueuedAuto = _queuedNormalAttackAuto, ActiveNormalAttack = _activeNormalAttack, ActiveIndexSkill = _activeNormalAttackIndexSkill, AnimPlaying = IsNormalAttackAnimPlaying };
	}

	public bool HandleNhanThuatSpecial(int indexSkill, int idSkill, bool auto = false)
	{
		// Both public cast entry points share one path and differ only in the SkillCastKind passed
		// in.
		return HandleEncodedSkillCast(indexSkill, idSkill, auto, SkillCastKind.NhanThuatSpecial);
	}

	public bool HandleBiThuat(int indexSkill, int idSkill, bool auto = false)
	{
		return HandleEncodedSkillCast(indexSkill, idSkill, auto, SkillCastKind.BiThuat);
	}

	private bool HandleEncodedSkillCast(int indexSkill, int idSkill, bool auto, SkillCastKind castKind)
	{
		// A cast needs a live target, the skill's mana and the skill off cooldown.
		if (GameManager.Instance.OnClick.CoTheTanCongMucTieu() == false || !CheckManaAtk(idSkill, castKind == SkillCastKind.BiThuat))
		{
			return false;
		}
		return ExecuteEncodedSkillCast(indexSkill, idSkill, castKind);
	}

	private bool ExecuteEncodedSkillCast(int indexSkill, int idSkill, SkillCastKind castKind)
	{
		// Any kind other than BiThuat is handled as a NhanThuat-special cast.
		return castKind == SkillCastKind.BiThuat ? UseBiThuatCast(indexSkill, idSkill) : UseNhanThuatSpecialCast(indexSkill, idSkill);
	}

	private bool UseNhanThuatSpecialCast(int indexSkill, int idSkill)
	{
		// The cooldown is stamped before the attack is sent. Example: cast at Time.time 20 with
		// Cooldown 5; CheckManaAtk then refuses this id until 25. CheckManaAtk has already
		// rejected ids with no skill data.
		_frameLastAttacked[idSkill] = Time.time;
		_CooldownSkills[idSkill] = GameManager.Instance.GetSkillAttackDataById(idSkill).Cooldown;
		return UseSkill(indexSkill, idSkill);
	}

	private bool UseBiThuatCast(int indexSkill, int idSkill)
	{
		// Same stamping as UseNhanThuatSpecialCast, but into the BiThuat tables.
		_frameLastAttackedBiThuat[idSkill] = Time.time;
		_CooldownBiThuat[idSkill] = GameManager.Instance.GetSkillAttackDataById(idSkill).Cooldown;
		return UseSkill(indexSkill, idSkill);
	}

	private bool TryBeginEncodedSkillMovement(int indexSkill, int idSkill, Struct_OnPlayerAttacked attackData, bool isBiThuat)
	{
		return false;
	}

	private void NotifyPlayerHurt()
	{
	}

	/// <summary>The machine the player last switched to by name (PopupNpcChat's missions -2 to -5).</summary>
	public string machineName;

	public void ChangeMachine(string name)
	{
		// Only the name is stored here.
		machineName = name;
	}

	/// <summary>
	/// Sends the player to the home map (PLAYER_GO_HOME, as DiePopup does). This version shows no
	/// NPC chat on arrival, so showNpcChat is not read.
	/// </summary>
	public void OpenMapHome(bool showNpcChat)
	{
		// Only the command is sent; no payload goes with it.
		NetworkManager.Instance.SendOut(NetworkManager.GameServerTarget, CMDClient.PLAYER_GO_HOME);
	}

	/// <summary>Moves the target mark from the target oldId to the target newId (-1: none).</summary>
	public void CreateTagById(long oldId, long newId)
	{
		// Nothing happens until the click-target list exists.
		if (OnClickTarget.ListClickTarget == null)
		{
			return;
		}
		// Find yields null for an id with no entry, and ?. then skips the call. The old mark is
		// cleared before the new one is set, so when oldId equals newId the target ends up
		// selected.
		OnClickTarget.ListClickTarget.Find(t => t.TargetId == oldId)?.Unselect();
		if (newId != -1)
		{
			OnClickTarget.ListClickTarget.Find(t => t.TargetId == newId)?.OnClickSelect();
		}
	}

	/// <summary>The info of the map the player is on (only its id when the map table has no row for it).</summary>
	public MapInfo currentMap => GameManager.Instance.MapInfos.TryGetValue(GameManager.Instance.IdMapCurrent, out MapInfo info) ? info : new MapInfo { IdMap = GameManager.Instance.IdMapCurrent };

	/// <summary>
	/// One follow handler is created per player and handed out by reference.
	/// </summary>
	private readonly FollowHandler _followHandler = new FollowHandler();

	public FollowHandler GetFollowHandler()
	{
		return _followHandler;
	}
}
