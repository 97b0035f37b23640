/*
 * Popup for choosing materials to exchange. Init builds ten ItemTaoCode slots and caches every
 * item info in the NguyenVatLieu bag type. Each Show resets the slots after the open animation and
 * prefills them from the player's inventory, recording slot index to quantity in mapSend. Clicking
 * a slot opens a chooser with that slot's quantity as CurNumberMax, and UpdateText writes a new
 * quantity back. OnclickDoiVP lists the positive entries in a confirm panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;

public class PopupTaoCode : PopupBase
{
    [SerializeField] private GameObject popupChonItem;
    [SerializeField] private ItemTaoCode itemRuongTuChon;
    [SerializeField] private List<ItemTaoCode> itemRuongTuChons;
    [SerializeField] private Transform contentScroll;
    [SerializeField] private Button btnClose;
    [SerializeField] private Button btnDoi;
    private List<ItemInfo> mapVP;
    /// <summary>
    /// Keys are slot indices 0–9, values the chosen quantities; ShowTrade replaces the map each
    /// time.
    /// </summary>
    private Dictionary<int, int> mapSend;
    private int curNumberMax;
    /// <summary>The quantity available in the slot whose chooser is open.</summary>
    public int CurNumberMax => curNumberMax;
    private int curIdSub;
    private int curNumberSelect;

    [SerializeField] private GameObject popupShowConfirm;
    [SerializeField] private ItemSlotUI itemSubPrefab;
    [SerializeField] private List<ItemSlotUI> itemSends;
    [SerializeField] private Transform contentShow;
    [SerializeField] private Button btnCloseShow;
    [SerializeField] private Button btnSend;

    public override void Close()
    {
        transform.DOScale(0.1f, 0.1f).SetEase(Ease.InBack).OnComplete(() => { gameObject.SetActive(false); });
    }

    public override void Dispose() { }

    public override void Init(UiManager _uiManager)
    {
        base.Init(_uiManager);
        btnClose.onClick.AddListener(Close);
        cvsgroup.DOFade(1, 0.5f).From();
        // Exactly ten slots; the wraparound in ShowTrade depends on this count.
        for (int i = 0; i < 10; i++)
        {
            // The local copy gives each callback its own slot index.
            int index = i;
            ItemTaoCode item = Instantiate(itemRuongTuChon, contentScroll);
            item.InitData(index, this,
                () =>
                {
                    popupChonItem.gameObject.SetActive(true);
                    // A slot missing from the map gives a maximum of 0.
                    curNumberMax = mapSend.TryGetValue(index, out var v) ? v : 0;
                    curIdSub = index;
                    itemSubPrefab.InitShowSmallInfo(index, curNumberMax);
                });
            itemRuongTuChons.Add(item);
        }

        // Built once at Init, so later changes to ItemManager.itemInfos are not picked up.
        mapVP = ItemManager.itemInfos.Values.Where(x => x.BagType == BagType.NguyenVatLieu).ToList();
        btnDoi.onClick.AddListener(OnclickDoiVP);
    }

    public override void Show()
    {
        transform.SetAsLastSibling();
        gameObject.SetActive(true);
        transform.DOScale(1, 0.1f).OnComplete(() =>
        {
            AudioManager.PlayEventSound_Static(8);
            ShowTrade();
        });
    }

    public void ShowTrade()
    {
        mapSend = new();
        for (int i = 0; i < itemRuongTuChons.Count; i++)
        {
            itemRuongTuChons[i].ResetData();
        }

        if (mapVP.Count > 0)
        {
            foreach (ItemInfo itemInfo in mapVP)
            {
                int s = (int)GameManager.Instance.MyInventoryRef.LaySoLuongVatPham(itemInfo.id);
                if (s > 0)
                {
                    // Random.Range with integers excludes the upper bound, so the scan starts at
                    // slot 0–8, then wraps. Example: starting at 8 it checks 8, 9, 0, 1 and so on,
                    // up to ten slots.
                    int xid = UnityEngine.Random.Range(0, 9);
                    int id = itemInfo.id;
                    for (int i = 0; i < itemRuongTuChons.Count; i++)
                    {
                        // A material is placed only when the player has at least 10, always as
                        // exactly 10, into the first slot whose isRunning is set.
                        if (itemRuongTuChons[xid].isRunning && s >= 10)
                        {
                            mapSend.Add(xid, 10);
                            itemRuongTuChons[xid].Show(id, 10, mapVP);
                            break;
                        }

                        xid++;
                        if (xid == 10)
                        {
                            xid = 0;
                        }
                    }
                }
            }
        }
    }

    public void UpdateText(int number, int id)
    {
        // Zero quantities are kept in the map; GetListSend and OnclickDoiVP filter them out.
        if (mapSend.TryGetValue(id, out var v))
        {
            mapSend[id] = number;
        }
        else
        {
            mapSend.Add(id, number);
        }

        // The click callback is rebuilt so reopening the chooser reads the updated quantity.
        itemRuongTuChons[id].UpdateData(number, ()=>
        {
            popupChonItem.gameObject.SetActive(true);
            curNumberMax = mapSend.TryGetValue(id, out var value) ? value : 0;
            curIdSub = id;
            itemSubPrefab.InitShowSmallInfo(id, curNumberMax);
        });
    }

    public List<KeyValuePair<int, int>> GetListSend() => mapSend.Where(x => x.Value > 0).ToList();

    public void OnclickDoiVP()
    {
        var listSend = mapSend.Where(x => x.Value > 0).ToList();
        if (listSend.Count <= 0)
        {
            CanvasNotice.Instance.ShowTextNotice("Bạn chưa chọn vật phẩm nào!", 1.25f);
            return;
        }

        popupShowConfirm.gameObject.SetActive(true);
        itemSubPrefab.gameObject.SetActive(false);
        // Hiding all pooled slots first keeps entries from an earlier, longer confirmation from
        // showing.
        for (var i = 0; i < itemSends.Count; i++)
        {
            itemSends[i].gameObject.SetActive(false);
        }

        for (var i = 0; i < listSend.Count; i++)
        {
            var item = listSend[i];
            var index = i;
            if (item.Value > 0)
            {
                ItemSlotUI itemSlotUi;
                // The pool grows when there are more entries than slots. The clone copies
                // itemSubPrefab's inactive state from above, which the SetActive(true) below
                // undoes.
                if (i >= itemSends.Count)
                {
                    itemSlotUi = Instantiate(itemSubPrefab, contentShow);
                    itemSlotUi.transform.name = gameObject.name + "renderItemIcon_" + index;
                    itemSends.Add(itemSlotUi);
                }
                else
                {
                    itemSlotUi = itemSends[i];
                }

                itemSlotUi.gameObject.SetActive(true);
                itemSlotUi.InitShowSmallInfo(item.Key, item.Value);
            }
        }

        // Clearing before adding keeps repeated opens from stacking handlers on both buttons.
        btnCloseShow.onClick.RemoveAllListeners();
        btnSend.onClick.RemoveAllListeners();
        btnCloseShow.onClick.AddListener(() =>
        {
            popupShowConfirm.gameObject.SetActive(false);
        });
        // Send plays a sound, hides the confirm panel and closes the popup with its shrink
        // animation.
        btnSend.onClick.AddListener(() =>
        {
            AudioManager.PlayEventSound_Static(10);
            popupShowConfirm.gameObject.SetActive(false);
            Close();
        });
    }
}
