using UnityEngine;

/// <summary>
/// Popup contract: UiManager hands itself over in Init, then Show and Close toggle the popup, and
/// Dispose releases it.
/// </summary>
public abstract class PopupBase : MonoBehaviour
{

    protected UiManager uiManager;
    protected virtual void OnEnable()
    {
    }
    protected virtual void OnDisable()
    {
    }
    public virtual void Init(UiManager _uiManager)
    {
        uiManager = _uiManager;
    }
    public virtual void Dispose()
    {
    }
    public virtual void Show()
    {
        gameObject.SetActive(true);
    }
    public virtual void Close()
    {
        gameObject.SetActive(false);
    }
}
