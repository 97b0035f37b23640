using UnityEngine;

/// <summary>
/// A typed view of one key of the game's PoolingObject (PoolingObject.GetPool): how many objects
/// wait for reuse, and taking one of them.
/// </summary>
public class ObjectPool<T> where T : Component
{
    private readonly JalnoVia.DesignPattern.PoolingObject _pool;
    private readonly string _key;

    public ObjectPool(JalnoVia.DesignPattern.PoolingObject pool, string key)
    {
        _pool = pool;
        _key = key;
    }

    public int CountInactive => _pool.CountUnused(_key);

    /// <summary>A waiting object, made active, or null when none waits.</summary>
    public T Get()
    {
        GameObject obj = _pool.GetObject(_key);
        return obj != null ? obj.GetComponent<T>() : null;
    }
}
