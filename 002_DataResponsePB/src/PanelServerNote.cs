using UnityEngine;

/// <summary>
/// HUD panel with the server notice line; PanelCanvasInfo loads it with GetPanel.
/// </summary>
public class PanelServerNote : Panelbase
{
}
