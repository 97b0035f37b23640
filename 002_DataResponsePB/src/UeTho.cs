using UnityEngine;

/// <summary>
/// A đệ tử (companion) in the map, the counterpart of Player for a player's disciple. UeThoManager
/// holds them; MyUeTho is the local player's own.
/// </summary>
public class UeTho
{
	protected UeThoManager _parent;

	/// <summary>Id of the player this companion belongs to.</summary>
	public long MotherId;

	/// <summary>The companion's own id (DeTuData.id).</summary>
	public long Id;

	/// <summary>The companion's object in the map; its position is the companion's position.</summary>
	public GameObject Character;

	public UeTho(UeThoManager parent, DeTuData data, Transform holder, int orderLayer)
	{
		_parent = parent;
		MotherId = data.playerId;
		Id = data.id;
		Character = new GameObject("UeTho_" + data.id);
		Character.transform.SetParent(holder);
	}
}
