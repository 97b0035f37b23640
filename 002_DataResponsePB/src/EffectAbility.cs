/*
 * Base component whose empty virtual Init and Dispose hooks subclasses override.
 */
using UnityEngine;

public class EffectAbility : MonoBehaviour
{
    public virtual void Init(params object[] data)
    {
    }

    public virtual void Dispose()
    {
    }
}
