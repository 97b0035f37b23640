using EnhancedUI.EnhancedScroller;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Networking;
using UnityEngine.UI;

public class ItemPanelMiniChat : EnhancedScrollerCellView
{
    [SerializeField] private TextMeshProUGUI txtNote;
    [SerializeField] private RectTransform rectTransform;
    [SerializeField] private ContentSizeFitter contentSizeFittertext;
    /// <summary>
    /// myId is passed alongside the message, apart from the message data.
    /// </summary>
    public void LoadData(long myId, DataResponsePB.ChatPB data)
    {

    }

    public void CheckText()
    {
    }

    /// <summary>
    /// Row height the scroller asks for before the cell is shown; must match the laid-out size.
    /// </summary>
    public float GetSize(DataResponsePB.ChatPB data)
    {
        return 0;
    }
}
