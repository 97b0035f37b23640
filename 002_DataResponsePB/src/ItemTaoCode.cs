/*
 * A slot row for the code-creation popup that holds one item and a quantity, with the input field
 * showing that quantity as text. The first InitData fills it from an ItemInfo. The second InitData
 * sets it up as a numbered fixed slot, clearing it through ResetData and rebinding its button.
 * Show drops a material and its quantity in, UpdateData changes the quantity and the click action,
 * and GetNumSelect reads the quantity back. OnValueChanged clamps a parsed value against the
 * popup's CurNumberMax.
 */
using Cysharp.Threading.Tasks;
using Newtonsoft.Json;
using TMPro;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class ItemTaoCode : MonoBehaviour
{
    private PopupTaoCode popupMoRuong;
    [SerializeField] private TMP_InputField inputField;
    [SerializeField] private Image bgChonVp;
    [SerializeField] private ItemSlotUI itemSlotUI;

    [SerializeField] private TMP_Text txtName;
    /// <summary>
    /// The chosen quantity. UpdateInputField writes it into the input field, so set this first and
    /// then refresh the field.
    /// </summary>
    private int numberSelect;

    /// <summary>
    /// Holds an item id after the first InitData, or a slot index after the second, whichever ran
    /// last.
    /// </summary>
    private int id;
    public void InitData(ItemInfo json, PopupTaoCode popup)
    {
        popupMoRuong = popup;
        txtName.text = json.name;
        numberSelect = 0;
        inputField.text = "" + numberSelect;
        // The price, cast to int, goes where Show passes a quantity.
        itemSlotUI.InitShowSmallInfo(json.id, (int)json.price);
        bgChonVp.gameObject.SetActive(false);
        id = json.id;
    }
    /// <summary>
    /// False once a material has been dropped into this slot; ResetData frees it again.
    /// </summary>
    public bool isRunning;
    [SerializeField] private Button btnChon;

    /// <summary>
    /// Slot number index of the popup's fixed slots; onClick opens the quantity chooser.
    /// </summary>
    public void InitData(int index, PopupTaoCode popup, UnityAction onClick)
    {
        popupMoRuong = popup;
        id = index;
        ResetData();
        // Clearing the listeners first leaves exactly one click action, however many times
        // InitData or UpdateData run.
        btnChon.onClick.RemoveAllListeners();
        btnChon.onClick.AddListener(onClick);
    }

    public void ResetData()
    {
        isRunning = true;
        numberSelect = 0;
        inputField.text = "" + numberSelect;
        txtName.text = "";
        bgChonVp.gameObject.SetActive(false);
    }

    /// <summary>
    /// Puts quantity of the material itemInfoId (one of the popup's materials) into this slot.
    /// </summary>
    public void Show(int itemInfoId, int quantity, List<ItemInfo> materials)
    {
        isRunning = false;
        // Find returns null when the id is not among the materials. The name then falls back to
        // empty, but the slot and quantity are still shown.
        ItemInfo info = materials.Find(x => x.id == itemInfoId);
        txtName.text = info?.name ?? "";
        numberSelect = quantity;
        UpdateInputField();
        itemSlotUI.InitShowSmallInfo(itemInfoId, quantity);
        bgChonVp.gameObject.SetActive(true);
    }

    public void UpdateData(int number, UnityAction onClick)
    {
        numberSelect = number;
        UpdateInputField();
        btnChon.onClick.RemoveAllListeners();
        btnChon.onClick.AddListener(onClick);
    }

    private void OnValueChanged(string value)
    {
        int newValue;
        // Text that does not parse, such as an empty field, leaves numberSelect as it was.
        if (!int.TryParse(value, out newValue))
        {
            return;
        }

        switch (newValue)
        {
            // Zero and negative values are ignored: numberSelect keeps its previous value while
            // the field still shows what was typed.
            case int n when (n <= 0):
                break;
            // Values above the cap are clamped and written back. For example, typing 12 with
            // CurNumberMax 5 sets numberSelect to 5 and the field to "5".
            case int n when (n > popupMoRuong.CurNumberMax):
                numberSelect = popupMoRuong.CurNumberMax;
                UpdateInputField();
                break;
            default:
                numberSelect = newValue;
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
