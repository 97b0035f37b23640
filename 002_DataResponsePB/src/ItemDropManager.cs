/*
 * Keeps the ground drops of a GameManager keyed by server item id. AddItem turns drop data into a
 * pooled or newly created ItemDropOnGround and registers it, and the pick and remove calls either
 * send a drop flying to the local player or dispose it, and then forget its id. Each drop also
 * gets a layer index from the GameManager's counter, which wraps from 31 back to 20.
 * CheckEnemyShowSpineNear reveals hidden live enemies, including those the player's vision frames
 * mark as seen.
 */
using Cysharp.Threading.Tasks;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ItemDropManager
{
	private GameManager _parent;

	private Dictionary<long, ItemDropOnGround> _itemDropOnGrounds;

	private HashSet<long> _itemWaitToPick;

	private Transform _holderItemDrop;

	/// <summary>
	/// Layer index given to the most recent drop.
	/// </summary>
	private int indexLayer;

	/// <summary>The ground drop the player has focused (first click or hover-press); a second click on it picks it.</summary>
	public static ItemDropOnGround FocusItemDrop;

	public ItemDropManager(GameManager parent, Transform holder)
	{
		_parent = parent;
		_itemDropOnGrounds = new Dictionary<long, ItemDropOnGround>();
		_itemWaitToPick = new HashSet<long>();
		_holderItemDrop = holder;
	}

	public void AddItem(DataResponsePB.BattleDropItemPB data)
	{
		// Drops with no data, info id 0 or an info id missing from ItemManager.itemInfos are
		// ignored.
		if (data == null || data.infoId == 0 || !ItemManager.itemInfos.TryGetValue(data.infoId, out var info))
		{
			return;
		}
		// Every kind takes a ground drop from the game's pool (keyed by type name), or a new copy of
		// the drop prefab; Init parents it under the shared holder.
		GameObject pooled = JalnoVia.DesignPattern.PoolingObject.Instance.GetObject(nameof(ItemDropOnGround));
		ItemDropOnGround item = (pooled != null) ? pooled.GetComponent<ItemDropOnGround>() : UnityEngine.Object.Instantiate(LoadPrefab.Instance.Load<ItemDropOnGround>(StringConfig.Prefab_ItemDrop), _holderItemDrop);
		// An item of type 2 dropped by us while a friend is set shows a notice with the friend's
		// name and the item name.
		if (info.itemType == 2 && _parent.lastPlayerFriend != null && data.playerId == _parent.GetMyId())
		{
			CanvasNotice.Instance?.ShowTextNotice($"{_parent.lastPlayerFriend.Name} Drop a {ItemManager.GetItemInfo(data.infoId).name}");
		}
		// For example, when the counter is 31, this drop gets 31, the counter is reset to 20 and
		// then incremented, so the next drop gets 21.
		indexLayer = _parent.IndexlayerItemDrop;
		if (_parent.IndexlayerItemDrop == 31)
		{
			_parent.IndexlayerItemDrop = 20;
		}
		item.Init(data, _holderItemDrop, indexLayer);
		_parent.IndexlayerItemDrop++;
		// Dictionary.Add throws if a drop with the same id is already registered.
		_itemDropOnGrounds.Add(data.Id, item);
	}

	/// <summary>
	/// Ids that aren't registered are ignored; registered ones are collected toward the local
	/// player's transform.
	/// </summary>
	public void PickUpItem(long idItem)
	{
		if (_itemDropOnGrounds.ContainsKey(idItem))
		{
			if (_parent.MyPlayerObject.transform == _parent.MyPlayerObject.transform)
			{
				MyPlayerPick(idItem, _parent.MyPlayerObject.transform);
			}
			else
			{
				OtherPlayerPick(idItem);
			}
		}
	}

	/// <summary>
	/// Returns the drop to the pool without animation and forgets its id.
	/// </summary>
	private void OtherPlayerPick(long idItem)
	{
		if (_itemDropOnGrounds.TryGetValue(idItem, out var itemDrop))
		{
			itemDrop.Dispose();
		}
		_itemDropOnGrounds.Remove(idItem);
	}

	/// <summary>
	/// The id leaves the dictionary at once, while the drop keeps flying and disposes itself when
	/// its tween ends.
	/// </summary>
	private void MyPlayerPick(long idItem, Transform myPlayer)
	{
		if (_itemDropOnGrounds.ContainsKey(idItem))
		{
			ItemDropOnGround item = _itemDropOnGrounds[idItem];
			if (_parent.MyPlayerObject.transform == myPlayer)
			{
				item.ItemCollection(myPlayer);
				_itemDropOnGrounds.Remove(idItem);
			}
		}
	}

	public void FreePick(long idItem)
	{
		// Clears the drop's owner id to 0.
		if (_itemDropOnGrounds.ContainsKey(idItem))
		{
			_itemDropOnGrounds[idItem].FreePick();
		}
	}

	/// <summary>
	/// Returns the drop to the pool and forgets its id; unknown ids are ignored.
	/// </summary>
	public void RemoveItem(long idItem, Transform myPlayer)
	{
		if (!_itemDropOnGrounds.ContainsKey(idItem))
		{
			return;
		}
		ItemDropOnGround itemDropOnGround = _itemDropOnGrounds[idItem];
		itemDropOnGround.Dispose();
		_itemDropOnGrounds.Remove(idItem);
	}

	/// <summary>
	/// The ground drops by server item id.
	/// </summary>
	public Dictionary<long, ItemDropOnGround> DropItems => _itemDropOnGrounds;

	/// <summary>
	/// Only the bookkeeping is cleared; the drop objects themselves are not disposed here.
	/// </summary>
	public void CleanItems()
	{
		_itemDropOnGrounds.Clear();
		_itemWaitToPick.Clear();
	}

	public Enum_ItemEquipQuality CheckQuanlityItemDrop(long idItem)
	{
		if (!_itemDropOnGrounds.ContainsKey(idItem))
		{
			// Unknown ids report NoPick.
			return Enum_ItemEquipQuality.NoPick;
		}
		return _itemDropOnGrounds[idItem].GetQuanlity();
	}

	public void CheckEnemyShowSpineNear()
	{
		// Each entry flags one eye of the player; for example, with eyes [0,1], only eye frame 1
		// is checked.
		int[] parentEyes = _parent.VisionPlayer.GetParentEyes();
		List<GameObject> hiddenEnemies = new List<GameObject>();
		for (int i = 0; i < _parent.MyEnemyObjects.Count; i++)
		{
			// Alive but inactive enemies are revealed regardless of vision.
			if (_parent.MyEnemyObjects[i].TryGetComponent<Enemy>(out var enemy) && enemy.prop != null && enemy.prop.HeathPointCur > 0 && !enemy.isActiveAndEnabled)
			{
				hiddenEnemies.Add(enemy.gameObject);
			}
		}
		for (int eyeIndex = 0; eyeIndex < parentEyes.Length; eyeIndex++)
		{
			if (parentEyes[eyeIndex] != 1 || _parent.eyeFramesMyMap == null || eyeIndex >= _parent.eyeFramesMyMap.Count)
			{
				continue;
			}
			VisionEyeData visionEyeData = _parent.eyeFramesMyMap[eyeIndex];
			bool[] monsPresent = visionEyeData.MonsPresent;
			int[,] monsterEyes = visionEyeData.MonsterEyes;
			int monsterCount = monsterEyes.GetLength(0);
			int eyeCount = monsterEyes.GetLength(1);
			for (int monsterIndex = 0; monsterIndex < monsterCount; monsterIndex++)
			{
				// For each monster present in the frame, any eye column marked 1 reveals that
				// monster's enemy if it is inactive; the same enemy may be added more than once.
				if (monsterIndex < 0 || monsterIndex >= monsPresent.Length || !monsPresent[monsterIndex])
				{
					continue;
				}
				for (int j = 0; j < eyeCount; j++)
				{
					if (monsterEyes[monsterIndex, j] != 1)
					{
						continue;
					}
					Enemy enemyFromIndex = _parent.GetEnemyFromIndex(monsterIndex);
					if (!(enemyFromIndex == null) && !enemyFromIndex.isActiveAndEnabled)
					{
						hiddenEnemies.Add(enemyFromIndex.gameObject);
					}
				}
			}
		}
		foreach (GameObject enemyObject in hiddenEnemies)
		{
			// Moving the enemy to the last sibling puts it last in its parent's hierarchy before
			// it is shown.
			enemyObject.transform.SetAsLastSibling();
			if (enemyObject.TryGetComponent<Enemy>(out var enemy))
			{
				enemy.Show();
			}
		}
	}
}
