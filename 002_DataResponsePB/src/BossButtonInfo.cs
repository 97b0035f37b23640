using System.Collections.Generic;

/// <summary>
/// One entry of the boss screens' drop lists: a boss with its drop items, or a drop item (info id,
/// item id, drop weight).
/// </summary>
public class BossButtonInfo
{
	public int id;

	public int itemId;

	public double ratio;

	public int bossId;

	public List<BossButtonInfo> lstItemId = new List<BossButtonInfo>();
}
