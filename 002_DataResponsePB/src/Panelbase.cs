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

    public abstract void Init();

    public abstract void Dispose();

}
