/*
 * Collection-book popup that lists items in a grid through an EnhancedScroller. Show waits one
 * frame, then sends the COLLECTION_BOOK request. SetUp turns a list of item ids into ItemInfo
 * entries and reloads the scroller. The scroller then asks this class for rows of
 * numberOfCellsPerRow items.
 */
using Cysharp.Threading.Tasks;
using DG.Tweening;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;

public class SoSuuTam : PopupBase, IEnhancedScrollerDelegate
{
    SmallList<ItemInfo> _data = new SmallList<ItemInfo>();

    public EnhancedScroller scroller;
    public CellViewSoSuuTam cellViewPrefab;

    /// <summary>
    /// Items per row; GetNumberOfCells divides by it and GetCellView multiplies by it to map rows
    /// to items.
    /// </summary>
    public int numberOfCellsPerRow;

    private void Start()
    {
    }

    public override void Close()
    {
        base.Close();
    }

    /// <summary>
    /// Each cell view the scroller holds is emptied through RemoveAll after the base disposal.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();

        for (int i = 0; i < scroller.GetCellViewCount(); i++)
        {
            CellViewSoSuuTam view = scroller.GetCellViewAtDataIndex(i) as CellViewSoSuuTam;
            if (view != null)
            {
                view.RemoveAll();
            }
        }
    }


    public override void Init(UiManager _uiManager)
    {
        base.Init(_uiManager);
    }

    public override async void Show()
    {
        base.Show();

        await UniTask.DelayFrame(1);
        NetworkManager.Instance.SendOut(new DataResponsePB.PBInt { Value = 0 }, 5, CMDClient.COLLECTION_BOOK);
    }

    /// <summary>
    /// Each id in pb is looked up in the item table; an id it lacks gives a null entry.
    /// </summary>
    public void SetUp(int[] pb)
    {
        _data = new SmallList<ItemInfo>();

        if (_data.Count == 0)
        {
            // Added from the end so the last id in pb appears first.
            for (int i = pb.Length - 1; i >= 0; i--)
            {
                _data.Add(ItemManager.GetItemInfo(pb[i]));
            }
        }

        scroller.Delegate = this;
        scroller.ReloadData();
    }

    /// <summary>
    /// Example: 10 items at 4 per row give CeilToInt(2.5) = 3 rows, and the last row is partly
    /// filled.
    /// </summary>
    public int GetNumberOfCells(EnhancedScroller scroller)
    {
        // One cell is a row of numberOfCellsPerRow items.
        return UnityEngine.Mathf.CeilToInt((float)(_data?.Count ?? 0) / numberOfCellsPerRow);
    }

    public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
    {
        // Every row has the same fixed height of 120.
        return 120;
    }

    public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
        CellViewSoSuuTam cellView = scroller.GetCellView(cellViewPrefab) as CellViewSoSuuTam;
        cellView.name = "Cell " + (dataIndex);
        // Passes the whole list and the index of the row's first item; with 4 per row, row 2
        // starts at item 8.
        cellView.SetData(ref _data, dataIndex * numberOfCellsPerRow);

        return cellView;
    }
}
