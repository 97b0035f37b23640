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
		_parent = parent;
		listMyDeTu = new List<DeTuPB>();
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
		return Find(x => x.Id == id);
	}

	/// <summary>The click target of the companion with this id, or null.</summary>
	public OnClickTarget GetUeThoWithIdInMap(int id)
	{
		return GetUeThoById(id)?.Character?.GetComponentInChildren<OnClickTarget>();
	}

	public bool CheckExistsById(long id)
	{
		return GetUeThoById(id) != null;
	}

	public bool CheckExists(long playerId)
	{
		return GetUeTho(playerId) != null;
	}

	public UeTho GetUeTho(long playerId)
	{
		return Find(x => x.MotherId == playerId);
	}

	public void UpdateInfoDetu(long _id, Dictionary<int, long> Props)
	{
	}

	public void RemoveUeTho(long playerId)
	{
		UeTho ueTho = GetUeTho(playerId);
		if (ueTho == null)
		{
			return;
		}
		Object.Destroy(ueTho.Character);
		Remove(ueTho);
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
		return listMyDeTu.Find(x => x.Id == id);
	}

	/// <summary>
	/// Keeps the player's disciple data (DE_TU_DATA): a known one is replaced, a new one added.
	/// </summary>
	public void UpdateOrAddDataUeTho(DeTuPB data)
	{
		int index = listMyDeTu.FindIndex(x => x.Id == data.Id);
		if (index >= 0)
		{
			listMyDeTu[index] = data;
		}
		else
		{
			listMyDeTu.Add(data);
		}
		// The disciple that is out takes the server's new data over what it had.
		if (_myDeTuData != null && _myDeTuData.id == data.Id)
		{
			_myDeTuData = new DeTuData(data, _myDeTuData);
		}
	}

	/// <summary>
	/// Puts the disciple in the map under holder, where the server places it.
	/// </summary>
	public void HandleInitUeTho(DeTuData data, Transform holder, bool isMaster)
	{
		UeTho ueTho = new UeTho(this, data, holder, layerIndex++);
		ueTho.Character.transform.position = new Vector3(data.cx, data.cy, 0f);
		Add(ueTho);
	}

	public void HandleUeThoSetFlag(long playerId, int flagId)
	{
	}

	/// <summary>
	/// The disciple moves to where the server sends it (it follows its master).
	/// </summary>
	public void HandleUeThoMove(long id, int cx, int cy)
	{
		GetUeThoById(id)?.Character.transform.DOMove(new Vector3(cx, cy, 0f), 0.2f);
	}

	/// <summary>
	/// A player's disciple comes out: it replaces the one that player had in the map; the own
	/// player's becomes MyDeTuData.
	/// </summary>
	public void PlayerActiveDetu(DeTuData pb, Transform holder, bool isMaster)
	{
		if (isMaster)
		{
			_myDeTuData = pb;
		}
		RemoveUeTho(pb.playerId);
		HandleInitUeTho(pb, holder, isMaster);
	}

	public void DeTuAcitveThamBay(long id, int idTham)
	{
	}

	public void DeTuDie(long id)
	{
		GetUeThoById(id)?.Character.SetActive(false);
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
