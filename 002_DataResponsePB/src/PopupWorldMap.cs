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
	}

	public override void Dispose()
	{
	}

	public override void Init(UiManager _uiManager)
	{
	}

	private void SetupMap()
	{
	}

	public override void Show()
	{
	}

	private void UpdateWorldMap(MapInfo mapInfo, PlayerProperties playerProperties)
	{
	}

	/// <summary>
	/// Takes the button to mark as active.
	/// </summary>
	public void SetAvtiveBtn(Button btn)
	{
	}

	private void OnMapClick(int index)
	{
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


	// Added for TabNhiemVu.cs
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
