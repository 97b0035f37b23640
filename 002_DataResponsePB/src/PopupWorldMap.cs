using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Popup listing the world-map entries.
/// </summary>
public class PopupWorldMap : PopupBase
{
	private void Awake()
	{
	}

	public override void Close()
	{
		base.Close();
	}

	public override void Dispose()
	{
		btnClose.onClick.RemoveAllListeners();
		foreach (ItemSelectInWorldMap item in itemSelectInWorldMaps)
		{
			item.Dispose();
		}
	}

	/// <summary>Each map entry's teleport button joins its map.</summary>
	public override void Init(UiManager _uiManager)
	{
		base.Init(_uiManager);
		btnClose.onClick.AddListener(Close);
		for (int i = 0; i < itemSelectInWorldMaps.Count; i++)
		{
			int index = i;
			itemSelectInWorldMaps[i].btnTeleMap.onClick.AddListener(() => OnMapClick(index));
		}
	}

	/// <summary>Each entry shows its map (a map the table lacks shows only its id) against the player's.</summary>
	private void SetupMap()
	{
		foreach (ItemSelectInWorldMap item in itemSelectInWorldMaps)
		{
			item.Setup(GameManager.Instance.MapInfos.TryGetValue(item.IdMap, out MapInfo info) ? info : new MapInfo { IdMap = item.IdMap }, myMapinfo, myPlayerProperties);
		}
	}

	/// <summary>Opens on the player's map.</summary>
	public override void Show()
	{
		base.Show();
		UpdateWorldMap(GameManager.Instance.MyPlayerRef.currentMap, GameManager.Instance.MyPlayerRef.GetMyProperties());
	}

	private void UpdateWorldMap(MapInfo mapInfo, PlayerProperties playerProperties)
	{
		myMapinfo = mapInfo;
		myPlayerProperties = playerProperties;
		SetupMap();
	}

	/// <summary>
	/// Takes the button to mark as active.
	/// </summary>
	public void SetAvtiveBtn(Button btn)
	{
	}

	/// <summary>Joins the chosen map, unless it is closed (its entry shows it locked).</summary>
	private void OnMapClick(int index)
	{
		ItemSelectInWorldMap item = itemSelectInWorldMaps[index];
		if (!item.MymapInfo.IsOpen)
		{
			return;
		}
		GameManager.Instance.SendJoinMapById(item.IdMap);
		Close();
	}

	private void SetInfoFirst(MapInfo mapInfo)
	{
	}

	private void Setactive(int id)
	{
	}

	public PopupWorldMap()
	{
	}

	[SerializeField]
	private Button btnClose;

	private PlayerProperties myPlayerProperties;

	private MapInfo myMapinfo;

	[SerializeField]
	public List<ItemSelectInWorldMap> itemSelectInWorldMaps;

	[SerializeField]
	private Button btnHanhTinh;

	[SerializeField]
	private Button btnVuTru;

	/// <summary>
	/// Remembered so the previously active button can be reset.
	/// </summary>
	private Button LastBtn;

	[SerializeField]
	private GameObject[] objHanhTinh;

	private int indexMap;


	/// <summary>Shows the teleport button of the entry for that map.</summary>
	public void UpdateWorldMapButtonActive(int idMap)
	{
		if (itemSelectInWorldMaps == null) return;
		foreach (ItemSelectInWorldMap item in itemSelectInWorldMaps)
		{
			if (item.IdMap == idMap)
			{
				item.btnTeleMap.gameObject.SetActive(true);
			}
		}
	}
}
