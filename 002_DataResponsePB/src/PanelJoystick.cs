using UnityEngine;

/// <summary>
/// HUD panel that holds the movement joystick; PanelCanvasInfoFreze loads it with GetPanel.
/// </summary>
public class PanelJoystick : Panelbase
{
}
