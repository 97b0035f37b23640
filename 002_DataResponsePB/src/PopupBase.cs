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
    public abstract void Init(UiManager _uiManager);
    public abstract void Dispose();
    public abstract void Show();
    public abstract void Close();
}
