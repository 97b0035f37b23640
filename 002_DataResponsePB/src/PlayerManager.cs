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
	}

	public bool AddPlayer(PlayerProperties pp, Transform holder)
	{
		return false;
	}

	public bool AddMyPlayer(MyPlayerProperties pp, Transform holder)
	{
		return false;
	}

	public void RemovePlayer(long playerId)
	{
	}

	public bool CheckExists(long playerId)
	{
		return false;
	}

	public Player GetPlayerById(long playerId)
	{
		return null;
	}

	public Transform GetTransformPlayer(long id)
	{
		return null;
	}

	public void UpdatePlayerTargetMove(long playerId, List<ToTarget> listToTargets)
	{
	}

	public void UpdatePlayerInput(long playerId, int state)
	{
	}

	public void UpdatePlayerIdle(long playerId, Vector2 pos, int state)
	{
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
		return null;
	}

	public void FlipVisual(long playerId, bool left) { }

	public void FlipMyVisual(bool left) { }

	public void RemoveMyPlayerVisual() { }

	public Transform GetTransformMyPlayer()
	{
		return null;
	}

	public bool UpdateMyPropertiesBasic(OtherCharacterPB pb)
	{
		return false;
	}

	public void FreezeMyPlayer() { }

	public void UnFreezeMyPlayer() { }

	public void HandleChatKhuVuc(long id, string content) { }

	public long GetMyCharaterType() { return 0; }

	public void UpdatePlayerHandleLogic() { }
	public void RemoveAllPlayer()
	{
	}

}
