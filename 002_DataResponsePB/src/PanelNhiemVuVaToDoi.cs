using UnityEngine;

/// <summary>
/// HUD panel with the current missions and the party; PanelCanvasInfoFreze loads it with GetPanel.
/// </summary>
public class PanelNhiemVuVaToDoi : Panelbase
{
}
