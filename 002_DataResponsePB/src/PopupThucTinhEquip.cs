using UnityEngine;

/// <summary>
/// The equipment-awakening (Thuc Tinh) popup: UiManager.ShowPopupThucTinhEquip opens it for one item.
/// </summary>
public class PopupThucTinhEquip : PopupBase
{
    private EquipData _equipData;

    /// <summary>
    /// Shows the popup for the given equipment.
    /// </summary>
    public void ShowPopup(EquipData equipData)
    {
        _equipData = equipData;
        Show();
    }

    /// <summary>
    /// Same as ShowPopup, for a freshly loaded popup.
    /// </summary>
    public void Show(EquipData equipData)
    {
        ShowPopup(equipData);
    }

    /// <summary>
    /// Hides the popup; the argument is the delay in seconds before it hides.
    /// </summary>
    public void HidePopup(float delay)
    {
        if (delay <= 0f)
        {
            Close();
            return;
        }
        Invoke(nameof(Close), delay);
    }
}
