/// <summary>
/// Static settings for one map. IsOpen controls whether edge gates lead to it, and IsCity sets the
/// popup's note flag.
/// </summary>
public class MapInfo
{
	public int IdMap;

	public string NameMap;

	public bool IsCity;

	public bool IsOpen;

	public int LevelRequire;

	public int MissionRequire;

	public int[] IdMapTeleports;

	/// <summary>
	/// Ids of the maps beyond the left, right, top and bottom edges; null or 0 means no map on that
	/// side (MapManager.Init). Nothing fills them yet.
	/// </summary>
	public int? mapLeftID;

	public int? mapRightID;

	public int? mapTopID;

	public int? mapBottomID;

	/// <summary>The map is lit at night intensity (MapManager.Init).</summary>
	public bool nightMode;


	/// <summary>Key of the map's world-map picture (GameManager.Get_MapWorldAsset).</summary>
	public string Z_Key;
	/// <summary>Whether the map is under the sea (fliers stay in flight); not in this game's map data, so false.</summary>
	public bool under_sea;
}
