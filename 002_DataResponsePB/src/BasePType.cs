using UnityEngine;

/// <summary>
/// Base of the components BundleManager.LoadAllAsset gathers from a loaded prefab as its "P type"
/// parts; no component of this game derives from it, so none is gathered.
/// </summary>
public abstract class BasePType : MonoBehaviour
{
}
