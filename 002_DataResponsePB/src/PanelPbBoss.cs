using UnityEngine;

/// <summary>
/// HUD panel of the boss dungeon (pho ban boss); PanelCanvasInfoFreze loads it with GetPanel.
/// </summary>
public class PanelPbBoss : Panelbase
{
}
