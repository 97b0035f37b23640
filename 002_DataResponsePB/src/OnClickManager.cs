/*
 * Holds the local player's current target and picks new ones. Every click and auto-target method
 * ends in OnClickSelectTarget. For a real id, it moves the own player's tag and sends a change
 * request only when the id differs from the held one. It then calls CallSub_SelectTarget, which
 * clears the old target through CallSub_OffTarget, stores the new id and info, fills the matching
 * target board and notifies subscribers. An id of -1 means no target. The When… handlers react to
 * removals and HP changes, and act only when the given id matches a held id.
 */
using Cysharp.Threading.Tasks;
using DataResponsePB;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using JalnoVia.DesignPattern;

public class OnClickManager
{
	private GameManager _parent;
	private PlayerManager _playerManager;
	private EnemyManager _enemyManager;
	private UeThoManager _ueThoManager;

	private OnClickTarget _onClickCurrent;
	private TargetUIInfo _infoTargetCurrent;

	/// <summary>
	/// Id of the selected target, or -1 when there is none. CallSub_OffTarget resets it, and
	/// IsNoTarget, the HP handlers and ReturnTransformTarget all key on it.
	/// </summary>
	private long _idTargetSelecting;
	/// <summary>
	/// Keeps the last applied id even after CallSub_OffTarget resets the selecting id. The player
	/// HP handlers use it, so they can still react to a target that was just cleared.
	/// </summary>
	private long _idTargetLastSelecting;

	private UnityAction<TargetUIInfo> _actionTargetSelect;
	private UnityAction _offTargetSelect;

	// components
	private float _radiusCheck;
	/// <summary>
	/// Filled by SetTargetForus as a copy of the caller's list, emptied in the PK branch of
	/// ClickFindPlayerByButton, and read by IsFocus.
	/// </summary>
	private List<OnClickTarget> _isFocusPK;
	/// <summary>The focused PK targets (GameManager.SwitchTargetFocus cycles through them).</summary>
	public List<OnClickTarget> FocusPK => _isFocusPK;
	/// <summary>
	/// Scratch list shared by UeThoGetObjAttackNearPlayer and ClickFindPlayerByButton. Each of them
	/// clears it before and after use, so it holds nothing between calls.
	/// </summary>
	private List<OnClickTarget> _listCheckAround;

	/// <summary>The manager GameManager made last.</summary>
	public static OnClickManager Instance { get; private set; }

	/// <summary>
	/// Registers itself as Instance and starts with no target: both ids are -1, the info is default
	/// and there are no subscribers. radiusCheck is only stored.
	/// </summary>
	public OnClickManager(GameManager parent,
		PlayerManager playerManager,
		EnemyManager enemyManager,
		UeThoManager ueThoManager,
		float radiusCheck)
	{
		// Each new manager overwrites Instance, so Instance always points to the one built last.
		Instance = this;
		_parent				= parent;
		_playerManager		= playerManager;
		_enemyManager		= enemyManager;
		_ueThoManager		= ueThoManager;

		_onClickCurrent		= null;
		_infoTargetCurrent	= default;

		_idTargetSelecting	= -1;
		_idTargetLastSelecting = -1;

		_actionTargetSelect = null;
		_offTargetSelect	= null;
		// components
		_radiusCheck		= radiusCheck;
		_isFocusPK			= new List<OnClickTarget>();
		_listCheckAround	= new List<OnClickTarget>();
	}

	// Sub; UnSub
	public void AddSub_SelectTarget(UnityAction<TargetUIInfo> callback)
	{
		// Null callbacks are ignored, so subscribing null never changes the delegate.
		if (callback != null)
		{
			_actionTargetSelect += callback;
		}
	}

	public void RemoveSub_SelectTarget(UnityAction<TargetUIInfo> callback)
	{
		if (callback != null)
		{
			_actionTargetSelect -= callback;
		}
	}

	/// <summary>
	/// The board is chosen by testing the id as player, then boss, then UeTho, then enemy, and the
	/// first match wins. For id -1 with data whose TypeTarget isn't Player, the whole block is
	/// skipped. In that case _idTargetSelecting is not touched here, and only the subscribers run.
	/// </summary>
	public void CallSub_SelectTarget(TargetUIInfo data, long id)
	{
		// A selection is applied only with a usable id, or with player data, and with a filled
		// target (its name set).
		// Either way the subscribers below still receive data, including default when the
		// selection is cleared.
		if ((id != -1 || data.TypeTarget == TypeTarget.Player) && data.TargetName != null)
		{
			// The old target is cleared first, so OffTargetInfo and the off-target subscribers run
			// before the new board is filled.
			CallSub_OffTarget();

			_idTargetSelecting = id;
			// Both ids take the new value. Only the selecting id is reset later by
			// CallSub_OffTarget.
			_idTargetLastSelecting = id;

			_infoTargetCurrent = data;

			if (GameManager.Instance.CheckTypeTargetIsPlayer(id))
			{
				UiManager.Instance.PlayerTargetInfoUI?.SetInfoTargetBoard(data, id);
			}
			else if (GameManager.Instance.CheckTypeTargetIsBoss(id))
			{
				UiManager.Instance.PlayerTargetInfoUI?.SetInfoTargetBossBoard(data, id);
			}
			else if (GameManager.Instance.CheckTypeTargetUeTho(id))
			{
				// The UeTho and monster boards both look their record up through
				// _enemyManager.GetForTarget, with the id narrowed to int.
				UiManager.Instance.PlayerTargetInfoUI.SetInfoTargetUeThoBoard(_enemyManager.GetForTarget((int)id));
			}
			else if (GameManager.Instance.CheckTypeTargetIsEnemy(id) == true)
			{
				UiManager.Instance.PlayerTargetInfoUI?.SetInfoTargetMonsterBoard(_enemyManager.GetForTarget((int)id));
			}
		}

		// The select subscribers run whether or not the selection block above ran.
		if (_actionTargetSelect == null)
			return;

		_actionTargetSelect(data);
	}

	// unsub
	public void AddSub_OffTarget(UnityAction callback)
	{
		if (callback != null)
			_offTargetSelect += callback;
	}

	public void RemoveSub_OffTarget(UnityAction callback)
	{
		if (callback != null)
			_offTargetSelect -= callback;
	}

	/// <summary>
	/// Resets the held info and the selecting id, but not _idTargetLastSelecting. It then hides the
	/// target info UI and notifies the off-target subscribers.
	/// </summary>
	public void CallSub_OffTarget()
	{
		_infoTargetCurrent = default;
		_idTargetSelecting = -1;

		UiManager.Instance.OffTargetInfo();

		if (_offTargetSelect == null)
			return;

		_offTargetSelect();
	}

	// interface of target
	public bool IsNoTarget()
	{
		return (_idTargetSelecting == -1); // ko có ai đc chọn
	}

	public bool TargetIsPlayer()
	{
		return _infoTargetCurrent.TypeTarget == TypeTarget.Player; // có đc chọn
	}

	public bool TargetIsEnemy()
	{
		return _infoTargetCurrent.TypeTarget == TypeTarget.Enemy;
	}

	/// <summary>
	/// True only when the held target is a player or an enemy with CurrentHp above zero; every
	/// other type counts as hp 0. Example: an enemy with CurrentHp 250 gives true, and a target of
	/// type None gives false.
	/// </summary>
	public bool CoTheTanCongMucTieu()
	{
		// check xem thằng target còn sống ko
		ulong? hp = null;

		if (TargetIsPlayer())
		{
			// target là player
			hp = (ulong)_infoTargetCurrent.CurrentHp;
		}
		else if (TargetIsEnemy())
		{
			// target là monster
			hp = (ulong)_infoTargetCurrent.CurrentHp;
		}
		else
		{
			// không có target
			hp = 0;
		}

		return hp > 0;
	}

	public TypeTarget TypeTargetCurrent()
	{
		return _infoTargetCurrent.TypeTarget;
	}

	public bool IsTargetPlayer()
	{
		return TargetIsPlayer();
	}

	public long IdTargetCurrent()
	{
		return _idTargetSelecting;
	}

	/// <summary>
	/// Returns a name only for player or enemy targets, and the empty string for anything else.
	/// </summary>
	public string GetTargetDisplayName()
	{
		if (TargetIsPlayer())
		{
			return _infoTargetCurrent.TargetName;
		}

		if (TargetIsEnemy())
		{
			return _infoTargetCurrent.TargetName;
		}

		return "";
	}

	public TargetUIInfo GetTargetUIInfo()
	{
		return _infoTargetCurrent;
	}

	/// <summary>
	/// Returns the transform of a living target. Players come from PlayerManager by id. Enemies are
	/// looked up by in-map id in EnemyManager when the own player's id is not -1, and in
	/// UeThoManager otherwise. Returns null when the target isn't alive, is of another type, or
	/// isn't found.
	/// </summary>
	public Transform ReturnTransformTarget()
	{
		OnClickTarget onClickTarget = null;
		if (CoTheTanCongMucTieu() == false)
			return null;

		if (TargetIsPlayer())
		{
			return _playerManager.GetTransformPlayer(_idTargetSelecting);
		}
		else if (TargetIsEnemy())
		{
			if (PlayerManager.Instance.PlayerMyOwner.GetPlayerID() != -1)
			{
				onClickTarget = _enemyManager.GetEnemyByIdInMap((int)_idTargetSelecting)?.OnClickTarget;
			}
			else
			{
				onClickTarget = _ueThoManager.GetUeThoWithIdInMap((int)_idTargetSelecting);
			}

			if (onClickTarget != null)
			{
				return onClickTarget.transform;
			}
			else
				return null;
		}
		else
			return null;
	}

	public bool TargetIsPlayerPk()
	{
		return CoTheTanCongMucTieu() && TargetIsPlayer();
	}

	/// <summary>
	/// Selects the nearest non-boss monster within the default 100 units of the own player, with no
	/// type filter, and returns whether one was found.
	/// </summary>
	public bool AutoOnClickPlayerPkNear()
	{
		OnClickTarget onclickTargetMedicine = UeThoGetObjAttackNearPlayer(_parent.GetPosPlayerMyOwner());

		if (onclickTargetMedicine != null)
		{
			OnClickSelectTarget(onclickTargetMedicine._targetUIInfo, onclickTargetMedicine.TargetId);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Works in two passes: it first collects the active, non-null non-boss monsters within
	/// distanceCheck that pass the filter, then returns the nearest of them. With typeTarget set,
	/// only that type passes. With None and _isTanSat false, balloons and rank balloons are skipped
	/// unless their TypeMonster is TanSat, Bom or Summon. With _isTanSat true, only TanSat monsters
	/// pass.
	/// </summary>
	public OnClickTarget UeThoGetObjAttackNearPlayer(Vector2 posMyPlayer, TypeTarget typeTarget = TypeTarget.None, float distanceCheck = 100, bool _isTanSat = false)
	{
		_listCheckAround?.Clear();

		Vector2 pos = Vector2.zero;
		int count = _enemyManager.EnemyMonsterNonBoss.Count;
		for (int i = 0; i < count; i++)
		{
			if (_enemyManager.EnemyMonsterNonBoss[i] != null)
			{
				if (typeTarget != TypeTarget.None)
				{
					if(_enemyManager.EnemyMonsterNonBoss[i]._targetUIInfo.TypeTarget != typeTarget)
						continue;
				}
				else
				{
					// ko có mục tiêu rõ ràng
					if (_isTanSat == false)
					{
						if (_enemyManager.EnemyMonsterNonBoss[i]._targetUIInfo.TypeMonster != TypeMonsterGopPT.TanSat
							&& _enemyManager.EnemyMonsterNonBoss[i]._targetUIInfo.TypeMonster != TypeMonsterGopPT.Bom
							&& _enemyManager.EnemyMonsterNonBoss[i]._targetUIInfo.TypeMonster != TypeMonsterGopPT.Summon)
						{
							if (_enemyManager.EnemyMonsterNonBoss[i]._targetUIInfo.TypeTarget == TypeTarget.Balloon || _enemyManager.EnemyMonsterNonBoss[i]._targetUIInfo.TypeTarget == TypeTarget.RankBalloon)
								continue;
						}
					}
					else
					{
						if (_enemyManager.EnemyMonsterNonBoss[i]._targetUIInfo.TypeMonster != TypeMonsterGopPT.TanSat)
							continue;
					}
				}

				// Only x and y are compared, because both Vector2 values become Vector3 with z 0
				// for the distance.
				pos.x = _enemyManager.EnemyMonsterNonBoss[i].transform.position.x;
				pos.y = _enemyManager.EnemyMonsterNonBoss[i].transform.position.y;

				if (Vector3.Distance(posMyPlayer, pos) <= distanceCheck)
				{
					if (_enemyManager.EnemyMonsterNonBoss[i].gameObject.activeInHierarchy == true)
						_listCheckAround.Add(_enemyManager.EnemyMonsterNonBoss[i]);
				}
			}
		}

		if (_listCheckAround.Count < 1)
			return null;

		// trả về thằng gần nhất
		float minCalc = 1000f;
		OnClickTarget enemyNearResult = null;
		// The strict less-than keeps the earlier candidate on ties. minCalc starts at 1000, so
		// with the default distanceCheck of 100 every collected candidate beats it. Example:
		// candidates at 40 and 25 give the one at 25.
		for (int i = 0; i < _listCheckAround.Count; i++)
		{
			pos.x = _listCheckAround[i].transform.position.x;
			pos.y = _listCheckAround[i].transform.position.y;

			float calc = Vector3.Distance(posMyPlayer, pos);
			if (calc < minCalc)
			{
				minCalc = calc;
				enemyNearResult = _listCheckAround[i];
			}
		}

		// Cleared again, so the shared list is empty for the next caller. The early return above
		// only happens when the list is already empty.
		_listCheckAround.Clear();

		return enemyNearResult;
	}

	/// <summary>
	/// Target priority: a boss from the parent's PvE pick is taken at once. If the own player fails
	/// the team PK check, the PvE pick is used, or no target. Otherwise it tries a focused PK
	/// target from the parent, then the parent's best team PK target, then the PvE pick. With none
	/// of these, it clears with id -1.
	/// </summary>
	public void ClickTarget(Vector2 posMyPlayer, bool clickSwitch = false, TypeTarget typeTarget = TypeTarget.None)
	{
		OnClickTarget onClickTargetPve = _parent.GetBestClickTargetPve(posMyPlayer, this._onClickCurrent, clickSwitch, typeTarget);
		OnClickTarget onClickTargetPvpFocus;
		OnClickTarget onClickTargetPvpJustNearMe;

		if (onClickTargetPve != null)
		{
			// OnClick fires on the PvE pick as soon as it is found, even when a PK target is
			// selected later.
			onClickTargetPve.OnClick();

			if (_parent.CheckTypeTargetIsBoss(onClickTargetPve.TargetId) == true)
			{
				OnClickSelectTarget(onClickTargetPve._targetUIInfo, onClickTargetPve.TargetId);
				return;
			}
		}

		// From here on, the PvE pick is selected only when the PK check fails or no PK target
		// turns up.
		if (_playerManager.CheckTeamPkAcceptable(_parent.PlayerManager.PlayerMyOwner) == false)
		{
			if (onClickTargetPve != null)
			{
				OnClickSelectTarget(onClickTargetPve._targetUIInfo, onClickTargetPve.TargetId);
				return;
			}
			else
			{
				// ko có target >> unselect để kích hoạt Sub_OffSelectTarget
				OnClickSelectTarget(default, -1);
				return;
			}
		}

		// player pk
		onClickTargetPvpFocus = _parent.SwitchTargetFocus(this._onClickCurrent);

		if (onClickTargetPvpFocus != null)
		{
			onClickTargetPvpFocus.OnClick();

			OnClickSelectTarget(onClickTargetPvpFocus._targetUIInfo, onClickTargetPvpFocus.TargetId);

			return;
		}

		onClickTargetPvpJustNearMe = _parent.GetBestTeamPkTarget(posMyPlayer, this._onClickCurrent, clickSwitch);

		if (onClickTargetPvpJustNearMe != null)
		{
			// Here the selection is made before OnClick, while the focus branch above calls
			// OnClick first.
			this.OnClickSelectTarget(onClickTargetPvpJustNearMe._targetUIInfo, onClickTargetPvpJustNearMe.TargetId);
			onClickTargetPvpJustNearMe.OnClick();

			return;
		}
		// tìm quái gần nhất

		if (onClickTargetPve != null)
		{
			OnClickSelectTarget(onClickTargetPve._targetUIInfo, onClickTargetPve.TargetId);
			return;
		}
		else
		{
			// ko có target >> unselect để kích hoạt Sub_OffSelectTarget
			OnClickSelectTarget(default, -1);
			return;
		}
	}

	// target player tu auto
	public void ClickFindPlayerByButton(Vector2 posMyPlayer)
	{
		// TH2: Player lấy theo tag cho biết mình đã chọn thằng nào chưa
		if (TargetIsPlayer())
		{
			// Branch for a held player target: a new player is chosen by _typeAutoOnclick. Warman
			// picks at random, Content picks the lowest HP ratio, Count picks the locked player or
			// the one with the fewest assists, and Wizard picks the nearest. The pick, or id -1,
			// goes to OnClickSelectTarget.
			OnClickTarget onclickTargetMedicine = null;
			float calcPlayerDieMin;

			// With no monitored players, only Warman picks, at random from the players in the map
			// plus the bosses. Every other mode ends with no pick and clears the target.
			int _countPlayer = PlayerManager.Instance.PlayerInMapMonitor.Count;
			if (_countPlayer > 0)
			{
				switch (_parent._typeAutoOnclick)
				{
					case Enum_OnClickAutoInPvPForce.Warman: // get all
						var list = PlayerManager.Instance.GetPlayersInMapMonitorFirst(_infoTargetCurrent.Id);

						if (list.Count > 0)
						{
							// Random.Range with int bounds excludes list.Count, so the index
							// always lands inside the list.
							onclickTargetMedicine = list[Mathf.RoundToInt(UnityEngine.Random.Range(0, list.Count))];
						}
						break;

					//lấy theo người có hp thấp nhất
					case Enum_OnClickAutoInPvPForce.Content:
						// The HP ratio is CurrentHp over MaxHp and the bound starts at 1, so a
						// player at full HP is never chosen. The held target is skipped. Example:
						// 300/1000 = 0.3 beats 800/1000 = 0.8.
						calcPlayerDieMin = 1;
						int indexPlayerDieMin = -1;

						_countPlayer = PlayerManager.Instance.PlayerInMapMonitor.Count;
						for (int i = 0; i < _countPlayer; i++)
						{
							OnClickTarget playerChannelTemp = PlayerManager.Instance.PlayerInMapMonitor[i];
							if (playerChannelTemp != null)
								if (playerChannelTemp.TargetId != _infoTargetCurrent.Id)
								{
									float calc = (float)playerChannelTemp._targetUIInfo.CurrentHp / (float)playerChannelTemp._targetUIInfo.MaxHp;
									if (calc < calcPlayerDieMin)
									{
										calcPlayerDieMin = calc;
										indexPlayerDieMin = i;
									}
								}
						}
						if (indexPlayerDieMin != -1) onclickTargetMedicine = PlayerManager.Instance.PlayerInMapMonitor[indexPlayerDieMin];
						break;

					case Enum_OnClickAutoInPvPForce.Count:
						bool isLock = false;
						// A locked id other than -1 wins if GetPlayerMonitorWithId still finds
						// that player. Otherwise the PK player other than the held one with the
						// fewest ListPlayerAssist entries is taken, with the bound starting at
						// 1001.
						long IdPlayerLockForCount = PB.IdPlayerCurLock;

						if (IdPlayerLockForCount != -1)
						{
							// còn lock
							onclickTargetMedicine = PlayerManager.Instance.GetPlayerMonitorWithId(IdPlayerLockForCount);
							if (onclickTargetMedicine != null)
							{
								isLock = true;
							}
						}

						if (isLock == false)
						{
							calcPlayerDieMin = 1001; // số người pk

							int _countPlayerMonitorAttack = PlayerManager.Instance.PlayerInMapMonitor.Count;
							for (int i = 0; i < _countPlayerMonitorAttack; i++)
							{
								OnClickTarget playerChannelTemp = PlayerManager.Instance.PlayerInMapMonitor[i];
								if (playerChannelTemp != null && PlayerManager.Instance.InPK(playerChannelTemp))
									if (playerChannelTemp.TargetId != _infoTargetCurrent.Id)
									{
										float calc = playerChannelTemp.ListPlayerAssist.Count;
										if (calc < calcPlayerDieMin)
										{
											calcPlayerDieMin = calc;
											onclickTargetMedicine = PlayerManager.Instance.PlayerInMapMonitor[i];
										}
									}
							}
						}

						break;

					//lấy theo gần nhất
					case Enum_OnClickAutoInPvPForce.Wizard:
						_countPlayer = PlayerManager.Instance.PlayerInMapMonitor.Count;
						// The bound is three times the map edge's x, so only players nearer than
						// that qualify. The own player is skipped by id.
						calcPlayerDieMin = MapManager.Instance.GetEdge().x * 3;
						for (int i = 0; i < _countPlayer; i++)
						{
							OnClickTarget playerChannelTemp = PlayerManager.Instance.PlayerInMapMonitor[i];
							if (playerChannelTemp != null)
								if (playerChannelTemp.TargetId != _parent.GetMyId())
								{
									float calc = _parent.DistanceBetweenMe2Player(playerChannelTemp.TargetId);
									if (calc < calcPlayerDieMin)
									{
										calcPlayerDieMin = calc;
										onclickTargetMedicine = PlayerManager.Instance.PlayerInMapMonitor[i];
									}
								}
						}

						break;

					default:
						break;
				}
			}
			else
			{
				switch (_parent._typeAutoOnclick)
				{
					case Enum_OnClickAutoInPvPForce.Warman: // get all
						var list = PlayerManager.Instance.GetPlayersInMap();
						list.AddRange(EnemyManager.Instance.EnemyBoss);

						if (list.Count > 0)
						{
							onclickTargetMedicine = list[Mathf.RoundToInt(UnityEngine.Random.Range(0, list.Count))];
						}
						break;
					default:
						break;
				}
			}

			if (onclickTargetMedicine != null)
			{
				OnClickSelectTarget(onclickTargetMedicine._targetUIInfo, onclickTargetMedicine.TargetId);
			}
			else
			{
				OnClickSelectTarget(default, -1);
			}

			return;
		}

		// TH1
		// Player lấy theo khoảng cách TH tự lấy chọn mục tiêu là player
		{
			// Branch for a held target that isn't a player. With fewer than two monitored players,
			// it takes the nearest TanSat monster within 100, else the parent's boss, else no
			// target. Every mode behaves the same here.
			int _countPlayer = _parent.PlayerManager.PlayerInMapMonitor.Count;
			if (_countPlayer < 2)
			{
				// tự target quái
				OnClickTarget obj = UeThoGetObjAttackNearPlayer(_parent.GetPosPlayerMyOwner(), TypeTarget.None, 100, true);
				if (obj != null)
				{
					OnClickSelectTarget(obj._targetUIInfo, obj.TargetId);
				}
				else
				{
					switch (_parent._typeAutoOnclick)
					{
						case Enum_OnClickAutoInPvPForce.Warman:
							if (_parent._boss != null)
								OnClickSelectTarget(this._parent._boss._targetUIInfo, this._parent._boss.TargetId);
							else
							{
								OnClickSelectTarget(default, -1);
							}
							break;
						case Enum_OnClickAutoInPvPForce.Content:
						case Enum_OnClickAutoInPvPForce.Count:
						case Enum_OnClickAutoInPvPForce.Wizard:
						default:
							if (this._parent._boss != null)
								OnClickSelectTarget(this._parent._boss._targetUIInfo, this._parent._boss.TargetId);
							else
							{
								OnClickSelectTarget(default, -1);
							}

							break;
					}
				}
			}
			else
			{
				// With two or more monitored players, those in PK fill the shared list and are
				// ranked by the same modes as above. Content and Count don't skip the held target
				// here, and Wizard also requires TypeTarget Player. _isFocusPK is emptied along
				// the way.
				_listCheckAround.Clear();

				// có người PK lấy mục tiêu là player
				_isFocusPK.Clear();

				for (int i = 0; i < _countPlayer; i++)
				{
					OnClickTarget playerChannelTemp = PlayerManager.Instance.PlayerInMapMonitor[i];
					if (playerChannelTemp != null)
					{
						bool iaaValidationNearTarget = PlayerManager.Instance.InPK(playerChannelTemp);
						if (iaaValidationNearTarget == true)
							_listCheckAround.Add(playerChannelTemp);
					}
				}

				_countPlayer = _listCheckAround.Count;

				OnClickTarget onclickTargetMedicine = null;
				switch (_parent._typeAutoOnclick)
				{
					case Enum_OnClickAutoInPvPForce.Warman: // get all
						if (_countPlayer > 0)
						{
							// The int Range excludes the list count, so the index stays valid.
							onclickTargetMedicine = _listCheckAround[Mathf.RoundToInt(UnityEngine.Random.Range(0, _listCheckAround.Count))];
						}
						break;

					//lấy theo người có hp thấp nhất
					case Enum_OnClickAutoInPvPForce.Content:
						float calcPlayerDieMin = 1;
						int indexPlayerDieMin = -1;

						for (int i = 0; i < _countPlayer; i++)
						{
							OnClickTarget playerChannelTemp = _listCheckAround[i];
							float calc = (float)playerChannelTemp._targetUIInfo.CurrentHp / (float)playerChannelTemp._targetUIInfo.MaxHp;
							if (calc < calcPlayerDieMin)
							{
								calcPlayerDieMin = calc;
								indexPlayerDieMin = i;
							}
						}

						if (indexPlayerDieMin != -1) onclickTargetMedicine = _listCheckAround[indexPlayerDieMin];
						break;

					case Enum_OnClickAutoInPvPForce.Count:
						bool isLock = false;
						long IdPlayerLockForCount = PB.IdPlayerCurLock;

						if (IdPlayerLockForCount != -1)
						{
							// còn lock
							onclickTargetMedicine = PlayerManager.Instance.GetPlayerMonitorWithId(IdPlayerLockForCount);
							if (onclickTargetMedicine != null)
							{
								isLock = true;
							}
						}

						if (isLock == false)
						{
							calcPlayerDieMin = 1001; // số người pk

							for (int i = 0; i < _countPlayer; i++)
							{
								OnClickTarget playerChannelTemp = _listCheckAround[i];
								float calc = playerChannelTemp.ListPlayerAssist.Count;
								if (calc < calcPlayerDieMin)
								{
									calcPlayerDieMin = calc;
									onclickTargetMedicine = _listCheckAround[i];
								}
							}
						}

						break;

					//lấy theo gần nhất
					case Enum_OnClickAutoInPvPForce.Wizard:
						calcPlayerDieMin = MapManager.Instance.GetEdge().x * 3;
						for (int i = 0; i < _listCheckAround.Count; i++)
						{
							if (_listCheckAround[i]._targetUIInfo.TypeTarget == TypeTarget.Player)
							{
								OnClickTarget playerChannelTemp = _listCheckAround[i];
								if (playerChannelTemp.TargetId != _parent.GetMyId())
								{
									float calc = _parent.DistanceBetweenMe2Player(playerChannelTemp.TargetId);
									if (calc < calcPlayerDieMin)
									{
										calcPlayerDieMin = calc;
										onclickTargetMedicine = _listCheckAround[i];
									}
								}
							}
						}

						break;

					default:
						break;
				}

				if (onclickTargetMedicine != null)
				{
					OnClickSelectTarget(onclickTargetMedicine._targetUIInfo, onclickTargetMedicine.TargetId);
				}
				else
				{
					// When no player is picked, Warman falls back to the nearest TanSat monster,
					// then the first non-boss monster, then no target. Every other mode clears the
					// target.
					switch (_parent._typeAutoOnclick)
					{
						case Enum_OnClickAutoInPvPForce.Warman:
							OnClickTarget obj = UeThoGetObjAttackNearPlayer(_parent.GetPosPlayerMyOwner(), TypeTarget.None, 100, true);
							if (obj != null)
							{
								OnClickSelectTarget(obj._targetUIInfo, obj.TargetId);
							}
							else if (_enemyManager.EnemyMonsterNonBoss.Count > 0)
							{
								OnClickSelectTarget(_enemyManager.EnemyMonsterNonBoss[0]._targetUIInfo, _enemyManager.EnemyMonsterNonBoss[0].TargetId);
							}
							else OnClickSelectTarget(default, -1);
							break;
						case Enum_OnClickAutoInPvPForce.Content:
						case Enum_OnClickAutoInPvPForce.Count:
						case Enum_OnClickAutoInPvPForce.Wizard:
						default:
							OnClickSelectTarget(default, -1);
							break;
					}
				}

				// The shared list is emptied before returning, as in UeThoGetObjAttackNearPlayer.
				_listCheckAround.Clear();

				return;
			}
		}
	}

	/// <summary>
	/// First asks the parent for a PvE pick with the extra true flag. If that gives nothing, or
	/// gives a player, it asks again from the own player's position without the flag. The result is
	/// selected, else the first boss, else no target with id -1.
	/// </summary>
	public void ClickTargetUeThoOrBoss(Vector2 posMyPlayer)
	{
		OnClickTarget onclickTargetPve = _parent.GetBestClickTargetPve(posMyPlayer, null, false, TypeTarget.None, true);

		if (onclickTargetPve == null)
		{
			onclickTargetPve = _parent.GetBestClickTargetPve(_parent.GetPosPlayerMyOwner(), null, false, TypeTarget.None);

			if (onclickTargetPve != null)
			{
				OnClickSelectTarget(onclickTargetPve._targetUIInfo, onclickTargetPve.TargetId);
				return;
			}
			if (this._enemyManager.EnemyBoss.Count > 0)
			{
				OnClickSelectTarget(this._enemyManager.EnemyBoss[0]._targetUIInfo, this._enemyManager.EnemyBoss[0].TargetId);
				return;
			}
			else
			{
				// ko có target >> unselect để kích hoạt Sub_OffSelectTarget
				OnClickSelectTarget(default, -1);
				return;
			}
		}
		else
		{
			if (onclickTargetPve.TypeClickTarget == TypeTarget.Player)
			{
				onclickTargetPve = _parent.GetBestClickTargetPve(_parent.GetPosPlayerMyOwner(), null, false, TypeTarget.None);
			}

			if (onclickTargetPve != null)
			{
				OnClickSelectTarget(onclickTargetPve._targetUIInfo, onclickTargetPve.TargetId);
				return;
			}
			if (this._enemyManager.EnemyBoss.Count > 0)
			{
				OnClickSelectTarget(this._enemyManager.EnemyBoss[0]._targetUIInfo, this._enemyManager.EnemyBoss[0].TargetId);
				return;
			}
			else
			{
				// ko có target >> unselect để kích hoạt Sub_OffSelectTarget
				OnClickSelectTarget(default, -1);
				return;
			}
		}
	}

	/// <summary>
	/// For a new id, the own player's tag moves from the old id to the new one and a change request
	/// goes out. Reselecting the held id sends nothing but still refills the board. For -1, the tag
	/// is moved off the old id. In every case, CallSub_SelectTarget then applies the data.
	/// </summary>
	public void OnClickSelectTarget(TargetUIInfo data, long id)
	{
		if (id != -1)
		{
			// so sánh
			if (_idTargetSelecting != id)
			{
				// tag lại target
				_playerManager.PlayerMyOwner.CreateTagById(_idTargetSelecting, id);

				// send to server
				_playerManager.RequestChangeTarget(id);
			}
		}
		else
		{
			// set again
			_playerManager.PlayerMyOwner.CreateTagById(_idTargetSelecting, -1);
		}

		CallSub_SelectTarget(data, id);
	}

	/// <summary>
	/// Clears the selection only when the removed player is the held target.
	/// </summary>
	public void WhenRemoveOnePlayer(long idPlayer)
	{
		if (idPlayer == _idTargetSelecting)
		{
			OnClickSelectTarget(default, -1);
		}
	}

	/// <summary>
	/// This check matches the last applied id, so an HP of 0 or less for a player that was just
	/// cleared still runs CallSub_OffTarget. An HP above 0 refreshes the bar, type and title only
	/// while that id is still selected.
	/// </summary>
	public void WhenChangeHpCurOnePlayer(long idPlayer, long newValue)
	{
		if (idPlayer == _idTargetLastSelecting)
		{
			// nếu vẫn đang focus
			if (newValue <= 0)
			{
				// thu hồi toàn bộ thông tin
				CallSub_OffTarget();
			}
			else if (idPlayer == _idTargetSelecting)
			{
				UiManager.Instance.PlayerTargetInfoUI.SetInfoTargetBarHpMp(newValue, _infoTargetCurrent.MaxHp, false);
				UiManager.Instance.PlayerTargetInfoUI.SetInfoTargetTypeAndCalorMainUI();
				UiManager.Instance.PlayerTargetInfoUI.SetInfoTargetTitleUI();
			}
		}
	}

	public void WhenChangeHpMaxOnePlayer(long idPlayer, long newValue)
	{
		// ko cần tính toán lắm vì chỉ set bar là đc rồi
		if (idPlayer == _idTargetLastSelecting)
		{
			// nếu vẫn đang focus
			if (idPlayer == _idTargetSelecting)
			{
				// The bar pairs the new max with the CurrentHp stored when the target was
				// selected.
				UiManager.Instance.PlayerTargetInfoUI.SetInfoTargetBarHpMp(_infoTargetCurrent.CurrentHp, newValue, false);
			}
		}
	}

	// ===== Enemy =====================================
	public void WhenRemoveOneEnemy(int idInMap)
	{
		// The int in-map id is widened to long for the comparison.
		if (idInMap == _idTargetSelecting)
		{
			OnClickSelectTarget(default, -1);
		}
	}

	/// <summary>
	/// An HP of 0 or less clears the selection through OnClickSelectTarget with -1. Otherwise the
	/// bar and level are refreshed. Nothing happens for ids that aren't held.
	/// </summary>
	public void WhenChangeCurOneEnemy(long idInMap, long hp, long maxHp, long level)
	{
		if (idInMap == _idTargetSelecting)
		{
			if (hp <= 0)
			{
				OnClickSelectTarget(default, -1);
			}
			else
			{
				// is alive
				UiManager.Instance.PlayerTargetInfoUI.SetInfoTargetBarHpMp(hp, maxHp, false);
				UiManager.Instance.PlayerTargetInfoUI.SetEnemyLevel(level);
			}
		}
	}

	// id ở đây là idInMap nha
	public void WhenChangeHpCurOneEnemy(long idInMap, long newValue)
	{
		// nếu vẫn đang focus
		if (idInMap == _idTargetSelecting)
		{
			// An HP of 0 or less drops the selection. A positive value redraws the bar against the
			// max stored at selection.
			if (newValue <= 0)
			{
				OnClickSelectTarget(default, -1);
			}
			else
			{
				// is alive
				UiManager.Instance.PlayerTargetInfoUI.SetInfoTargetBarHpMp(newValue, _infoTargetCurrent.MaxHp, false);
			}
		}
	}

	// id ở đây là idInMap nha
	public void WhenChangeHpMaxOne(long id, long newValue)
	{
		// nếu vẫn đang focus
		if (id == _idTargetSelecting)
		{
			// The bar pairs the new max with the CurrentHp stored at selection.
			UiManager.Instance.PlayerTargetInfoUI.SetInfoTargetBarHpMp(_infoTargetCurrent.CurrentHp, newValue, false);
		}
	}

	/// <summary>
	/// The skill state is shown only when the skill's player is the held target.
	/// </summary>
	public void WhenCreateSkillLocal(long myIdPlayer, int idSkill)
	{
		if (myIdPlayer == _idTargetSelecting)
		{
			UiManager.Instance.PlayerTargetInfoUI.ActiveSkillState(idSkill);
		}
	}

	public void WhenCreateBiThuatLocal(long myIdPlayer, int idSkill)
	{
	}

	/// <summary>
	/// Copies the entries one by one, so later changes to the caller's list don't alter _isFocusPK.
	/// </summary>
	public void SetTargetForus(List<OnClickTarget> isFocus)
	{
		_isFocusPK.Clear();
		for (int i = 0; i < isFocus.Count; i++)
		{
			_isFocusPK.Add(isFocus[i]);
		}
	}

	/// <summary>
	/// Asks the parent for the next focused target after the given one. It calls OnClick, then
	/// selects it, or clears with -1 when the parent returns none.
	/// </summary>
	public void SwitchTargetFocus(OnClickTarget targetCurrent)
	{
		OnClickTarget onClickTarget = _parent.SwitchTargetFocus(targetCurrent);
		if (onClickTarget != null)
		{
			onClickTarget.OnClick();
			OnClickSelectTarget(onClickTarget._targetUIInfo, onClickTarget.TargetId);
		}
		else
		{
			OnClickSelectTarget(default, -1);
		}
	}

	/// <summary>
	/// Returns true at the first focused entry for which target.IsEqualTarget is true.
	/// </summary>
	public bool IsFocus(OnClickTarget target)
	{
		if (_isFocusPK == null)
			return false;

		for (int i = 0; i < _isFocusPK.Count; i++)
		{
			if (target.IsEqualTarget(_isFocusPK[i]) == true)
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// The same test as IsNoTarget: any cleared selection reads as true, whatever the reason.
	/// </summary>
	public bool TargetCurrentIsEnemyDie()
	{
		return _idTargetSelecting == -1;
	}
}
