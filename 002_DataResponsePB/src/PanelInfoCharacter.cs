using UnityEngine;

/// <summary>
/// HUD panel with the character's avatar, HP and MP; PanelCanvasInfo loads it with GetPanel.
/// </summary>
public class PanelInfoCharacter : Panelbase
{
}
