/// <summary>
/// Size, scale and origin of one map's world-map picture (TabNhiemVu.SetInfoFirst fits it into its
/// view), found by the map's Z_Key through GameManager.Get_MapWorldAsset.
/// </summary>
public class MapWorldAsset
{
	public float width;

	public float height;

	public float scale = 1f;

	public float originX;

	public float originY;
}
