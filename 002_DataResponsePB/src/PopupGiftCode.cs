/*
 * Popup that hosts a single gift-code tab. Init must run first so the tab gets the UiManager and
 * the close button is hooked. Show opens the base popup and then the tab, and Close shuts the tab
 * and then the popup.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PopupGiftCode : PopupBase
{
    [SerializeField]
    private Button btnCLose1;

    [SerializeField]
    private TabGifcode gifcode;

    public override void Close()
    {
        gifcode.Close();
        base.Close();
    }

    public override void Dispose()
    {
        btnCLose1.onClick.RemoveAllListeners();
    }

    public override void Init(UiManager _uiManager)
    {
        base.Init(_uiManager);
        gifcode.Init(_uiManager);
        btnCLose1.onClick.AddListener(Close);
    }

    public override void Show()
    {
        base.Show();
        gifcode.Show();
    }
}
