/*
 * Runs a tabbed popup in which a DhvtNhiDongBxh panel, a DhvtNhiDongThongTin panel and a guide
 * object share one space, and only one of them shows at a time. Init wires every header button to
 * OnClick_Header_Btn, initialises the info panel with the same uiManager and then clicks the
 * second button to open its tab. A click re-enables the previously selected button, disables the
 * clicked one, hides all panels and shows the one its name selects. A name that matches no case
 * leaves them all hidden.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class DhvtNhiDong : PopupBase
{
    private Button lastbtnHeader;
    [SerializeField] private List<Button> listBtnHeader;
    [SerializeField] private DhvtNhiDongThongTin dauTruongThongTin;
    [SerializeField] private GameObject dauTruongHuongDan;
    [SerializeField] private DhvtNhiDongBxh dauTruongBxh;

    /// Unity Methods  

    public override void Close()
    {
        base.Close();
    }


    /// <summary>
    /// Hàm giải phóng
    /// </summary>
    public override void Dispose()
    {
    }

    /// <summary>
    /// Hàm khởi tạo từ ban đầu
    /// Nhận về ui manager để quản lý màn lớn
    /// </summary>
    public override void Init(UiManager _uiManager)
    {
        base.Init(_uiManager);
        foreach (var btnHeader in listBtnHeader)
        {
            Button button = btnHeader;
            button.onClick.RemoveAllListeners();
            button.onClick.AddListener(() => { OnClick_Header_Btn(button); });
        }

        // Its info panel listens for the registration count from here on.
        dauTruongThongTin.Init(_uiManager);
        // Runs after the info panel's Init, so that panel already has its uiManager before it can
        // be shown. It also needs at least two header buttons.
        listBtnHeader[1].onClick.Invoke();
    }

    /// <summary>
    /// Show Popup
    /// </summary>
    public override void Show()
    {
        base.Show();
    }


    public void OnClick_Header_Btn(Button btn)
    {
        if (lastbtnHeader != null)
            lastbtnHeader.interactable = true;
        btn.interactable = false;
        lastbtnHeader = btn;
        CloseAllTab();

        switch (btn.name)
        {
            case "Btn_BoQuaThongTin":
                dauTruongBxh.Show(DauTruongManager.Instance.CurrentRankingState);
                break;
            case "Btn_Ranking":
                dauTruongThongTin.Show();
                break;
            case "Btn_HuongDan":
                dauTruongHuongDan.SetActive(true);
                break;
        }
    }

    public void CloseAllTab()
    {
        dauTruongThongTin.gameObject.SetActive(false);
        dauTruongBxh.gameObject.SetActive(false);
        dauTruongHuongDan.SetActive(false);
    }

    public void SetupThongTin(params System.Object[] args)
    {
       
    }
}
