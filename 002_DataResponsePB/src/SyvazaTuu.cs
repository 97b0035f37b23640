/*
 * Popup that acts as an EnhancedScroller delegate. The scroller asks it for a cell count, a size
 * for each data index and a cell view for each visible cell, and these are meant to come from a
 * SmallList of SyvazaTuuItem_Json entries. The scroller, the cell prefab and an Animator are
 * exposed as public fields.
 */
using DataResponsePB;
using Newtonsoft.Json;
using UnityEngine;
using EnhancedUI.EnhancedScroller;
using EnhancedUI;

public class SyvazaTuu : PopupBase, IEnhancedScrollerDelegate
{
    /// <summary>
    /// Data behind the scroller; the dataIndex passed to the delegate callbacks is an index into
    /// this list.
    /// </summary>
    private SmallList<SyvazaTuuItem_Json> _data;

    public EnhancedScroller scroller;

    public GameObject cellViewPrefab;
    /// <summary>
    /// PhucLoi plays its IN/OUT triggers on this popup and on each of its rows (nothing fills ItemSyvazaTuus yet).
    /// </summary>
    public Animator animator;
    /// <summary>
    /// Created with the object, so callers can iterate it without a null check even while it is
    /// empty.
    /// </summary>
    public System.Collections.Generic.List<ItemSyvazaTuu> ItemSyvazaTuus = new System.Collections.Generic.List<ItemSyvazaTuu>();

    private void Start()
    {
    }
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

    public void LoadDataJson()
    {
    }

    public void LoadDataSyvazaTuu(SyvazaTuuPB syvazaTuuPB)
    {
    }

    public int GetNumberOfCells(EnhancedScroller scroller)
    {
        return default;
    }

    public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
    {
        return default;
    }

    public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
        return default;
    }
}
