using UnityEngine;

/// <summary>
/// Hierarchy helpers the guild, friend and ranking screens call on their transforms and cells.
/// </summary>
public static class TransformExtensions
{
    /// <summary>
    /// Destroys every child object under the transform (the transform itself stays).
    /// </summary>
    public static void DestroyAllChildren(this Transform transform)
    {
        for (int i = transform.childCount - 1; i >= 0; i--)
        {
            Object.Destroy(transform.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// The first descendant with this name, searched depth first; null when there is none.
    /// </summary>
    public static Transform SearchChildDepthFirst(this Transform transform, string name)
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            if (child.name == name)
            {
                return child;
            }
            Transform found = child.SearchChildDepthFirst(name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    /// <summary>
    /// Destroys the component itself; its object stays.
    /// </summary>
    public static void DestroyComponent(this Component component)
    {
        Object.Destroy(component);
    }
}
