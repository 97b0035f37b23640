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
    /// Sender-name image of the row; PanelMiniChat swaps its sprite for system rows.
    /// </summary>
    public Image imgName;
    /// <summary>
    /// myId is passed alongside the message, apart from the message data.
    /// </summary>
    public void LoadData(long myId, DataResponsePB.ChatPB data)
    {
        SetMessage(data.nameChat + " : " + data.Content);
    }

    /// <summary>
    /// Puts the text in the row; PanelMiniChat also fills its hidden measuring row this way.
    /// </summary>
    public void SetMessage(string message)
    {
        txtNote.text = message;
    }

    public void CheckText()
    {
    }

    /// <summary>
    /// Row height the scroller asks for before the cell is shown; must match the laid-out size.
    /// </summary>
    public float GetSize(DataResponsePB.ChatPB data)
    {
        contentSizeFittertext.SetLayoutVertical();
        return txtNote.preferredHeight;
    }
}
