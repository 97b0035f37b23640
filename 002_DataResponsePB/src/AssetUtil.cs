using UnityEngine;

/// <summary>
/// Reads a text asset's content (TabAuto's potion lists), by asset or by its Resources path.
/// Hidden content stays as stored (Xor.getString does not decode).
/// </summary>
public static class AssetUtil
{
    public static string LoadFile(TextAsset asset, int startIndex)
    {
        return asset != null ? Xor.getString(asset.text, startIndex) : null;
    }

    public static string LoadFile(string path, int startIndex)
    {
        return LoadFile(LoadPrefab.Instance.Load<TextAsset>(path), startIndex);
    }
}
