using DG.Tweening;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Main menu popup. Each button opens another screen; some also close this menu and some leave it
/// open underneath.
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
    public override void Close()
    {
        base.Close();
    }

    public override void Dispose()
    {
    }

    /// <summary>
    /// Listeners are added here, not in Show, so Init must run once per instance or every click
    /// would open its screen several times.
    /// </summary>
    public override void Init(UiManager _uiManager)
    {
        btnNapTien.onClick.AddListener((() =>
        {
            UiService.showPopup(ConfigData.PopupMoney);
        }));
        btnNapTienLink.onClick.AddListener((() =>
        {
            Application.OpenURL(linkNapTien);
        }));
        btnVongQuay.onClick.AddListener((() =>
        {
            // The target popup is shown before this one closes, so closing this menu never leaves
            // the screen with no popup at all.
            UiService.showPopup(ConfigData.PopupGacha);
            UiService.closePopup(this);
        }));
        btnToDoi.onClick.AddListener((() =>
        {
            UiService.showPopup(ConfigData.PopupFriend);
            UiService.closePopup(this);
        }));
        btnSuKien.onClick.AddListener((() =>
    {
        UiService.showPopup(ConfigData.PopupSuKien);
        UiService.closePopup(this);
    }));
        btnPhucLoi.onClick.AddListener((() =>
    {
        UiService.showPopup(ConfigData.PopupPhucLoi);
        UiService.closePopup(this);
    }));
        // Ranking, PK, map, shop, upgrade and quest open on top and leave the menu open behind
        // them.
        btnBxh.onClick.AddListener((() =>
    {
        UiService.showPopup(ConfigData.PopupBXH);
    }));
        btnPk.onClick.AddListener((() =>
    {
        UiService.showPopup(ConfigData.PopupPK);
    }));
        btnTinNhan.onClick.AddListener((() =>
    {
        // Desktop opens the chat link text in a browser and phones use an in-game popup. Any other
        // platform does nothing.
        switch (UnityEngine.Application.platform)
        {
            case UnityEngine.RuntimePlatform.WindowsEditor:
            case UnityEngine.RuntimePlatform.WindowsPlayer:
                UnityEngine.Application.OpenURL(AppService.GetLanguageManager().getText(CommonString.ZALO_CHAT));
                break;
            case UnityEngine.RuntimePlatform.IPhonePlayer:
            case UnityEngine.RuntimePlatform.Android:
                UiService.showPopup(ConfigData.Popup_Chat_Zalo);
                break;
        }
    }));
        btnBoSuuTap.onClick.AddListener((() =>
        {
            UiService.showPopup(ConfigData.PopupGallery);
            UiService.closePopup(this);
        }));
        btnClose.onClick.AddListener((() =>
        {
            UiService.closePopup(this);
        }));
        btnBigClose.onClick.AddListener((() =>
        {
            UiService.closePopup(this);
        }));
        btnNhanVat.onClick.AddListener((() =>
        {
            UiService.showPopup(ConfigData.PopupPlayerInfo);
            UiService.closePopup(this);
        }));
        btnDeTu.onClick.AddListener((() =>
        {
            UiService.showPopup(ConfigData.PopupPet);
            UiService.closePopup(this);
        }));
        btnBanBe.onClick.AddListener((() =>
        {
            UiService.showPopup(ConfigData.PopupFriend);
            UiService.closePopup(this);
        }));
        btnCaiDat.onClick.AddListener((() =>
        {
            UiService.showPopup(ConfigData.PopupSetting);
            UiService.closePopup(this);
        }));
        btnTaiKhoan.onClick.AddListener((() =>
        {
            UiService.showPopup(ConfigData.PopupAccount);
            UiService.closePopup(this);
            // The account screen also clears any tooltip that is still showing.
            Tooltip.Dispose();
        }));
        btnGiaToc.onClick.AddListener((() =>
        {
            UiService.showPopup(ConfigData.PopupClan);
            UiService.closePopup(this);
        }));
        btnBanDo.onClick.AddListener((() =>
        {
            UiService.showPopup(ConfigData.PopupBigMap);
        }));
        btnCuaHang.onClick.AddListener((() =>
        {
            UiService.showPopup(ConfigData.PopupStore);
        }));
        btnCuongHoa.onClick.AddListener((() =>
        {
            UiService.showPopup(ConfigData.PopupUpgrade);
        }));
        btnNhiemVu.onClick.AddListener((() =>
        {
            UiService.showPopup(ConfigData.PopupQuest);
        }));
        btnDangXuat.onClick.AddListener((() =>
        {
            // The session is logged out before the login screen is shown, and the menu itself is
            // not closed here.
            AppService.Logout();
            UiService.showPopup(ConfigData.PopupLogin);
        }));
        // Puts the account button into the selected state each time Init runs.
        SelectAccountButton();
    }

    private void SelectAccountButton()
    {
        btnTaiKhoan.Select();
    }

    public override void Show()
    {
        // Slides in from 1000 units to the left over 0.2 seconds. base.Show is not called.
        currentRoot.anchoredPosition = new Vector2(-1000, 0);
        currentRoot.DOAnchorPos(Vector2.zero, 0.2f);
    }
}
