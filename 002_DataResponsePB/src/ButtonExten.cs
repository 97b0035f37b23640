using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

public class ButtonExten : MonoBehaviour,IPointerDownHandler,IPointerUpHandler
{
     /// <summary>
     /// Both callbacks may be null; each pointer handler should check before invoking.
     /// </summary>
     private UnityAction actionup;
     private UnityAction actionDown;
     /// <summary>
     /// Replaces any earlier pair rather than adding to it.
     /// </summary>
     public void SetAction(UnityAction _actionUp, UnityAction _actionDown)
    {
        actionup = _actionUp;
        actionDown = _actionDown;
    }

    /// <summary>
    /// Sprites of a tab-menu header, selected and not (set on the prefab).
    /// </summary>
    [SerializeField] private Sprite onSpriteBtn, offSpriteBtn;

    /// <summary>
    /// Shows this header as the selected tab or not.
    /// </summary>
    public void SetStatusTabMenu(bool isOn)
    {
        GetComponent<Image>().sprite = isOn ? onSpriteBtn : offSpriteBtn;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        actionDown?.Invoke();
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        actionup?.Invoke();
    }
}
