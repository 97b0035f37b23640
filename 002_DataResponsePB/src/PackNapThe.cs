using DataResponsePB;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One top-up pack card. Its price, in-game value and buy buttons all come from a PackNapJson.
/// </summary>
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
        // Setup adds listeners without removing old ones, so it should run once per card.
        btnNgocDo.onClick.AddListener(() =>
        {
            // Assumes the owning PopupBase is exactly three parents above this card.
            UiService.closePopup(this.transform.parent.parent.parent.GetComponent<PopupBase>());
            UiService.showPopup<PopupBuyGem, PackNapJson>(ConfigData.PopupBuyGem, packNapJson);
        });
        // The money button is hidden only when the channel is "pay1".
        btnTien.gameObject.SetActive(TempData.GetCHANNEL() != "pay1");
        btnTien.onClick.AddListener(() =>
        {
            OnClickBuys(packNapJson.id, 1);
        });
        btnBuy.onClick.AddListener(() =>
        {
            OnClickBuys(packNapJson.id, 1);
        });
        // All three price labels show the same price. Two of them add a " VND" suffix.
        txtPrice.text = $"{AppService.Number(packNapJson.price)}";
        txtPriceNgocDo.text = $"{AppService.Number(packNapJson.price)} " + "VND";
        txtPriceTien.text = $"{AppService.Number(packNapJson.price)} " + "VND";
        txtValue.text = $"{AppService.Number(packNapJson.value)}";
    }

    public void OnClickBuys(int id, int typeTien)
    {
        UiService.showPopup<PopupBuyPackThe, PackNapJson>(ConfigData.PopupBuyPackThe, new PackNapJson() { id = id }, (_popup) => _popup.GetPack(0));
    }
}
