/*
 * Shows a popup that borrows the TabUeTho panel from the character popup, reparents it under
 * tabHolder, and scales itself in and out with DOTween. Show fetches or creates that tab and hides
 * two parts of the character popup; Close hides the tab, restores those parts and runs a pending
 * callback once the shrink finishes. The navigation buttons use CloseThen, so the next popup opens
 * only after this one has closed. The character button instead asks UiManager to close this popup
 * and opens the character popup at once. _status keeps Close from running twice.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UeThoPopup : PopupBase
{
    [SerializeField] private Button btnClose;
    [SerializeField] private Button btnCloseBig;
    [SerializeField] private Button btnNhanVat;
    [SerializeField] private Button btnBST;
    [SerializeField] private Button btnCuaHang;
    [SerializeField] private Button btnCuongHoa;

    [SerializeField] private Transform _popup;
    [SerializeField] private Transform tabHolder;
    [SerializeField] private Transform _sliceObject;

    private TabUeTho _tabUeTho;
    private Tween _scalePopupTween;
    private bool _runningScale;
    private Action _onCloseComplete;
    /// <summary>
    /// Starts Closed, so a Close before any Show returns at once.
    /// </summary>
    private StatusShowPopup _status = StatusShowPopup.Closed;

    public override void Init(UiManager _uiManager)
    {
        base.Init(_uiManager);

        // Each button is optional in the prefab; a missing one is skipped.
        if (btnClose != null)
        {
            btnClose.onClick.RemoveAllListeners();
            btnClose.onClick.AddListener((() =>
            {
                UiManager.Instance.ClosePopupUeTho();
                AudioManager.Instance.PlayClickUI();
            }));
        }

        if (btnCloseBig != null)
        {
            btnCloseBig.onClick.RemoveAllListeners();
            btnCloseBig.onClick.AddListener((() =>
            {
                UiManager.Instance.ClosePopupUeTho();
                AudioManager.Instance.PlayClickUI();
            }));
        }

        if (btnNhanVat != null)
        {
            btnNhanVat.onClick.RemoveAllListeners();
            btnNhanVat.onClick.AddListener(OnClickNhanVat);
        }

        if (btnBST != null)
        {
            btnBST.onClick.RemoveAllListeners();
            btnBST.onClick.AddListener(OnClickBST);
        }

        if (btnCuaHang != null)
        {
            btnCuaHang.onClick.RemoveAllListeners();
            btnCuaHang.onClick.AddListener(OnClickCuaHang);
        }

        if (btnCuongHoa != null)
        {
            btnCuongHoa.onClick.RemoveAllListeners();
            btnCuongHoa.onClick.AddListener(OnClickCuongHoa);
        }

        if (_sliceObject != null) _sliceObject.gameObject.SetActive(false);
    }

    private void OnClickNhanVat()
    {
        AudioManager.Instance.PlayClickUI();
        UiManager.Instance.ClosePopupUeTho();
        UiManager.Instance.ShowPopUpCharacter();
    }

    private void OnClickBST()
    {
        AudioManager.Instance.PlayClickUI();
        CloseThen(() =>
        {
            UiManager.Instance.ShowPopupBST();
        });
    }

    private void OnClickCuaHang()
    {
        AudioManager.Instance.PlayClickUI();
        CloseThen(() =>
        {
            UiManager.Instance.ShowPopupShop();
        });
    }

    private void OnClickCuongHoa()
    {
        AudioManager.Instance.PlayClickUI();
        CloseThen(() =>
        {
            UiManager.Instance.ShowPopupCuongHoa();
        });
    }

    public override void Show()
    {
        _status = StatusShowPopup.Opening;
        gameObject.SetActive(true);
        // Starting from zero scale and killing any running tween stops a close animation from
        // finishing and deactivating the popup; the status reaches Opened only when the grow ends.
        _popup.localScale = Vector3.zero;
        _runningScale = true;
        _scalePopupTween?.Kill();
        _scalePopupTween = _popup.DOScale(1f, 0.5f).SetEase(Ease.OutBack).OnComplete(() =>
        {
            _runningScale = false;
            _status = StatusShowPopup.Opened;
        });

        var tabUeTho = GetTabUeTho();
        if (tabUeTho)
        {
            HideEmbeddedTabNhanVat();
            tabUeTho.Show();
            tabUeTho.LoadData();
        }
    }

    /// <summary>
    /// The callback is stored before Close runs; if a close is already under way, the guard
    /// returns, but the new callback replaces the pending one and runs when that close ends.
    /// </summary>
    public void CloseThen(Action onComplete)
    {
        _onCloseComplete = onComplete;
        Close();
    }

    public override void Close()
    {
        if (_status == StatusShowPopup.Closing || _status == StatusShowPopup.Closed) return;
        _status = StatusShowPopup.Closing;
        _runningScale = true;

        // The borrowed tab is dropped here, so the next Show fetches it again through GetTabUeTho;
        // the character popup's parts that Show hid are shown again.
        if (_tabUeTho)
        {
            _tabUeTho.Close();
            _tabUeTho.gameObject.SetActive(false);
            _tabUeTho = null;
            HideEmbeddedTabNhanVat(false);
        }

        _scalePopupTween?.Kill();
        _scalePopupTween = _popup.DOScale(0f, 0.5f).SetEase(Ease.InBack).OnComplete(() =>
        {
            gameObject.SetActive(false);
            _runningScale = false;
            _status = StatusShowPopup.Closed;
            // The callback is taken and cleared before it runs, so a callback that opens or closes
            // popups again does not find itself still pending.
            var cb = _onCloseComplete;
            _onCloseComplete = null;
            cb?.Invoke();
        });
    }

    public override void Dispose()
    {
    }

    /// <summary>
    /// Returns the cached tab, or creates the character popup and initialises it while inactive
    /// when it does not exist yet; returns null when the popup is missing or is not a
    /// PopupCharacter.
    /// </summary>
    private TabUeTho GetTabUeTho()
    {
        if (_tabUeTho != null) return _tabUeTho;

        var popup = uiManager.GetPopUpCharacter();
        if (popup == null)
        {
            popup = uiManager.InitPopUpCharacter();
            if (popup != null)
            {
                popup.gameObject.SetActive(false);
                popup.Init(uiManager);
            }
        }

        if (popup == null) return null;

        var tabNhanVatPopup = popup as PopupCharacter;
        if (tabNhanVatPopup != null)
        {
            _tabUeTho = tabNhanVatPopup.GetTabUeTho();

            if (_tabUeTho != null)
            {
                if (tabHolder != null)
                {
                    // With worldPositionStays false, plus a zero anchored position and unit scale,
                    // the tab sits at the holder's origin whatever its old parent was.
                    _tabUeTho.transform.SetParent(tabHolder, false);
                    var rect = _tabUeTho.GetComponent<RectTransform>();
                    if (rect != null)
                    {
                        rect.anchoredPosition = Vector2.zero;
                        rect.localScale = Vector3.one;
                    }
                }
            }
        }

        return _tabUeTho;
    }

    /// <summary>
    /// Hides parts of the character popup by their child path names, or shows them again when hide
    /// is false. If a path is renamed, that part stays visible with no error.
    /// </summary>
    private void HideEmbeddedTabNhanVat(bool hide = true)
    {
        var popup = uiManager.GetPopUpCharacter();
        if (popup == null)
        {
            popup = uiManager.InitPopUpCharacter();
            if (popup != null)
            {
                popup.gameObject.SetActive(false);
                popup.Init(uiManager);
            }
        }

        if (popup == null) return;

        var root = (popup as PopupCharacter)?.tabParent1;
        if (root == null) return;

        var btnNV = root.transform.Find("Button_tabNhanVat")?.GetComponent<Button>();
        if (btnNV != null)
        {
            // Hiding uses zero scale rather than deactivating the object; when a CanvasGroup is
            // present it also sets zero alpha and turns off clicks and raycasts.
            btnNV.transform.localScale = hide ? Vector3.zero : Vector3.one;
            var canvasGroup = btnNV.gameObject.GetComponent<CanvasGroup>();
            if (canvasGroup != null)
            {
                canvasGroup.alpha = hide ? 0f : 1f;
                canvasGroup.interactable = !hide;
                canvasGroup.blocksRaycasts = !hide;
            }
        }

        var bottomPortrait = root.transform.Find("BgTabHeroDark/UI_BottomPortrait_Item")?.GetComponent<RectTransform>();
        if (bottomPortrait != null)
        {
            bottomPortrait.localScale = hide ? Vector3.zero : Vector3.one;
            var canvasGroup = bottomPortrait.GetComponent<CanvasGroup>();
            if (canvasGroup != null)
            {
                canvasGroup.alpha = hide ? 0f : 1f;
                canvasGroup.interactable = !hide;
                canvasGroup.blocksRaycasts = !hide;
            }
        }
    }
}
