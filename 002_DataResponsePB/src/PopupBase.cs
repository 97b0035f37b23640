using UnityEngine;

/// <summary>
/// Popup contract: UiManager hands itself over in Init, then Show and Close toggle the popup, and
/// Dispose releases it.
/// </summary>
public abstract class PopupBase : MonoBehaviour
{

    protected UiManager uiManager;
    /// <summary>
    /// Where an animated popup is in its open/close cycle.
    /// </summary>
    protected StatusShowPopup _status;
    /// <summary>
    /// The popup's canvas group, faded in when an animated popup opens.
    /// </summary>
    [SerializeField] protected CanvasGroup cvsgroup;
    /// <summary>
    /// The popup on top; PhucLoi clears it when it hides (nothing sets it yet).
    /// </summary>
    public static PopupBase currentPopup;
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
    /// <summary>
    /// Hides the popup's object without closing it, as a parent does when it switches sub-tabs.
    /// </summary>
    public virtual void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>The popup's background, which a tab hides when it leaves.</summary>
    [SerializeField] protected GameObject bg;

    /// <summary>Shows or hides the popup's background (nothing when it has none).</summary>
    public void VisibleBg(bool visible)
    {
        if (bg != null) bg.SetActive(visible);
    }
}
