using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// HUD panel that holds the movement joystick; PanelCanvasInfoFreze loads it with GetPanel.
/// </summary>
public class PanelJoystick : Panelbase, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    /// <summary>The own player's input, which the stick drives (PlayerInput.JoystickInput).</summary>
    [SerializeField] private PlayerInput _playerInput;

    public void OnPointerDown(PointerEventData eventData)
    {
        OnDrag(eventData);
    }

    /// <summary>The stick's direction: the pointer from the panel's centre over half its size, at most 1 long.</summary>
    public void OnDrag(PointerEventData eventData)
    {
        RectTransform rect = (RectTransform)transform;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(rect, eventData.position, eventData.pressEventCamera, out Vector2 pos);
        Vector2 direction = new Vector2(pos.x * 2f / rect.sizeDelta.x, pos.y * 2f / rect.sizeDelta.y);
        _playerInput.JoystickInput(direction.magnitude > 1f ? direction.normalized : direction);
    }

    /// <summary>Released, the stick is centred and the player stops.</summary>
    public void OnPointerUp(PointerEventData eventData)
    {
        _playerInput.JoystickInput(Vector2.zero);
    }

    /// <summary>Whether the player is dashing (the dash button shows it).</summary>
    public bool IsDashing { get; private set; }

    public void DashStarted()
    {
        IsDashing = true;
    }

    public void DashFinished()
    {
        IsDashing = false;
    }
}
