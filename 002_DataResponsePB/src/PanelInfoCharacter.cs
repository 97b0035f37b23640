using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// HUD panel with the character's avatar, HP and MP; PanelCanvasInfo loads it with GetPanel.
/// It shows the own player's name, level, HP and MP, and follows the player's property updates.
/// </summary>
public class PanelInfoCharacter : Panelbase
{
    [SerializeField] private TextMeshProUGUI _txtName;
    [SerializeField] private TextMeshProUGUI _txtLevel;
    [SerializeField] private TextMeshProUGUI _txtHp;
    [SerializeField] private TextMeshProUGUI _txtMp;
    [SerializeField] private Image _imgHp;
    [SerializeField] private Image _imgMp;

    public override void Init()
    {
        UiManager.Instance.RemoveHandleUpdateMyPlayerProperties(UpdateInfo);
        UiManager.Instance.AddHandleUpdateMyPlayerProperties(UpdateInfo);
        UpdateInfo(GameManager.Instance.MyPlayerRef.GetProperties() as MyPlayerProperties);
    }

    public override void Dispose()
    {
        UiManager.Instance.RemoveHandleUpdateMyPlayerProperties(UpdateInfo);
    }

    /// <summary>Writes the player's name, level, HP and MP (value/max and the bars).</summary>
    public void UpdateInfo(MyPlayerProperties properties)
    {
        if (properties == null)
            return;
        _txtName.text = properties.PlayerName;
        _txtLevel.text = properties.PlayerLevel.ToString();
        _txtHp.text = properties.HeathPointCur + "/" + properties.HeathPointMax;
        _txtMp.text = properties.ManaPointCur + "/" + properties.ManaPointMax;
        _imgHp.fillAmount = properties.HeathPointMax > 0 ? (float)properties.HeathPointCur / properties.HeathPointMax : 0f;
        _imgMp.fillAmount = properties.ManaPointMax > 0 ? (float)properties.ManaPointCur / properties.ManaPointMax : 0f;
    }
}
