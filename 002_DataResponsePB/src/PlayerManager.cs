using System.Collections.Generic;


using UnityEngine;
using UnityEngine.UI;

using DataResponsePB;




/// <summary>
/// The manager is the player collection itself, so List members such as Add, Remove and indexing
/// work on the same players as the methods below.
/// </summary>
public class PlayerManager : List<Player>
{
	private GameManager _parent;
	private MyPlayer _myPlayer;
	private Transform _playerHolder;
	private PlayerAttributes _myAttributes;
	/// <summary>
	/// Keyed by int, with each value a set of player ids. The HashSet keeps a player from being
	/// stored twice under the same key.
	/// </summary>
	private Dictionary<int, HashSet<long>> _listPk;
	/// <summary>
	/// Read-only view. The attributes can be replaced only inside this class.
	/// </summary>
	public PlayerAttributes MyAttributes => _myAttributes;

	/// <summary>The manager GameManager made last.</summary>
	public static PlayerManager Instance { get; private set; }

	public PlayerManager(GameManager parent)
	{
		Instance = this;
		_parent = parent;
		_listPk = new Dictionary<int, HashSet<long>>();
	}

	public void UpdateFlagPlayer(long playerId, int flagId, bool activeFlag, PartyInfo partyInfo)
	{
	}

	private void UpdateListFlag(long playerId, int flagId)
	{
	}

	private void RemoveFlagPlayer(long playerId)
	{
	}

	public Player GetPlayerPkNear()
	{
		return null;
	}

	public int GetFlagPlayer(long idPlayer)
	{
		return 0;
	}

	private void ShowBieuTuongGiaToc(bool arg0)
	{
	}

	private void ShowBangTen(bool arg0)
	{
	}

	private void ShowAura(bool arg0)
	{
	}

	private void ShowDanhHieu(bool arg0)
	{
	}

	public void InitMyAttributes(DiemTiemNangDataPB pbDiemTiemNang)
	{
		_myAttributes = new PlayerAttributes(pbDiemTiemNang);
	}

	/// <summary>
	/// Another player in the map: shown under the holder at its spawn position, inside the map's
	/// edges. False when that player is already held.
	/// </summary>
	public bool AddPlayer(PlayerProperties pp, Transform holder)
	{
		if (CheckExists(pp.PlayerID))
		{
			return false;
		}
		Player player = new Player(this, pp, holder, Count);
		Add(player);
		player.InitVisual(holder, _parent.MapManager.GetEdge());
		return true;
	}

	/// <summary>
	/// The own player, kept apart from the other players; its visual is made when the map is
	/// joined (MyPlayer.InitVisual). False when it is already made.
	/// </summary>
	public bool AddMyPlayer(MyPlayerProperties pp, Transform holder)
	{
		if (_myPlayer != null)
		{
			return false;
		}
		_playerHolder = holder;
		_myPlayer = new MyPlayer(this, pp, holder);
		return true;
	}

	public void RemovePlayer(long playerId)
	{
		Player player = GetPlayerById(playerId);
		if (player == null)
		{
			return;
		}
		player.Dispose();
		Remove(player);
	}

	public bool CheckExists(long playerId)
	{
		return GetPlayerById(playerId) != null;
	}

	public Player GetPlayerById(long playerId)
	{
		return Find(p => p.GetPlayerID() == playerId);
	}

	public Transform GetTransformPlayer(long id)
	{
		return GetPlayerById(id)?.GetTransform();
	}

	public void UpdatePlayerTargetMove(long playerId, List<ToTarget> listToTargets)
	{
		GetPlayerById(playerId)?.HandlePoints(listToTargets);
	}

	public void UpdatePlayerInput(long playerId, int state)
	{
		GetPlayerById(playerId)?.HandleInput(state);
	}

	public void UpdatePlayerIdle(long playerId, Vector2 pos, int state)
	{
		GetPlayerById(playerId)?.HandleIdle(pos, state);
	}

	/// <summary>
	/// The id defaults to 0, so callers can call this with no argument.
	/// </summary>
	public void OffPlayerSelected(long id = 0)
	{
	}

	public void OnPlayerSelected(TargetUIInfo data, long playerID) { }
	/// <summary>
	/// targetPlayerId defaults to 0, so callers may check by flag alone without naming a target.
	/// </summary>
	public bool CoTheTanCongPlayerKhac(int flagPlayer, long targetPlayerId = 0)
	{
		return false;
	}

	public MyPlayer GetMyPlayer()
	{
		return _myPlayer;
	}

	/// <summary>The own player (same as GetMyPlayer).</summary>
	public MyPlayer PlayerMyOwner => _myPlayer;

	/// <summary>Click targets of the players this manager holds (the players seen in the map).</summary>
	public List<OnClickTarget> PlayerInMapMonitor => GetPlayersInMap();

	public List<OnClickTarget> GetPlayersInMap()
	{
		List<OnClickTarget> list = new List<OnClickTarget>();
		foreach (Player player in this)
		{
			if (player.GetOnClickTarget() != null)
				list.Add(player.GetOnClickTarget());
		}
		return list;
	}

	public OnClickTarget GetPlayerMonitorWithId(long playerId)
	{
		return GetPlayerById(playerId)?.GetOnClickTarget();
	}

	/// <summary>Whether the player's flag lets it fight other players.</summary>
	public bool CheckTeamPkAcceptable(Player player)
	{
		return player != null && CoTheTanCongPlayerKhac(player.GetIdFlag());
	}

	public void FlipVisual(long playerId, bool left) { }

	public void FlipMyVisual(bool left) { }

	public void RemoveMyPlayerVisual() { }

	public Transform GetTransformMyPlayer()
	{
		return _myPlayer.GetTransform();
	}

	public bool UpdateMyPropertiesBasic(OtherCharacterPB pb)
	{
		return _myPlayer.UpdatePropertiesBasic(pb);
	}

	public void FreezeMyPlayer() { }

	public void UnFreezeMyPlayer() { }

	public void HandleChatKhuVuc(long id, string content) { }

	public long GetMyCharaterType() { return 0; }

	public void UpdatePlayerHandleLogic() { }
	public void RemoveAllPlayer()
	{
		foreach (Player player in this)
		{
			player.Dispose();
		}
		Clear();
	}


	/// <summary>The monitored players, the one with id idFirst (when seen) put first.</summary>
	public List<OnClickTarget> GetPlayersInMapMonitorFirst(long idFirst)
	{
		List<OnClickTarget> list = GetPlayersInMap();
		int index = list.FindIndex(t => t.TargetId == idFirst);
		if (index > 0)
		{
			OnClickTarget first = list[index];
			list.RemoveAt(index);
			list.Insert(0, first);
		}
		return list;
	}

	/// <summary>Whether the target is a player the own player may fight (its flag allows PK).</summary>
	public bool InPK(OnClickTarget target)
	{
		return CheckTeamPkAcceptable(GetPlayerById(target.TargetId));
	}

	/// <summary>Tells the server the own player's new target.</summary>
	public void RequestChangeTarget(long idTarget)
	{
		NetworkManager.Instance.SendOut(new DataResponsePB.PBLong { Value = idTarget }, NetworkManager.GameServerTarget, CMDClient.CHANGE_TARGET);
	}
}
