using TMPro;
using UnityEngine;

/// <summary>
/// Popup the consignment rows open on a listing for sale (ItemKyGuiBuy): it opens on a tab and
/// shows the seller on one of its two label lines.
/// </summary>
public class PopupPhucLoi : PopupBase
{
    public static PopupPhucLoi Instance;

    [SerializeField] private TextMeshProUGUI txtLable;
    [SerializeField] private TextMeshProUGUI txtLable2;

    private int tabId;

    private void Awake()
    {
        Instance = this;
    }

    public void LoadData(int tab)
    {
        tabId = tab;
        Show();
    }

    public void SetLable(string text)
    {
        txtLable.text = text;
    }

    public void SetLable2(string text)
    {
        txtLable2.text = text;
    }
}
