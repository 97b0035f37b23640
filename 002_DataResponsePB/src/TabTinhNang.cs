/*
 * Drives a popup whose header buttons switch between child panels found under BodyTab. Init must
 * run first: it wires each header to OnClick_Header_Btn, locates the TabTinhNang1, TabTinhNang2
 * and TabTinhNang3 children, and initializes their UiBanBe, UiToDoi and UiCaiDat components. Show
 * activates the popup, rewires both close buttons, and opens the UiBanBe panel while no header has
 * been clicked.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class TabTinhNang : PopupBase
{
    [SerializeField] public List<UnityEngine.UI.Button> listBtnHeader;
    [SerializeField] private UnityEngine.UI.Button closeBtn;
    [SerializeField] private UnityEngine.UI.Button closeBigBtn;
    private UnityEngine.UI.Button lastbtnHeader;
    private bool isInitialized;

    private UiBanBe uiBanBe;
    private UiToDoi uiToDoi;
    private UiCaiDat uiCaiDat;

    public override void Close()
    {
        base.Close();
    }

    public override void Dispose()
    {
    }

    public override void Init(UiManager _uiManager)
    {
        base.Init(_uiManager);
        // Each button is copied into a loop-local variable so its lambda captures that button.
        // Listeners are cleared first, so a second Init does not double them.
        for (int i = 0; i < listBtnHeader.Count; i++)
        {
            UnityEngine.UI.Button btn = listBtnHeader[i];
            btn.onClick.RemoveAllListeners();
            btn.onClick.AddListener(() => OnClick_Header_Btn(btn));
        }


        isInitialized = false;

        // Inactive children are included. An unmatched name leaves its field null, and its Init
        // call below then throws.
        var arrChild = transform.Find("BodyTab").GetComponentsInChildren<Transform>(true);

        for (int i = 0; i < arrChild.Length; i++)
        {
            if (arrChild[i].name == "TabTinhNang1")
                uiBanBe = arrChild[i].GetComponent<UiBanBe>();
            if (arrChild[i].name == "TabTinhNang2")
                uiToDoi = arrChild[i].GetComponent<UiToDoi>();
            if (arrChild[i].name == "TabTinhNang3")
                uiCaiDat = arrChild[i].GetComponent<UiCaiDat>();
        }

        uiBanBe.Init(uiManager);
        uiToDoi.Init(uiManager);
        uiCaiDat.Init(uiManager);
    }

    public override void Show()
    {
        gameObject.SetActive(true);
        // Close listeners are added again on every Show, and cleared first so they do not
        // accumulate.
        closeBtn.onClick.RemoveAllListeners();
        closeBtn.onClick.AddListener(Close);

        closeBigBtn.onClick.RemoveAllListeners();
        closeBigBtn.onClick.AddListener(Close);

        for (int i = 0; i < listBtnHeader.Count; i++)
        {
            listBtnHeader[i].GetComponent<Image>().sprite = uiManager.offSpriteBtn;
        }

        // Only before any header click does Show open UiBanBe and highlight the first header.
        if (lastbtnHeader == null)
        {
            uiBanBe.Show();

            listBtnHeader[0].GetComponent<Image>().sprite = uiManager.onSpriteBtn;
        }
    }

    public void OnClick_Header_Btn(UnityEngine.UI.Button btn)
    {
        if (lastbtnHeader != null && btn != lastbtnHeader)
        {
            lastbtnHeader.GetComponent<Image>().sprite = uiManager.offSpriteBtn;
        }

        int index = listBtnHeader.IndexOf(btn);

        // Only header 0 (UiBanBe) and header 1 (UiCaiDat) switch panels, and UiToDoi has no header
        // case. Any other index only changes highlights. A button not in the list gives -1, and
        // the indexing below throws.
        switch (index)
        {
            case 0:
                CloseAllTab();
                this.uiBanBe.Show();
                break;
            case 1:
                CloseAllTab();
                this.uiCaiDat.Show();
                break;
        }
        listBtnHeader[index].GetComponent<Image>().sprite = uiManager.onSpriteBtn;
        lastbtnHeader = btn;
    }

    public void CloseAllTab()
    {
        for (int i = 0; i < listBtnHeader.Count; i++)
        {
                listBtnHeader[i].GetComponent<Image>().sprite = uiManager.offSpriteBtn;
        }

        this.uiBanBe.Hide();
        this.uiToDoi.Hide();
        this.uiCaiDat.Hide();
    }

    #region UITabTinhNang

    public UiBanBe GetUiBanBe()
    {
        return uiBanBe;
    }

    public UiToDoi GetUiToDoi()
    {
        return uiToDoi;
    }

    public UiCaiDat GetUiCaiDat()
    {
        return uiCaiDat;
    }

    //Extensions

    public void ShowUIBanBe()
    {
        // Show helpers hide every panel and set all headers off first, without highlighting a
        // header or updating lastbtnHeader.
        CloseAllTab();
        uiBanBe.Show();
    }

    public void CloseUiBanBe()
    {
        uiBanBe.Hide();
    }

    /// <summary>
    /// Shows the same UiBanBe panel as ShowUIBanBe, and CloseUiKeThu likewise hides UiBanBe.
    /// </summary>
    public void ShowUIKeThu()
    {
        CloseAllTab();
        uiBanBe.Show();
    }

    public void CloseUiKeThu()
    {
        uiBanBe.Hide();
    }

    public void ShowUiToDoi()
    {
        CloseAllTab();
        uiToDoi.Show();
    }

    public void CloseUiToDoi()
    {
        uiToDoi.Hide();
    }

    public void ShowUiCaiDat()
    {
        CloseAllTab();
        uiCaiDat.Show();
    }

    public void CloseUiCaiDat()
    {
        uiCaiDat.Hide();
    }

    #endregion
}
