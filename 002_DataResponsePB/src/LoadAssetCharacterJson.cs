/// <summary>
/// Pairs a character type, stored as a long, with its asset path string.
/// </summary>
public class LoadAssetCharacterJson
{
    public long TypeCharacter;

    public string PathAsset;
}
