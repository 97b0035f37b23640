using UnityEngine;

public enum FlipX
{
    FALSE,
    TRUE
}

public enum FlipY
{
    FALSE,
    TRUE
}

/// <summary>
/// Hands out the pooled step effects (the trail of a spin) by number, placed and flipped.
/// </summary>
public class PerEffectHandle
{
    public static PerEffectHandle Instance { get; } = new PerEffectHandle();

    /// <summary>A pooled effect "PerEffect_id" at pos, flipped on each axis asked; null when the pool has none.</summary>
    public Transform Get(int id, Vector3 pos, FlipX flipX, FlipY flipY)
    {
        GameObject go = JalnoVia.DesignPattern.PoolingObject.Instance.GetObject("PerEffect_" + id);
        if (go == null)
        {
            return null;
        }
        go.transform.position = pos;
        Vector3 scale = go.transform.localScale;
        scale.x = Mathf.Abs(scale.x) * (flipX == FlipX.TRUE ? -1f : 1f);
        scale.y = Mathf.Abs(scale.y) * (flipY == FlipY.TRUE ? -1f : 1f);
        go.transform.localScale = scale;
        return go.transform;
    }
}
