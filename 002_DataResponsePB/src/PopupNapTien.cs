using System.Collections.Generic;
using DataResponsePB;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

/// <summary>
/// Top-up popup. Its tabs switch tabContent between diamond exchange, coin exchange and VIP gifts.
/// </summary>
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
    }

    public override void Dispose()
    {
    }

    public override void Init(UiManager _uiManager)
    {
    }

    public override void Show()
    {
    }

    /// <summary>
    /// This overload opens the popup on a given tab instead of the default one.
    /// </summary>
    public void Show(int tabId)
    {
    }

    public void ActiveAllBtnTab()
    {
    }

    public void UnActiveAllTab()
    {
    }
    public void ShowPopupPhucLoi()
    {
    }

    public void Onclick_ShowTab(int id)
    {
    }


    public void OnClickSelectBtn(Button button1)
    {
    }

    private void FailLoadBundle()
    {
    }

    private void ShowDoiKimCuong()
    {
    }

 
    private void ShowDoiXu()
    {
    }


    private void ShowQuaVip()
    {
    }
}
