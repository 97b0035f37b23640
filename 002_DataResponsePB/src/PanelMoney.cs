using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Money bar. While it is shown, it listens to the inventory's money changes.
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
        // Subscribes to the inventory's money changes; Close removes the subscription on disable.
        GameManager.Instance.MyInventoryRef.AddSub_UpdateMoney(UpdateMoney);
        var myChar = GameManager.Instance.MyInventoryRef;
        txtGold.text = Utils.ConvertMoneyUnitMoney(myChar.MoneyGold);
        txtSilver.text = Utils.ConvertMoneyUnitMoney(myChar.MoneySilver);
        txtDiamond.text = Utils.FormatNumber(myChar.MoneyDiamond) + "";
        txtHoatDong.text = myChar.DiemNangDong + "";
        txtNgoc.text = Utils.ConvertMoneyUnitMoney(myChar.KimCuongDo);
        
        // The activity-point slot is shown only at level 40 and above.
        txtHoatDong.transform.parent.gameObject.SetActive(GameManager.Instance.MyPlayerRef.GetProperties().PlayerLevel >= 40);
        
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
        GameManager.Instance.MyInventoryRef.RemoveSub_UpdateMoney(UpdateMoney);
    }


    #region Action

    private void UpdateMoney(Struct_UpdateMoney data)
    {
        // Diamonds use FormatNumber and activity points use plain ToString, while the other
        // amounts use the money-unit format.
        txtSilver.text = Utils.ConvertMoneyUnitMoney(data.Silver);
        txtGold.text = Utils.ConvertMoneyUnitMoney(data.Gold);
        txtDiamond.text = Utils.FormatNumber(data.Diamond) + "";
        txtHoatDong.text = data.Operation.ToString();
        txtNgoc.text = Utils.ConvertMoneyUnitMoney(data.Ruby);
    }
    
    private void Onclick_BtnPlus()
    {
        _parent.ShowPopupNapTien();
    }

    #endregion
}
