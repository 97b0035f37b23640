/*
 * Renders one row of a scrolling grid of item slots. SetupData turns a row index into a start
 * offset in listSlot, and LoadData fills as many slot views as the list still has from that
 * offset, each in the SALE_KY_GUI state.
 */
using System.Collections.Generic;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;
using Newtonsoft.Json;
using TMPro;
using UnityEngine;

public class HanhTrangKyGuiItem : EnhancedScrollerCellView
{
    private UiManager uiManager;
    [SerializeField] private List<ItemSlotUI> itemSlotUis;
    private SmallList<Struct_InfoItemSlot> data;
    public ItemState typeShow;
    public SmallList<Struct_InfoItemSlot> listSlot;
    /// <summary>
    /// Shows row rowIndex of listSlot: one slot per itemSlotUis entry.
    /// </summary>
    public void SetupData(int rowIndex)
    {
        LoadData(ref listSlot, rowIndex * itemSlotUis.Count);
    }
    public void LoadData(ref SmallList<Struct_InfoItemSlot> _data, int startingIndex)
    {
        data = _data;

        for (int i = 0; i < itemSlotUis.Count; i++)
        {
            // Hiding every slot first keeps slots from a fuller, earlier row from staying visible
            // when this row is short.
            itemSlotUis[i].gameObject.SetActive(false);
        }

        int valueLoop = 0;
        // When startingIndex is at or past the end, remaining is zero or negative and no slot is
        // filled. Example: 7 items and 3 slots, row 2 starts at 6, remaining is 1, so one slot
        // shows.
        int remaining = data.Count - startingIndex;
        if (itemSlotUis.Count > remaining)
        {
            valueLoop = remaining;
        }
        else
        {
            valueLoop = itemSlotUis.Count;
        }

        for (int i = 0; i < valueLoop; i++)
        {
            int dataIndex = startingIndex + i;
            itemSlotUis[i].gameObject.SetActive(true);
            itemSlotUis[i].transform.name = gameObject.name + "renderItemIcon_" + i;
            itemSlotUis[i].Init(_data[dataIndex], ItemState.SALE_KY_GUI);
        }
    }
}
