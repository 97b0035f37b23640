/*
 * Runs the character popup: a main panel (_popup) and a row of tab buttons. Picking any tab other
 * than the character tab hides the panel, and the matching Close method brings it back with tab 0
 * marked. Show resets the tabs, prints the player's combat power, shows the character tab and
 * subscribes to UiManager's show-success event. Close unsubscribes from that event, so Show and
 * Close go in pairs. The character and disciple tabs are found among the children on first request
 * and then kept.
 */
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using DataResponsePB;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;


public class PopupCharacter : PopupBase

{
    public Button btnClose;
    public Button btnCloseBig;
    private TabNhanVat _tabNhanVat;
    public TabGiaToc tabGiaToc;
    private TabTinhNang tabTinhNang;
    private TabTinNhan tabTinNhan;
    private TabUeTho tabUeTho;
    private TabNhiemVu tabNhiemVu;
    private DG.Tweening.Tween scalePopupTween;
    private UnityEngine.UI.Button lastBtnActive;
    private int LastIdBtnActive;
    private int CurrpopupShow;
    private float showAchor, hideAnchor;
    private bool _runningScale;
    [SerializeField] public List<UnityEngine.UI.Button> ListTabBtn;
    [SerializeField] private Transform _popup;
    [SerializeField] private Button btnTaiKhoan;


    [SerializeField] private Transform tabHolder;

    // Root of the tab buttons and the bottom portrait (children "Button_tabNhanVat",
    // "BgTabHeroDark/UI_BottomPortrait_Item") that UeThoPopup hides when it borrows the UeTho tab.
    [SerializeField] public GameObject tabParent1;

    
    [SerializeField] private TMP_Text _txtSucManh;

    public TabNhanVat tabNhanVat
    {
        get { return _tabNhanVat; }
        private set { _tabNhanVat = value; }
    }
    
  
    public override void Init(UiManager _uiManager)
    {
        
        base.Init(_uiManager);
        // Clearing the listeners first means repeated Init calls leave one Close handler on each
        // button.
        btnClose.onClick.RemoveAllListeners();
        btnClose.onClick.AddListener(() =>
        {
            Close();
        });
        btnCloseBig.onClick.RemoveAllListeners();
        btnCloseBig.onClick.AddListener(() =>
        {
            Close();
        });
    }
    
     private void UpdateExp(Struct_UpdateExp data)
    {
    }

    /// <summary>
    /// Measures how far the panel's horizontal offsets differ from the screen's safe-area insets
    /// and turns that into scale factors for the tab holder.
    /// </summary>
    public void SetAnchor()
    {
        var rectTransform = this._popup as RectTransform;
        float defaultOffsetMax = rectTransform.offsetMax.x, defaultOffsetMin = rectTransform.offsetMin.x;
        float currentRightSafeArea = -defaultOffsetMax - Screen.width + Screen.safeArea.xMax;
        float currentLeftSafeArea = defaultOffsetMin - Screen.safeArea.x;
        // When both offsets already match the safe area, neither side is padded and both factors
        // are 1.
        if ((currentRightSafeArea != 0 || currentLeftSafeArea != 0))
        {

            float RightSafe = 0;
            float LeftSafe = 0;

            if (currentRightSafeArea == 0)
            {
                RightSafe = Screen.width - Screen.safeArea.xMax;
            }

            if (currentLeftSafeArea == 0)
            {
                LeftSafe = Screen.safeArea.x;
            }

            // Ratio of the padded to the default offset; with offsetMin 100 and a left inset 20
            // this gives 1.2. A zero offset on a side keeps that side's ratio at 1.
            showAchor = defaultOffsetMin != 0 ? (defaultOffsetMin + LeftSafe) / defaultOffsetMin : 1;
            // A side adds its inset only when its offset already equals that inset. With width
            // 2000 and safeArea.xMax 1960, offsetMax.x is then -40, so hideAnchor = (-40 - 40) /
            // -40 = 2.
            hideAnchor = defaultOffsetMax != 0 ? (defaultOffsetMax - RightSafe) / defaultOffsetMax : 1;
        }
        else
        {
            showAchor = hideAnchor = 1;
        }

        // Only the vertical scale of the tab holder uses hideAnchor.
        tabHolder.localScale = new Vector3(1, hideAnchor, 1);
    }

    public override void Dispose()
    {
        Destroy(this.gameObject);
    }



    public override void Show()
    {
        gameObject.SetActive(true);

        OffAllTab();

        // If the player properties are not MyPlayerProperties, the interpolation prints an empty
        // string.
        _txtSucManh.text = $"{(GameManager.Instance.MyPlayerRef.GetProperties() as MyPlayerProperties)?.TotalCombatPower}";
        GetTabNhanVat().Show();
        // Always opens on tab 0. The later show-success event can then switch to another tab.
        Onclick_BtnTab(0, ListTabBtn[0]);
        uiManager.AddHandlePopupCharacterShowSuccess(OnPopupCharacterShowSuccess);
    }

    /// <summary>
    /// Opens the tab whose index UiManager passes once the character popup is shown.
    /// </summary>
    private void OnPopupCharacterShowSuccess(int param)
    {
            // While a popup named "popupCharacter" is in the active list, the event is ignored and
            // the current tab stays.
            if (uiManager.PopupActive.Count > 0)
            {
                for (int i = 0; i < uiManager.PopupActive.Count; i++)
                {
                    if (uiManager.PopupActive[i].name == "popupCharacter")
                    {
                        return;
                    }
                }
            }

          
            // The event parameter must be a valid index into ListTabBtn.
            int currId = (int)param;
            Onclick_BtnTab(currId, ListTabBtn[currId]);
    }

    public override void Close()
    {
        // Counts the other open popups, leaving out fight notices and this popup. With only this
        // popup and a popupNoticeFight open, the count is 0, so the main game view is opened
        // before this popup hides.
        int count = 0;
        int countPopup = uiManager.PopupActive.Count;
        for (int i = 0; i < countPopup; i++)
        {
            if (uiManager.PopupActive[i].name != UiManager.UiName.popupNoticeFight.ToString() && uiManager.PopupActive[i].name != this.name)
            {
                count++;
            }
        }

        if (count == 0)
        {
            UiManager.Instance.OpenMainGame();
        }

        UiManager.Instance.HideUiByName(UiManager.UiName.popupCharacter);
        uiManager.RemoveHandlePopupCharacterShowSuccess(OnPopupCharacterShowSuccess);
    }

    public void DarkColorAllTabBtn()
    {
        // ButtonColors is a struct, so each change is written back to btn.colors. Moving every
        // button to the last sibling in list order leaves them ordered as in ListTabBtn.
        for (int i = 0; i < ListTabBtn.Count; i++)
        {
            Button btn = ListTabBtn[i];
            var _colors = btn.colors;
            _colors.normalColor = Color.white;
            btn.colors = _colors;
            _colors.disabledColor = new Color32(109, 110, 120, 255);
            btn.colors = _colors;
            btn.transform.SetAsLastSibling();
        }
    }
    
    /// <summary>
    /// Records the selected index and button after resetting all tab colors.
    /// </summary>
    private void BtnTabIcon(int id, UnityEngine.UI.Button btn)
    {
        DarkColorAllTabBtn();
        LastIdBtnActive = id;
        lastBtnActive = btn;

        var _colors = btn.colors;
        _colors.normalColor = Color.white;
        btn.colors = _colors;
    }


    public void Onclick_BtnTab(int id, UnityEngine.UI.Button btn)
    {
        // Only id 0 restores the main panel; other ids just update the tab button state.
        switch (id)
        {
            case 0:
                _popup.gameObject.SetActive(true);
                _popup.localScale = Vector3.one;
                break;
        }

        BtnTabIcon(id, btn);
    }

    public TabNhanVat GetTabNhanVat()
    {
        // Found and set up on first use, as GetTabUeTho finds its tab.
        if (tabNhanVat == null)
        {
            // Searches inactive children too, since the tab may be hidden on first use.
            tabNhanVat = GetComponentInChildren<TabNhanVat>(true);
            tabNhanVat.Init(uiManager);
        }
        return tabNhanVat;
    }

    public TabUeTho GetTabUeTho()
    {
        // The tab shows the player's disciple (TabUeTho.Init reads it): without one there is no tab to lend.
        if (tabUeTho == null && GameManager.Instance.GetMaxHighestScoreDetu() != null)
        {
            tabUeTho = GetComponentInChildren<TabUeTho>(true);
            tabUeTho?.Init(uiManager);
        }
        return tabUeTho;
    }

    public TabNhiemVu GetTabNhiemVu()
    {
        return null;
    }

    public TabTinhNang GetTabTinhNang()
    {
        return null;
    }

    public TabTinNhan GetTabTinNhan()
    {
        return null;
    }

    public TabGiaToc GetTabGiaToc()
    {
        return null;
    }

    public void OffAllTab()
    {
    }

    public void ShowTabUeTho()
    {
        // Each Show method for a non-character tab hides the panel both by deactivating it and by
        // scaling it to zero. The matching Close method undoes both steps.
        _popup.gameObject.SetActive(false);
        _popup.localScale = Vector3.zero;
        OffAllTab();
        BtnTabIcon(1, ListTabBtn[1]);
    }

    public void ShowTabNhanVat()
    {
        OffAllTab();
        BtnTabIcon(0, ListTabBtn[0]);
    }

    public void CloseTabNhanVat()
    {
        _popup.gameObject.SetActive(true);
        _popup.localScale = Vector3.one;
        OffAllTab();
        BtnTabIcon(0, ListTabBtn[0]);
    }

    public void ShowTabTinhNang()
    {
        _popup.gameObject.SetActive(false);
        _popup.localScale = Vector3.zero;
        OffAllTab();
        BtnTabIcon(2, ListTabBtn[2]);
    }

    public void CloseTabTinhNang()
    {
        _popup.gameObject.SetActive(true);
        _popup.localScale = Vector3.one;
        OffAllTab();
        BtnTabIcon(0, ListTabBtn[0]);
    }

    public void ShowTabNhiemVu()
    {
        _popup.gameObject.SetActive(false);
        _popup.localScale = Vector3.zero;
        OffAllTab();
        BtnTabIcon(4, ListTabBtn[4]);
    }

    public void CloseTabNhiemVu()
    {
        _popup.gameObject.SetActive(true);
        _popup.localScale = Vector3.one;
        OffAllTab();
        BtnTabIcon(0, ListTabBtn[0]);
    }

    public void ShowTabTinNhan()
    {
        _popup.gameObject.SetActive(false);
        _popup.localScale = Vector3.zero;
        OffAllTab();
        BtnTabIcon(3, ListTabBtn[3]);
    }

    public void ShowChatRieng(PlayerProperties playerProperties)
    {
       _popup.gameObject.SetActive(false);
       _popup.localScale = Vector3.zero;
        OffAllTab();
        BtnTabIcon(3, ListTabBtn[3]);
    }

    public void ShowChatRiengRank(RankPB pb)
    {
        // Unlike ShowChatRieng, this leaves the main panel as it is.
        OffAllTab();
        BtnTabIcon(3, ListTabBtn[3]);
    }

    public void ShowTabGiaToc()
    {
        _popup.gameObject.SetActive(false);
        _popup.localScale = Vector3.zero;
        OffAllTab();
        // Tab indices run up to 5, so ListTabBtn needs at least six buttons.
        BtnTabIcon(5, ListTabBtn[5]);
    }

    public void CloseTabGiaToc()
    {
        _popup.gameObject.SetActive(true);
        _popup.localScale = Vector3.one;        
        OffAllTab();
        BtnTabIcon(0, ListTabBtn[0]);
    }
}
