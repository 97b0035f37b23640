using Cysharp.Threading.Tasks;
using Newtonsoft.Json;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Quantity entry row for one item when creating a gift code; numberSelect is reset to 0 on each
/// InitData.
/// </summary>
public class ItemTaoCode : MonoBehaviour
{
    private PopupTaoCode popupMoRuong;
    [SerializeField] private TMP_InputField inputField;
    [SerializeField] private Image bgChonVp;
    [SerializeField] private ItemSlotUI itemSlotUI;

    [SerializeField] private TMP_Text txtName;
    private int numberSelect;

    private int id;
    public void InitData(ItemInfo json, PopupTaoCode popup)
    {
        popupMoRuong = popup;
        txtName.text = json.name;
        numberSelect = 0;
        inputField.text = "" + numberSelect;
        itemSlotUI.InitData(json.id, (int)json.price);
        bgChonVp.gameObject.SetActive(false);
        id = json.id;
    }
    /// <summary>
    /// Non-numeric text is ignored; values of 0 or less leave numberSelect unchanged.
    /// </summary>
    private void OnValueChanged(string value)
    {
        int newValue;
        if (!int.TryParse(value, out newValue))
        {
            return;
        }

        switch (newValue)
        {
            case int n when (n <= 0):
                break;
            // Above the chosen item's available number, the field is clamped back, e.g. typing 50
            // with number 20 rewrites the field to 20.
            case int n when (n > popupMoRuong.chonVp.number):
                numberSelect = popupMoRuong.chonVp.number;
                UpdateInputField();
                break;
            default:
                break;
        }
    }

    private void UpdateInputField()
    {
        inputField.text = numberSelect.ToString();
    }
    public int GetNumSelect()
    {
        return numberSelect;
    }
}
