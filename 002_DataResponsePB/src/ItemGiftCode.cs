/*
 * A scroller cell view for one gift code: Init stores the given string and writes it into the code
 * label.
 */
using UnityEngine;
using EnhancedUI.EnhancedScroller;
using TMPro;
using UnityEngine.UI;

public class ItemGiftCode : EnhancedScrollerCellView
{
    public Button btnCopy;
    public TMP_Text code;
    private string _gift;

    private void Start()
    {
    }
    public void Init(string info)
    {
        _gift = info;
        code.text = info;
    }

    private void CopyCode()
    {
    }
}
