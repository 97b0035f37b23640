/*
 * One world-map entry. Setup stores the map, writes its name into both labels, shows the lock
 * overlay and marks the entry of the map the player is on. The teleport button is public so the
 * owning popup can add listeners to it, and Dispose clears them.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class ItemSelectInWorldMap : MonoBehaviour
{
	public void Setup(MapInfo _mapInfo, MapInfo myMapInfo, PlayerProperties playerProperties)
	{
		MymapInfo = _mapInfo;
		// Either a closed map or a player level below LevelRequire locks the entry; level 9
		// against a requirement of 10 locks it.
		bool locked = !_mapInfo.IsOpen || playerProperties.PlayerLevel < _mapInfo.LevelRequire;
		txtNameMap.text = txtNameMapLock.text = _mapInfo.NameMap;
		LockObj.SetActive(locked);
		// With a null player map this is false, so the marker stays hidden.
		InMapObj.SetActive(myMapInfo != null && myMapInfo.IdMap == _mapInfo.IdMap);
	}

	public ItemSelectInWorldMap()
	{
	}

	/// <summary>
	/// Drops the teleport button's listeners, as the tab holding the entries does with its own
	/// buttons when it is disposed.
	/// </summary>
	public void Dispose()
	{
		btnTeleMap.onClick.RemoveAllListeners();
	}

	[SerializeField]
	private int idMap;

	public int IdMap => idMap;

	[SerializeField]
	private GameObject LockObj;

	[SerializeField]
	private GameObject InMapObj;

	[SerializeField]
	public Image avatar;

	[SerializeField]
	private TextMeshProUGUI txtNameMap;

	[SerializeField]
	private TextMeshProUGUI txtNameMapLock;

	[SerializeField]
	public Button btnTeleMap;

	[SerializeField]
	private GameObject _questMarkYet;

	[SerializeField]
	private GameObject _questMarkDone;

	public MapInfo MymapInfo;
}
