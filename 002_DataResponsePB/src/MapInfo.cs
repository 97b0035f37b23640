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
}
