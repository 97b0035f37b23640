/*
 * Runs the death popup for the local player. Show acts only when that player exists with HP at
 * zero or below: it hides other popups, sends "FW", shows the background and plays the death
 * sound. Init wires four buttons: go home, a 30-second wait that then goes home, a paid revive
 * that needs an item, and a free revive. Init must run before any of these clicks work, and Hide
 * or ShowMore cancel a running wait countdown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using EnhancedUI.EnhancedScroller;
using DataResponsePB;

public class DiePopup : PopupBase
{
    [SerializeField] private Button btnDie, btnWait, btnRev, btnFreeRev;
    [SerializeField] private TextMeshProUGUI txtTime;
    [SerializeField] private GameObject panelBG;
    public override void Close()
    {
        uiManager.CloseAllPopup();
    }


    public override void Dispose()
    {
    }

    public override void Init(UiManager _uiManager)
    {
        base.Init(_uiManager);
        // Clearing listeners first keeps repeated Init calls from stacking duplicate handlers.
        btnDie.onClick.RemoveAllListeners();
        btnDie.onClick.AddListener(delegate
        {
            uiManager.showBlur();

            NetworkManager.Instance.SendOut(5, CMDClient.PLAYER_GO_HOME);
        });
        btnWait.onClick.RemoveAllListeners();
        btnWait.onClick.AddListener(() => { StartCoroutine(DelayGoHome()); });
        btnRev.onClick.RemoveAllListeners();
        btnRev.onClick.AddListener(delegate
        {
            // A revive is refused while the player's HP is above zero.
            if (GameManager.Instance.MyPlayerRef.CurHp > 0) CanvasNotice.Instance.ShowTextNotice("Người chơi đã được hồi sinh");
            else
            {
                // The item template to spend depends on the X2 flag; the same flag is sent as the
                // action's value.
                int resourceTypeCount = GameManager.Instance.X2 ? 3002 : 3001;
                // With zero of the required item, only a message naming that item is shown, and no
                // request is sent.
                int count = (int)GameManager.Instance.LaySoLuongVatPham(resourceTypeCount);
                if (count == 0)
                {
                    CanvasNotice.Instance.ShowTextNotice("Bạn không có " + ItemManager.GetItemInfo(resourceTypeCount).name + ". Bạn chỉ có thể hồi sinh miễn phí.");
                }
                else
                {

                    uiManager.showBlur();
                    // The first argument is true here and false in the free-revive handler, which
                    // is how the two requests differ.
                    GameManager.Instance.SendRevival(true, GameManager.Instance.GetMyId(), GameManager.Instance.X2 ? 1 : 0);
                }
            }
        });
        btnFreeRev.onClick.RemoveAllListeners();
        btnFreeRev.onClick.AddListener(delegate
        {
            if (GameManager.Instance.MyPlayerRef.CurHp > 0) CanvasNotice.Instance.ShowTextNotice("Người chơi đã được hồi sinh");
            else
            {
                uiManager.showBlur();
                GameManager.Instance.SendRevival(false, GameManager.Instance.GetMyId(), 0);

            }
        });
    }

    public override void Show()
    {
        // Returns early when there is no own player or that player is alive.
        if (GameManager.Instance.MyPlayerRef == null) return;
        if (GameManager.Instance.MyPlayerRef.CurHp > 0) return;
        uiManager.HideAllPopupNontPopup(this);
        GameManager.Instance.SendDataGame("FW");
        panelBG.SetActive(true);

        AudioManager.Instance.PlayDead();
    }
    public IEnumerator DelayGoHome()
    {
        // Writes "(30s)" down to "(0s)" and waits one second after each, so about 31 seconds pass
        // before going home.
        for (int i = 30; i >= 0; i--)
        {
            txtTime.text = "(" + i + "s)";
            yield return new WaitForSeconds(1);
        }
        // Reuses btnDie's listener, so the wait only ends in going home if Init has run.
        btnDie.onClick.Invoke();
    }
    public void ShowMore()
    {
        // Cancels a running DelayGoHome countdown before all four buttons are re-enabled.
        StopAllCoroutines();
        btnFreeRev.gameObject.SetActive(true);
        btnWait.gameObject.SetActive(true);
        btnDie.gameObject.SetActive(true);
        btnRev.gameObject.SetActive(true);
    }
    public void Hide()
    {
        // Stops the countdown, then deactivates the background and every direct child. Show does
        // not reactivate the children; ShowMore re-enables the four buttons.
        StopAllCoroutines();
        panelBG.SetActive(false);
        for (int i = 0; i < gameObject.transform.childCount; i++)
        {
            gameObject.transform.GetChild(i).gameObject.SetActive(false);

        }
    }
}
