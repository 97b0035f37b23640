/*
 * Popup whose Close, Init and Show only defer to PopupBase, while Dispose is overridden to do
 * nothing at all.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Popup that closes through PopupBase.
/// </summary>
public class SanBossInfo : PopupBase
{
    public override void Close()
    {
        base.Close();
    }

    public override void Dispose()
    {
    }

    public override void Init(UiManager _uiManager)
    {
        base.Init(_uiManager);
    }

    public override void Show()
    {
        base.Show();
    }
}
