using System;
using UnityEngine;

/// <summary>
/// Swaps an enemy's visual for another skin's (EnemyHandle.ChangeVisual): the new visual is taken
/// from the object pool under the skin's name, and the old one is disposed.
/// </summary>
public class VisualManager
{
    private static VisualManager _instance;

    public static VisualManager Instance => _instance ??= new VisualManager();

    /// <summary>
    /// Takes a visual of skin from the pool (JalnoVia PoolingObject, key = the skin's name), places it
    /// at position/rotation with the sorting order orderLayer, and hands it to onLoaded. Nothing
    /// happens when the pool has no object for that skin. isLocal and tag are carried by the callers
    /// (always false and "") and change nothing here.
    /// </summary>
    public void AddVisual(Vector3 position, Quaternion rotation, string skin, int orderLayer, bool isLocal, string tag, Action<EnemyVisual> onLoaded)
    {
        GameObject obj = JalnoVia.DesignPattern.PoolingObject.Instance.GetObject(skin);
        if (obj == null)
            return;
        EnemyVisual visual = obj.GetComponent<EnemyVisual>();
        if (visual == null)
            return;
        obj.transform.position = position;
        obj.transform.rotation = rotation;
        visual.ChangeLayerMask(obj.layer, orderLayer);
        onLoaded?.Invoke(visual);
    }

    /// <summary>Disposes the current visual and puts the replacement in its place.</summary>
    public void RemoveVisual(ref EnemyVisual current, EnemyVisual replacement)
    {
        if (current != null && current != replacement)
            current.Dispose();
        current = replacement;
    }
}
