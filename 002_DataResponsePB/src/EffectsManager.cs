/// <summary>
/// Holder of the effects played in the map (GameManager._effectsManager).
/// </summary>
public class EffectsManager
{
    /// <summary>
    /// Puts a copy of the effect prefab at path (a Resources path, as LoadPrefab takes it) at the
    /// world position; null when no prefab is found there.
    /// </summary>
    public static UnityEngine.GameObject SpawnWithPath(string path, UnityEngine.Vector3 position)
    {
        UnityEngine.GameObject prefab = LoadPrefab.Instance.Load<UnityEngine.GameObject>(path);
        if (prefab == null)
            return null;
        return UnityEngine.Object.Instantiate(prefab, position, UnityEngine.Quaternion.identity);
    }

    public static UnityEngine.GameObject SpawnWithPath(string path, float x, float y)
    {
        return SpawnWithPath(path, new UnityEngine.Vector3(x, y, 0f));
    }
}
