/// <summary>
/// One mission step; PopupNpcChat puts numberRequire in place of {0} in des.
/// </summary>
public class MisionDetailsJson
{
	public int id;

	public string des;

	public int numberRequire;

	public int mapId;
}
