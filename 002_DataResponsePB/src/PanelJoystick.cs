using UnityEngine;

/// <summary>
/// HUD panel that holds the movement joystick; PanelCanvasInfoFreze loads it with GetPanel.
/// </summary>
public class PanelJoystick : Panelbase
{

    // Added for PlayerHandler.cs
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
