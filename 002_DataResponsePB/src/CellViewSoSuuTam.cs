/*
 * Fills one row of the scroller: each item view in rowCellViews takes the data entry at
 * startingIndex plus its position, while views past the end of data are cleared and hidden.
 */
using System;
using UnityEngine;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;
using TMPro;
using Spine.Unity;
using UnityEngine.UI;

public class CellViewSoSuuTam : EnhancedScrollerCellView
{
    public ItemSoSuuTam[] rowCellViews;    
    public void SetData(ref SmallList<ItemInfo> data, int startingIndex)
    {
        for (int i = 0; i < rowCellViews.Length; i++)
        {
            var dataIndex = startingIndex + i;

            if (dataIndex < data.Count)
            {
                rowCellViews[i].Init(data[dataIndex]);
            }
            else
            {
                rowCellViews[i].Dispose();
            }
            // With 7 entries, 3 views and startingIndex 6, only the first view stays shown.
            rowCellViews[i].gameObject.SetActive(((dataIndex < data.Count)));
        }
    }

    /// <summary>
    /// Clears every item view of the row (when the collection screen is disposed).
    /// </summary>
    public void RemoveAll()
    {
        for (int i = 0; i < rowCellViews.Length; i++)
        {
            rowCellViews[i].Dispose();
        }
    }
 }
