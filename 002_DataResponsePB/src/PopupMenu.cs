using DG.Tweening;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The game's main menu popup. Init wires every menu button to a UiManager call. Most buttons also
/// close the menu once the target screen opens. The ranking, PK, map, shop, upgrade, quest, top-up,
/// link, message and logout buttons leave the menu open. Show slides the panel in from the left
/// each time it opens.
/// </summary>
public class PopupMenu : PopupBase
{
    public Button btnClose;
    public Button btnBigClose;
    public Button btnNhanVat;
    public Button btnBoSuuTap;
    public Button btnDeTu;
    public Button btnBanBe;
    public Button btnCaiDat;
    public Button btnTaiKhoan;
    public Button btnGiaToc;
    public Button btnBanDo;
    public Button btnCuaHang;
    public Button btnNhiemVu;
    public Button btnCuongHoa;
    public Button btnToDoi;
    public Button btnTinNhan;
    public Button btnPk;
    public Button btnBxh;
    public Button btnSuKien;
    public Button btnPhucLoi;
    public Button btnGiftcode;
    public Button btnNapTien;
    public Button btnNapTienLink;
    public Button btnVongQuay;
    public Button btnDangXuat;
    public RectTransform currentRoot;
    public string linkNapTien;
    public string linkChat;
    public override void Close()
    {
        base.Close();
    }

    public override void Dispose()
    {
    }

    /// <summary>
    /// Call Init once, because each call adds another listener to every button.
    /// </summary>
    public override void Init(UiManager _uiManager)
    {
        base.Init(_uiManager);
        // The menu stays open after this button opens the money popup.
        btnNapTien.onClick.AddListener((() =>
        {
            uiManager.ShowPopupMoney();
        }));
        btnNapTienLink.onClick.AddListener((() =>
        {
            Application.OpenURL(linkNapTien);
        }));
        btnVongQuay.onClick.AddListener((() =>
        {
            uiManager.ShowPopupVongQuay();
            Close();
        }));
        // Both this button and btnBanBe open the same ShowTabTinhNang screen.
        btnToDoi.onClick.AddListener((() =>
        {
            uiManager.ShowTabTinhNang();
            Close();
        }));
        btnSuKien.onClick.AddListener((() =>
    {
        uiManager.ShowPopupSuKien();
        Close();
    }));
        btnPhucLoi.onClick.AddListener((() =>
    {
        uiManager.ShowPhucLoi();
        Close();
    }));
        btnBxh.onClick.AddListener((() =>
    {
        uiManager.ShowPopupRanking();
    }));
        btnPk.onClick.AddListener((() =>
    {
        uiManager.ShowPopupPk();
    }));
        btnTinNhan.onClick.AddListener((() =>
    {
        // Windows opens the chat link in a browser and mobile opens the in-game message tab. Other
        // platforms, such as macOS or WebGL, do nothing on click.
        switch (UnityEngine.Application.platform)
        {
            case UnityEngine.RuntimePlatform.WindowsEditor:
            case UnityEngine.RuntimePlatform.WindowsPlayer:
                UnityEngine.Application.OpenURL(linkChat);
                break;
            case UnityEngine.RuntimePlatform.IPhonePlayer:
            case UnityEngine.RuntimePlatform.Android:
                uiManager.ShowTabTinNhan();
                break;
        }
    }));
        btnBoSuuTap.onClick.AddListener((() =>
        {
            uiManager.ShowPopupBST();
            Close();
        }));
        btnClose.onClick.AddListener((() =>
        {
            Close();
        }));
        btnBigClose.onClick.AddListener((() =>
        {
            Close();
        }));
        btnNhanVat.onClick.AddListener((() =>
        {
            uiManager.ShowPopUpCharacter();
            Close();
        }));
        btnDeTu.onClick.AddListener((() =>
        {
            uiManager.ShowPopUpDeTu();
            Close();
        }));
        btnBanBe.onClick.AddListener((() =>
        {
            uiManager.ShowTabTinhNang();
            Close();
        }));
        btnCaiDat.onClick.AddListener((() =>
        {
            uiManager.ShowUiCaiDat();
            Close();
        }));
        btnTaiKhoan.onClick.AddListener((() =>
        {
            uiManager.ShowPopupTaiKhoan();
            Close();
        }));
        btnGiaToc.onClick.AddListener((() =>
        {
            uiManager.ShowTabGiaToc();
            Close();
        }));
        btnBanDo.onClick.AddListener((() =>
        {
            uiManager.ShowPopupWorldMap();
        }));
        btnCuaHang.onClick.AddListener((() =>
        {
            uiManager.ShowPopupShop();
        }));
        btnCuongHoa.onClick.AddListener((() =>
        {
            uiManager.ShowPopupCuongHoa();
        }));
        btnNhiemVu.onClick.AddListener((() =>
        {
            uiManager.ShowTabNhiemVu();
        }));
        // Logout leaves closing the menu to UiManager.
        btnDangXuat.onClick.AddListener((() =>
        {
            uiManager.Logout();
        }));
        // Giving the account button the EventSystem selection makes keyboard or gamepad navigation
        // start there.
        SelectAccountButton();
    }

    /// <summary>
    /// Select goes through the current EventSystem, so it has effect only while one exists.
    /// </summary>
    private void SelectAccountButton()
    {
        btnTaiKhoan.Select();
    }

    public override void Show()
    {
        // The panel starts 1000 units left of its resting spot and tweens to zero in 0.2 seconds.
        currentRoot.anchoredPosition = new Vector2(-1000, 0);
        currentRoot.DOAnchorPos(Vector2.zero, 0.2f);
    }
}
