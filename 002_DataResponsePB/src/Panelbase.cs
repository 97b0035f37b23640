using UnityEngine;

/// <summary>
/// Panel contract: subclasses set themselves up in Init and release in Dispose.
/// </summary>
public abstract class Panelbase : MonoBehaviour
{
    protected UiManager uiManager;

    protected  virtual void Start()
    {

    }

    public virtual void Init()
    {
    }

    public virtual void Dispose()
    {
    }

    /// <summary>
    /// Returns the cached sub-panel; on first request it takes the one already under parent, else
    /// builds it from the prefab at path (Resources) under parent and initialises it.
    /// </summary>
    protected T GetPanel<T>(ref T panel, string path, Transform parent) where T : MonoBehaviour
    {
        if (panel != null)
            return panel;
        panel = parent.GetComponentInChildren<T>(true);
        if (panel != null)
            return panel;
        T prefab = LoadPrefab.Instance.Load<T>(path);
        if (prefab == null)
            return null;
        panel = Instantiate(prefab, parent);
        if (panel is Panelbase sub)
        {
            sub.uiManager = uiManager;
            sub.Init();
        }
        return panel;
    }

}
