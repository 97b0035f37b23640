using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Gift-code popup; entering the code is handled by the TabGifcode reference.
/// </summary>
public class PopupGiftCode : PopupBase
{
    [SerializeField]
    private Button btnCLose1;

    [SerializeField]
    private TabGifcode gifcode;

    public override void Close()
    {
    }

    public override void Dispose()
    {
    }

    public override void Init(UiManager _uiManager)
    {
    }

    public override void Show()
    {
    }
}
