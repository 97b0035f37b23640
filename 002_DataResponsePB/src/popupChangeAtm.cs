/*
 * Confirms buying a payment item for a gold or diamond price. Show fills the two price labels and
 * stores the payment type and item id. The buy handlers read the price back from the label, send
 * the purchase and subtract it from the local balance, or open the top-up popup when the balance
 * is too low.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

public class popupChangeAtm : PopupBase
{
    private PAY_MENT_TYPE pAY_MENT_TYPE;
    private int id;
    [SerializeField]
    private TextMeshProUGUI txtMoney;
    [SerializeField]
    private TextMeshProUGUI txtNgoc;
    [SerializeField]
    private Button btnClose, btnNap, btnBuy;
    public override void Close()
    {
        base.Close();
        // The object is destroyed on close, so each purchase needs a new instance of the popup.
        Destroy(gameObject);
    }

    public override void Dispose()
    {
    }

    public override void Init(UiManager _uiManager)
    {
        base.Init(_uiManager);
        if (btnClose != null)
        {
            btnClose.onClick.RemoveAllListeners();
            btnClose.onClick.AddListener(Close);
        }

        if (btnNap != null)
        {
            btnNap.onClick.RemoveAllListeners();
            btnNap.onClick.AddListener(() =>
            {
                uiManager.ShowPopupNapTien();
                Close();
            });
        }

        if (btnBuy != null)
        {
            btnBuy.onClick.RemoveAllListeners();
            btnBuy.onClick.AddListener(Onclick_BuyAtm);
        }
    }

    public override void Show()
    {
        base.Show();
    }

    public void Show(long valueMoney, long ValueNgoc, PAY_MENT_TYPE _pAY_MENT_TYPE, int _id)
    {
        // The base Show runs before the labels and the stored type and id are filled in.
        Show();
        // "N0" adds group separators and no decimals, so 1234567 shows as "1,234,567" under a
        // culture that groups with commas.
        txtMoney.text = valueMoney.ToString("N0");
        txtNgoc.text = ValueNgoc.ToString("N0");
        pAY_MENT_TYPE = _pAY_MENT_TYPE;
        id = _id;
    }
    public void Onclick_BuyAtm()
    {
        // NumberStyles.Number accepts those separators when parsing back. The check is strictly
        // greater, so a balance of exactly 500 for a price of 500 opens top-up. The gold is
        // subtracted locally right after the request is sent.
        if (GameManager.Instance._myInventory.MoneyGold > long.Parse(txtMoney.text, System.Globalization.NumberStyles.Number))
        {
            GameManager.Instance.SendBuyItemAtmRequest(pAY_MENT_TYPE, id);
            GameManager.Instance._myInventory.MoneyGold -= long.Parse(txtMoney.text, System.Globalization.NumberStyles.Number);
        }
        else
        {
            uiManager.ShowPopupNapTien();
        }
    }
    public void Onclick_BuyNgoc()
    {
        // Same check and local subtraction as the gold path, using the diamond balance and label.
        if (GameManager.Instance._myInventory.MoneyDiamond > long.Parse(txtNgoc.text, System.Globalization.NumberStyles.Number))
        {
            GameManager.Instance.SendBuyItemAtmRequest(pAY_MENT_TYPE, id);
            GameManager.Instance._myInventory.MoneyDiamond -= long.Parse(txtNgoc.text, System.Globalization.NumberStyles.Number);
        }
        else
        {
            uiManager.ShowPopupNapTien();
        }
    }
}
