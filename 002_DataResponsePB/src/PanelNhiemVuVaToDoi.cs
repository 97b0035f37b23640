using UnityEngine;

/// <summary>
/// HUD panel with the current missions and the party; PanelCanvasInfoFreze loads it with GetPanel.
/// </summary>
public class PanelNhiemVuVaToDoi : Panelbase
{

	/// <summary>Quest kind being followed: 1 main, 2 basic, 3 hidden, 0 none. Nothing sets it yet.</summary>
	public int missionType;

	public void Close()
	{
		gameObject.SetActive(false);
	}

	/// <summary>Resets the quest kind followed, so no quest is counted any more.</summary>
	public void Onclick_Bodem()
	{
		missionType = 0;
	}
}
