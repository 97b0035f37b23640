using DataResponsePB;
using Newtonsoft.Json;
using UnityEngine;
using EnhancedUI.EnhancedScroller;
using EnhancedUI;

/// <summary>
/// Soul-gem achievement popup. It has the same scroller-delegate layout as SyvazaTuu and also holds
/// SyvazaTuuItem_Json entries.
/// </summary>
public class SyvazaTuuNgocLinhHon : PopupBase, IEnhancedScrollerDelegate
{
	private SmallList<SyvazaTuuItem_Json> _data;

	public EnhancedScroller scroller;

	public GameObject cellViewPrefab;
	/// <summary>
	/// PhucLoi plays its IN/OUT triggers on it.
	/// </summary>
	public Animator animator;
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

    /// <summary>
    /// dataIndex indexes _data. cellIndex is the scroller's cell slot and is not a data position.
    /// </summary>
    public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
        return default;
    }
}
