/*
 * Buy tab of the consignment market. It keeps a pool of listing rows keyed by listing id and a
 * page selector. UpdateData fills the rows from each server page. When the selector changes page,
 * it requests again using the filter panel's idSort.
 */
using System;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using TMPro;
using UnityEngine;

public class KyGuiTabBuy : PopupBase
{
    [SerializeField] private PopupKyGui popupKyGui;
    [SerializeField] public SelectPage selectPage;

    [SerializeField] private Transform itemKyGuiTrans;
    [SerializeField] private ItemKyGuiBuy itemKyGuiBuyPrefabs;
    [SerializeField] private List<ItemKyGuiBuy> itemKyGuiBuys;
    
    public int totalPage;
    public int typeShow;

    public override void Close()
    {
        base.Close();
        selectPage.Close();
    }

    public override void Dispose()
    {

    }

    /// <summary>
    /// Must run before ClearTab or UpdateData, since it replaces the row list with an empty one; it
    /// also hooks the page selector to calldataPage.
    /// </summary>
    public override void Init(UiManager _uiManager)
    {
        base.Init(_uiManager);
        itemKyGuiBuys = new List<ItemKyGuiBuy>();

        //init page
        this.selectPage.Init();
        this.selectPage.SetCurentPage(1);
        this.selectPage.CallDataPageAction = calldataPage;
    }

    /// <summary>
    /// Hides the current rows, then requests listings with the filter's idSort; the page argument
    /// is not included in the request.
    /// </summary>
    void calldataPage(int page)
    {
        this.popupKyGui.tabBuy.ClearTab();
        NetworkManager.Instance.SendOut(new DataResponsePB.PBInt { Value = this.popupKyGui.popupBoLoc.idSort },
        NetworkManager.GameServerTarget, CMDClient.SHOP_KI_GUI_SEVER);
    }

    public void ClearTab()
    {
        for (int i = 0; i < itemKyGuiBuys.Count; i++)
        {
           itemKyGuiBuys[i].gameObject.SetActive(false);
        }
    }

    public override void Show()
    {
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Hides all rows, takes the page numbers from the response, then shows one row per record. A
    /// row with the same id is reused; otherwise a new one is instantiated under itemKyGuiTrans and
    /// kept in the pool. Rows are only hidden, never destroyed.
    /// </summary>
    public void UpdateData(DataResponsePB.InfoShopKiGuiPB infoShopKiGuiPB)
    {
        //Xóa list cũ
        ClearTab();
        
        //Set page
        selectPage.CurrentPage = infoShopKiGuiPB.pageNumber;
        selectPage.TotalPage = infoShopKiGuiPB.TotalPage;
        
        Transform trans;

        // A null record list leaves the tab empty, with the page numbers already updated.
        if (infoShopKiGuiPB.itemKiGues == null)
        {
            return;
        }

        foreach (var data in infoShopKiGuiPB.itemKiGues)
        {
            //Thiết lập các itemKyGui
            var itemKyGui = itemKyGuiBuys.Find(x => x.id == data.Id);
            if (itemKyGui == null)
            {
                itemKyGui = Instantiate(itemKyGuiBuyPrefabs, itemKyGuiTrans);
                itemKyGuiBuys.Add(itemKyGui);
            }

            trans = itemKyGui.transform;
            trans.localScale = Vector3.one;
            trans.localPosition = Vector3.zero;
            itemKyGui.gameObject.SetActive(true);
            itemKyGui.SetupData(data);
        }
    }

    /// <summary>
    /// Finds the row with this id, calls ItemKyGuiBuy.SetBuy on it and shows it. An unknown id does
    /// nothing, and errors are only logged.
    /// </summary>
    public void SetBuy(long _id)
    {
        try
        {
            var itemKyGui = itemKyGuiBuys?.Find(x => x.id == _id);
            if (itemKyGui == null)
            {
                return;
            }

            itemKyGui.SetBuy();
            itemKyGui.gameObject.SetActive(true);
        }
        catch (Exception e)
        {
            Debug.LogError(e.Message + e.StackTrace);
        }
       
    }
}
