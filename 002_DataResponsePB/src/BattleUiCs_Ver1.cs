using UnityEngine;

/// <summary>
/// Battle screen whose help button explains the bag's discard button (UiHanhTrang wires every
/// slot's discard to it when one is in the scene). The help text is not in the sources, so its key
/// is shown.
/// </summary>
public class BattleUiCs_Ver1 : MonoBehaviour
{
    public void OnClickHelpDiscard()
    {
        CanvasNotice.Instance.ShowTextNotice("HelpDiscard");
    }
}
