using System.Collections.Generic;
using DataResponsePB;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;

/// <summary>
/// The manager is itself the list of companions, so List members such as Add, Remove and Clear act
/// directly on the tracked set, outside the methods below.
/// </summary>
public class UeThoManager : List<UeTho>
{
	private GameManager _parent;

	/// <summary>
	/// Public and mutable, so any caller can replace or edit this list without going through the
	/// manager's own update methods.
	/// </summary>
	public List<DeTuPB> listMyDeTu;

	private DeTuData _myDeTuData;

	private int layerIndex;

	public UeThoManager(GameManager parent)
	{
	}

	/// <summary>
	/// Plain pass-through to _myDeTuData: setting it runs no other work, so anything that depends
	/// on this data has to be refreshed by the caller.
	/// </summary>
	public DeTuData MyDeTuData
	{
		get
		{
			return _myDeTuData;
		}
		set
		{
			_myDeTuData = value;
		}
	}

	public void Dispose()
	{
	}

	public UeTho GetUeThoById(long id)
	{
		return null;
	}

	/// <summary>The click target of the companion with this id, or null.</summary>
	public OnClickTarget GetUeThoWithIdInMap(int id)
	{
		return GetUeThoById(id)?.Character?.GetComponentInChildren<OnClickTarget>();
	}

	public bool CheckExistsById(long id)
	{
		return false;
	}

	public bool CheckExists(long playerId)
	{
		return false;
	}

	public UeTho GetUeTho(long playerId)
	{
		return null;
	}

	public void UpdateInfoDetu(long _id, Dictionary<int, long> Props)
	{
	}

	public void RemoveUeTho(long playerId)
	{
	}

	public void UpdateTarget(long id, UeTho_Target_Model target)
	{
	}

	public float CheckDistanceWithPlayer(long playerId, Vector3 _currentPos)
	{
		return 0f;
	}

	public bool CheckTargetCanAttack(UeTho_Target_Model target)
	{
		return false;
	}

	public Vector3 GetPosPlayerById(long playerId)
	{
		return default(Vector3);
	}

	public UeTho_Target_Model GetMyPlayerTarget()
	{
		return null;
	}

	public UeTho_Target_Model GetAttackNearDetu(Vector2 posFind, long distance, bool _isTanSat)
	{
		return null;
	}

	public void OnSelected(TargetUIInfo data, long idInmap)
	{
	}

	public void OffEnemySelected(long id = 0)
	{
	}

	public void CheckUeTHoShowSpineNear()
	{
	}

	public void UpdateListSkillCache(int[] array, long id)
	{
	}

	public void UpdateListBiThuatCache(int[] array, long id)
	{
	}

	public void UpdateLevelCache(int level, long id)
	{
	}

	public DeTuPB GetCacheUeThoById(long id)
	{
		return null;
	}

	public void UpdateOrAddDataUeTho(DeTuPB data)
	{
	}

	public void HandleInitUeTho(DeTuData data, Transform holder, bool isMaster)
	{
	}

	public void HandleUeThoSetFlag(long playerId, int flagId)
	{
	}

	public void HandleUeThoMove(long id, int cx, int cy)
	{
	}

	public void PlayerActiveDetu(DeTuData pb, Transform holder, bool isMaster)
	{
	}

	public void DeTuAcitveThamBay(long id, int idTham)
	{
	}

	public void DeTuDie(long id)
	{
	}

	public void CoolDownSkillDeTu(long id, int biThuatId, int timeCooldown)
	{
	}

	public void CoolDownSkillBiThuatDeTu(long id, int SkillId, int timeCooldown)
	{
	}

	public void UpdateListSkillDeTu(int[] array, long playerId)
	{
	}

	public void UpdateSkillEquipDeTu(long id, List<int> list)
	{
	}

	public void UpdateListBiThuatDeTu(int[] array, long playerId)
	{
	}

	public Transform UpdateHpDeTu(long currentValue, long playerId)
	{
		return null;
	}

	public Transform UpdateManaDeTu(long currentValue, long playerId)
	{
		return null;
	}

	public Transform UpdateManaDeTuIdUeTho(long currentValue, long idDetu)
	{
		return null;
	}

	public void CreateProjectileDeTuLocal(Vector2 start, Transform target, int idSkill, long idMainTarget, TypeTarget typeTarget, long idSkinMaster)
	{
	}

	public Transform GetTransformDeTu(long playerId)
	{
		return null;
	}
}
