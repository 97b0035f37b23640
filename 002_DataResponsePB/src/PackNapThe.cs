/*
 * Fills one top-up pack card from a PackNapJson. Setup writes the price and value labels and wires
 * three buttons. One button closes the enclosing popup and opens the top-up popup. The other two
 * pass the pack id to OnClickBuys.
 */
using DataResponsePB;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PackNapThe : MonoBehaviour
{
    public TextMeshProUGUI txtPrice, txtPriceNgocDo, txtPriceTien, txtValue;
    public GameObject saleObj;
    public TextMeshProUGUI txtSale;
    public Button btnBuy;
    public Button btnNgocDo;
    public Button btnTien;

    public void Setup(PackNapJson packNapJson)
    {
        btnNgocDo.onClick.AddListener(() =>
        {
            // The card must sit three levels below a PopupBase; otherwise GetComponent returns
            // null and Close throws.
            this.transform.parent.parent.parent.GetComponent<PopupBase>().Close();
            GameManager.Instance.uiManager.ShowPopupNapTien();
        });
        // If the "CHANNEL" key is missing, GetString returns an empty string, so the button stays
        // visible.
        btnTien.gameObject.SetActive(PlayerPrefs.GetString("CHANNEL") != "pay1");
        btnTien.onClick.AddListener(() =>
        {
            OnClickBuys(packNapJson.id, 1);
        });
        btnBuy.onClick.AddListener(() =>
        {
            OnClickBuys(packNapJson.id, 1);
        });
        // "N0" adds group separators and no decimals using the current culture, so 50000 becomes
        // "50,000" in an English culture.
        txtPrice.text = $"{packNapJson.money.ToString("N0")}";
        txtPriceNgocDo.text = $"{packNapJson.money.ToString("N0")} " + "VND";
        txtPriceTien.text = $"{packNapJson.money.ToString("N0")} " + "VND";
        txtValue.text = $"{packNapJson.diamond.ToString("N0")}";
    }

    public void OnClickBuys(int id, int typeTien)
    {
        GameManager.Instance.uiManager.ShowPopupNapTien();
    }
}
