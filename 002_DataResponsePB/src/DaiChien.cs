/*
 * A tabbed popup in which the header buttons at positions 0, 1 and 2 of listBtnHeader switch
 * between an info panel, a plain GameObject page and a leaderboard panel. Each click hides the
 * other two pages and shows its own. Init wires the buttons and opens tab 0 at once. Show darkens
 * a backdrop and grows the panel to fill the UI manager's rect, and Close shrinks it before
 * deactivating it.
 */
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class DaiChien : PopupBase
{
    /// <summary>
    /// The popup's panel (scaled on open and close) and the canvas it lives on.
    /// </summary>
    [SerializeField]
    private GameObject panel;

    private Canvas Canvas;

    [SerializeField]
    private Image BackgroundColor;

    private Button lastbtnHeader;
    [SerializeField]
    private List<Button> listBtnHeader;
    [SerializeField]
    private DaiChienThongTin daiChienThongTin;
    [SerializeField]
    private GameObject daiChienHuongDan;
    [SerializeField]
    private DaiChienBxh daiChienBxh;

    public override void Close()
    {
        base.Close();
        // base.Close runs first. Deactivation waits for the 0.1 s scale tween's OnComplete, so the
        // shrink stays visible.
        panel.GetComponent<RectTransform>().DOScale(new Vector3(0.7f, 0.7f, 0.7f), 0.1f).OnComplete(() =>
        {
            gameObject.SetActive(false);

        });
    }

    public override void Dispose()
    {
        base.Dispose

            ();
    }

    public override void Init(UiManager _uiManager)
    {
        base.Init(_uiManager);
        int count = 0;
        foreach (Button item in listBtnHeader)
        {
            Button btn = item;
            // Clearing first keeps repeated Init calls from stacking duplicate handlers. The
            // lambda captures this button, so each listener passes its own button.
            btn.onClick.RemoveAllListeners();
            btn.onClick.AddListener(() => OnClick_Header_Btn(btn));

            // Only the first button is clicked from code, so the popup opens on tab 0.
            if(count == 0)
                OnClick_Header_Btn(btn);
            count++;
        }
    }

    public override void Show()
    {
        Canvas = uiManager.transform.parent.parent.GetComponent<Canvas>();
        base.Show();



        float timeTransition = 0.2f;

        // Color32 alpha 178 converts to about 0.7, which is added to the backdrop's current alpha
        // over the 0.2 s transition.
        BackgroundColor.DOColor(BackgroundColor.color + new Color32(0, 0, 0, 178), timeTransition);
        // The panel starts at its own world position, mapped into the manager's local space, with
        // zero size. It then tweens to the origin and to the manager's full width and height,
        // snapping to whole units.
        Vector3 targetPositionInParentSpace = uiManager.transform.InverseTransformPoint(panel.transform.position);
        panel.GetComponent<RectTransform>().anchoredPosition = targetPositionInParentSpace;
        panel.GetComponent<RectTransform>().sizeDelta = Vector2.zero;
        panel.GetComponent<RectTransform>().DOAnchorPos(new Vector2(0, 0), timeTransition, true);
        panel.GetComponent<RectTransform>().DOSizeDelta(new Vector2(uiManager.GetComponent<RectTransform>().rect.width, uiManager.GetComponent<RectTransform>().rect.height), timeTransition, true);

    }

    public void OnClick_Header_Btn(Button btn)
    {
        if (btn == null)
            return;


        // A button that is not in the list gives -1, and an index above 2 matches no case, so both
        // do nothing.
        int siblingIndex = listBtnHeader.IndexOf(btn);
        switch (siblingIndex)
        {
            case 0:
                if (daiChienBxh != null)
                    daiChienBxh.Close();
                if (daiChienHuongDan != null)
                    daiChienHuongDan.SetActive(false);
                if (daiChienThongTin != null)
                {
                    daiChienThongTin.Show();
                }
                break;
            case 1:
                if (daiChienBxh != null)
                    daiChienBxh.Close();
                if (daiChienThongTin != null)
                    daiChienThongTin.Close();
                if (daiChienHuongDan != null)
                {
                    daiChienHuongDan.SetActive(true);
                }

                break;
            case 2:
                if (daiChienHuongDan != null)
                    daiChienHuongDan.SetActive(false);
                if (daiChienThongTin != null)
                    daiChienThongTin.Close();
                if (daiChienBxh != null)
                {
                    daiChienBxh.Show();
                }

                break;
        }
    }

    public void CloseAllTab()
    {
        if (daiChienBxh != null)
            daiChienBxh.Close();
        if (daiChienThongTin != null)
            daiChienThongTin.Close();
        if (daiChienHuongDan != null)
            daiChienHuongDan.SetActive(false);
    }

    /// <summary>
    /// The args are ignored. This shows the info panel without hiding the other tabs.
    /// </summary>
    public void SetupThongTin(params object[] args)
    {
        daiChienThongTin.Show();
    }
}
