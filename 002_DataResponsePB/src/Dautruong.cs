/*
 * A tabbed popup whose listBtnHeader buttons pick pages by list position. 0 shows
 * dauTruongThongTin, 1 activates the dauTruongHuongDan object and 2 shows dauTruongBxh, and each
 * choice first hides the other two. Init binds the buttons and selects tab 0. Show tweens a darker
 * backdrop and grows the panel to the UI manager's rect, Close scales it down and then deactivates
 * it, and CloseAllTab hides all three pages.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Dautruong : PopupBase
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
    private DauTruongThongTin dauTruongThongTin;
    [SerializeField]
    private GameObject dauTruongHuongDan;
    [SerializeField]
    private DauTruongBxh dauTruongBxh;

    public override void Close()
    {
        base.Close();
        // The GameObject is only deactivated in the tween's OnComplete, after the 0.1 s shrink to
        // 0.7.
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
        // Its info panel, shown by the first header below, gets the manager first.
        dauTruongThongTin.Init(_uiManager);
        int count = 0;
        foreach (Button item in listBtnHeader)
        {
            Button btn = item;
            // Removing old listeners before adding makes Init safe to repeat without double
            // handling. Each lambda passes its captured button to OnClick_Header_Btn.
            btn.onClick.RemoveAllListeners();
            btn.onClick.AddListener(() => OnClick_Header_Btn(btn));

            // The first button is triggered directly, so tab 0 is visible straight after Init.
            if(count == 0)
                OnClick_Header_Btn(btn);
            count++;
        }
    }

    public override void Show()
    {
        // The grandparent lookup needs uiManager to be set and its transform to be at least two
        // levels deep, or this throws.
        Canvas = uiManager.transform.parent.parent.GetComponent<Canvas>();
        base.Show();



        float timeTransition = 0.2f;

        // Alpha 178 of 255, about 0.7, is added to the current colour over 0.2 s.
        BackgroundColor.DOColor(BackgroundColor.color + new Color32(0, 0, 0, 178), timeTransition);
        // Starting values are the panel's current world position, mapped into the manager's space,
        // and zero size. Both then tween to the origin and to the manager's full size.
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


        // IndexOf returns -1 for a button outside the list. Neither that nor any index above 2 has
        // a case.
        int siblingIndex = listBtnHeader.IndexOf(btn);
        switch (siblingIndex)
        {
            case 0:
                if (dauTruongBxh != null)
                    dauTruongBxh.Close();
                if (dauTruongHuongDan != null)
                    dauTruongHuongDan.SetActive(false);
                if (dauTruongThongTin != null)
                {
                    dauTruongThongTin.Show();
                }
                break;
            case 1:
                if (dauTruongBxh != null)
                    dauTruongBxh.Close();
                if (dauTruongThongTin != null)
                    dauTruongThongTin.Close();
                if (dauTruongHuongDan != null)
                {
                    dauTruongHuongDan.SetActive(true);
                }

                break;
            case 2:
                if (dauTruongHuongDan != null)
                    dauTruongHuongDan.SetActive(false);
                if (dauTruongThongTin != null)
                    dauTruongThongTin.Close();
                if (dauTruongBxh != null)
                {
                    dauTruongBxh.Show();
                }

                break;
        }
    }

    public void CloseAllTab()
    {
        if (dauTruongBxh != null)
            dauTruongBxh.Close();
        if (dauTruongThongTin != null)
            dauTruongThongTin.Close();
        if (dauTruongHuongDan != null)
            dauTruongHuongDan.SetActive(false);
    }

    /// <summary>
    /// Ignores args and shows only the info panel. Other open tabs stay as they are.
    /// </summary>
    public void SetupThongTin(params object[] args)
    {
        dauTruongThongTin.Show();
    }
}
