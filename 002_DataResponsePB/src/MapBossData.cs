using System.Collections.Generic;

/// <summary>
/// Which boss lives on which map and the skin it shows (read by the boss screens and their join
/// button).
/// </summary>
public class MapBossData
{
	public List<MapBossInfo> listMap = new List<MapBossInfo>();
}

public class MapBossInfo
{
	public int mapId;

	public int bossId;

	public int spinId;
}
