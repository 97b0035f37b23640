/*
 * Top-up popup whose tab components for the diamond exchange, coin exchange and VIP gifts sit
 * under one content transform. Init must run before Show, because it finds and initializes those
 * components and wires the tab buttons. Switching tabs hides every child of the content, shows the
 * chosen tab, makes all buttons interactable and then disables only the selected tab's button to
 * mark it.
 */
using System.Collections.Generic;
using DataResponsePB;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class PopupNapTien : PopupBase
{
    [SerializeField]
    private Button btnCLose1;

	[SerializeField]
	private List<Button> btnTab;

	[SerializeField]
	private Transform tabContent;

    private DoiKimCuong doiKimCuong;

	private DoiXu doiXu;

	private QuaVip quaVip;

	public override void Close()
    {
        UnActiveAllTab();
        base.Close();
    }

    public override void Dispose()
    {
    }

    public override void Init(UiManager _uiManager)
    {
        uiManager = _uiManager;
        btnCLose1.onClick.AddListener(Close);
        for (int i = 0; i < btnTab.Count; i++)
        {
            // Copy the index so each lambda keeps its own value; a for-loop variable is shared, so
            // capturing i would hand every button btnTab.Count.
            int j = i;
            btnTab[i].onClick.AddListener(() =>
            {
                // Re-enables every button and hides all tabs before Onclick_ShowTab shows one tab
                // and disables its button.
                ActiveAllBtnTab();
                Onclick_ShowTab(j);
            });
        }
        // Passing true also finds components on inactive children, which matters because
        // UnActiveAllTab leaves the tabs switched off; if one is missing, its Init call below
        // throws.
        doiKimCuong = tabContent.GetComponentInChildren<DoiKimCuong>(true);
        doiXu = tabContent.GetComponentInChildren<DoiXu>(true);
        quaVip = tabContent.GetComponentInChildren<QuaVip>(true);
        doiKimCuong.Init(_uiManager);
        doiXu.Init(_uiManager);
        quaVip.Init(_uiManager);
    }

    public override void Show()
    {
        // With no id given, opens tab 0, the diamond exchange.
        Show(0);
    }

    public void Show(int tabId)
    {
        base.Show();
        ActiveAllBtnTab();
        Onclick_ShowTab(tabId);
    }

    public void ActiveAllBtnTab()
    {
        UnActiveAllTab();
        for (int i = 0; i < btnTab.Count; i++)
        {
            btnTab[i].interactable = true;
        }
    }

    public void UnActiveAllTab()
    {
        // Enumerating a Transform visits only its direct children, so each immediate child of
        // tabContent is deactivated, whatever it holds.
        foreach (Transform tab in tabContent)
        {
            tab.gameObject.SetActive(false);
        }
    }
    public void ShowPopupPhucLoi()
    {
        uiManager.ShowPhucLoi();
        // The welfare popup is requested first, then this popup closes, which also hides all of
        // its tabs.
        Close();
    }

    /// <summary>
    /// Tab 0 is the diamond exchange, 1 the coin exchange, 2 the VIP gifts.
    /// </summary>
    public void Onclick_ShowTab(int id)
    {
        switch (id)
        {
            case 0:
                ShowDoiKimCuong();
                break;
            case 1:
                ShowDoiXu();
                break;
            case 2:
                ShowQuaVip();
                break;
            // An unknown id, for example Show(5), returns here: all tabs stay hidden and every
            // button stays interactable.
            default:
                return;
        }
        // Guards the index if fewer buttons than tabs are assigned.
        if (id < btnTab.Count)
        {
            OnClickSelectBtn(btnTab[id]);
        }
    }


    public void OnClickSelectBtn(Button button1)
    {
        // A non-interactable button marks the current tab; ActiveAllBtnTab re-enables it on the
        // next switch.
        button1.interactable = false;
    }

    private void FailLoadBundle()
    {
        CanvasNotice.Instance.ShowTextNotice(StringConfig.ErrorLoadBundle);
    }

    private void ShowDoiKimCuong()
    {
        // Hiding the others here keeps only one tab visible even when a Show method is reached
        // without ActiveAllBtnTab.
        UnActiveAllTab();
        doiKimCuong.Show();
    }

 
    private void ShowDoiXu()
    {
        UnActiveAllTab();
        doiXu.Show();
    }


    private void ShowQuaVip()
    {
        UnActiveAllTab();
        quaVip.Show();
    }
}
