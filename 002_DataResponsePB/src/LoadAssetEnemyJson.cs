/// <summary>
/// Holds an enemy skin number, its asset path and a float size value.
/// </summary>
public class LoadAssetEnemyJson
{
    public int SkinEnemy;

    public string PathAsset;

    public float Size;
}
