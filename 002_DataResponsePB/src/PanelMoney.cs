using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Money bar. While it is shown, it is the single receiver of ClientManager's money-change
/// callback.
/// </summary>
public class PanelMoney : MonoBehaviour
{
    private UiManager _parent;
    private RectTransform rectTransform;
    [SerializeField] private TextMeshProUGUI txtGold, txtSilver, txtDiamond, txtHoatDong, txtNgoc;
    [SerializeField] private Button btnPlus;

    public void Init(UiManager parent)
    {
        _parent = parent;
    }


    private void OnDisable()
    {
        Close();
    }

    public void Show(Transform master)
    {
        // This assignment replaces any other receiver. Close clears it on disable, so another
        // panel's handler is lost too.
        ClientManager.instance.act_ReceiveChangeMoney = UpdateMoney;
        var myChar = DataHelper.GetMainCharacter();
        txtGold.text = Ultility.ConvertMoneyUnitMoney(myChar.GoldBag);
        txtSilver.text = Ultility.ConvertMoneyUnitMoney(myChar.SilverBag);
        txtDiamond.text = Ultility.FormatNumber(myChar.DiamondBag) + "";
        txtHoatDong.text = myChar.Activepoint + "";
        txtNgoc.text = Ultility.ConvertMoneyUnitMoney(myChar.VipPoint);
        
        // The activity-point slot is shown only at level 40 and above. The jade slot follows the
        // roulette's act_active flag.
        txtHoatDong.transform.parent.gameObject.SetActive(DataHelper.GetMainCharacter().Level >= 40);
        txtNgoc.transform.parent.gameObject.SetActive(Usecase_Roulette.instance.act_active);
        
        SetupPanel(master);
    }


    private void SetupPanel(Transform master)
    {
        btnPlus.onClick.RemoveAllListeners();
        btnPlus.onClick.AddListener(Onclick_BtnPlus);

        if (rectTransform == null) rectTransform = GetComponent<RectTransform>();
        // A null master still wires up the plus button but leaves the bar where it is.
        if (master == null) return;
        var pos = master.position;
        // The bar's centre is placed half its width to the right of master and 30 units below it,
        // so its left edge lines up with master's x.
        rectTransform.position = new Vector3(pos.x + rectTransform.rect.width / 2, pos.y - 30, pos.z);
    }

    private void Close()
    {
        ClientManager.instance.act_ReceiveChangeMoney = null;
    }


    #region Action

    private void UpdateMoney(Struct_UpdateMoney data)
    {
        // Money types not listed here are ignored. Diamonds use FormatNumber and activity points
        // use plain ToString, while the other types use the money-unit format.
        switch ((MoneyType)data.type)
        {
            case MoneyType.Bac:
                txtSilver.text = Ultility.ConvertMoneyUnitMoney(data.value);
                break;
            case MoneyType.Vang:
                txtGold.text = Ultility.ConvertMoneyUnitMoney(data.value);
                break;
            case MoneyType.NgocKhoa:
                txtDiamond.text = Ultility.FormatNumber(data.value) + "";
                break;
            case MoneyType.HoatDong:
                txtHoatDong.text = data.value.ToString();
                break;
            case MoneyType.ChanhKhi:
                txtNgoc.text = Ultility.ConvertMoneyUnitMoney(data.value);
                break;
        }
    }
    
    private void Onclick_BtnPlus()
    {
        screen.ChooseBottomPanel((int)PanelBannerList.ShopNgoc);
    }

    #endregion
}
