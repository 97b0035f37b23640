/*
 * In-game panel whose Init and Dispose do nothing beyond Panelbase's Start.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PanelUiInGame : Panelbase
{
    private PanelActionBtn panelActionBtn;

    protected override void Start()
    {
        base.Start();
    }
    public override void Init()
    {
    }

    public override void Dispose()
    {
    }

}
