using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Popup that only closes itself under the "SanBossInfo" key.
/// </summary>
public class SanBossInfo : PopupBase
{
    public override void Close()
    {
        PopupManager.Close("SanBossInfo");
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
