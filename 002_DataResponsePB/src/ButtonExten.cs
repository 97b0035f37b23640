using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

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

    public void OnPointerDown(PointerEventData eventData)
    {
        actionDown?.Invoke();
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        actionup?.Invoke();
    }
}
