using DG.Tweening;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Grid of battle areas; each scroller cell is one row holding numberOfCellsPerRow areas.
/// </summary>
public class PopupKhuVucDaiChien : PopupBase, IEnhancedScrollerDelegate
{
    public Button BtnClose;
    public Button BtnClose2;
    [SerializeField] private TextMeshProUGUI txtRoomIndex;
    SmallList<DataResponsePB.AreaInfoPB> _dataRoom; // the scroller's data


    DataResponsePB.ListAreaInfoPB listAreaInfoPB = null;
    public EnhancedScroller _scroller; // reference to the EnhancedScroller component
    /// <summary>
    /// This is assigned in the editor; InitData and GetCellView depend on it being set.
    /// </summary>
    [SerializeField] PopupKhuVucItem cellViewPrefab; // the cell view prefab
    public int numberOfCellsPerRow = 5; // the number of cells per row to display
    [SerializeField] private GameObject panel;
    Canvas canvas;
    void Start()
    {
        _scroller.Delegate = this;

        if (BtnClose != null)
            BtnClose.onClick.AddListener(delegate { Close(); });
        if (BtnClose2 != null)
            BtnClose2.onClick.AddListener(delegate { Close(); });

        // The loading bar stays up until Dispose hides it.
        CanvasNotice.Instance.OpenLoad();
    }

    public override void Close()
    {
        // Unlike the other popups, the tween starts before base.Close runs.
        panel.GetComponent<RectTransform>().DOScale(new Vector3(0.7f, 0.7f, 0.7f), 0.1f).OnComplete(() =>
        {
            this.gameObject.SetActive(false);

        });

        base.Close();
    }

    public override void Dispose()
    {

        CanvasNotice.Instance.CloseLoad();
        base.Dispose();
    }

    public override void Init(UiManager _uiManager)
    {
        listAreaInfoPB = null;
        base.Init(_uiManager);
    }

    public override void Show()
    {
        canvas = uiManager.GetComponent<Canvas>();

        float timeTransition = 0.2f;


        Vector3 targetPositionInParentSpace = uiManager.transform.InverseTransformPoint(panel.transform.position);
        panel.GetComponent<RectTransform>().anchoredPosition = targetPositionInParentSpace;
        panel.GetComponent<RectTransform>().sizeDelta = Vector2.zero;
        panel.GetComponent<RectTransform>().DOAnchorPos(new Vector2(0, 0), timeTransition, true);
        // The panel grows to 300x170 scaled by canvas width over 887; on an 887-wide canvas it
        // ends at 300x170, and on a 1774-wide canvas at 600x340.
        panel.GetComponent<RectTransform>().DOSizeDelta(new Vector2(300, 170) * uiManager.GetComponent<RectTransform>().sizeDelta.x / 887, timeTransition, true);
    }

    public void InitData(DataResponsePB.ListAreaInfoPB _listAreaInfoPB)
    {
        // Resets horizontal scroll to the start over 0.4 seconds while keeping the vertical
        // offset.
        if (_scroller.Container != null)
            _scroller.Container.DOAnchorPos(new Vector2(0, _scroller.Container.anchoredPosition.y), 0.4f);
        listAreaInfoPB = _listAreaInfoPB;
        // Throws when listArea is empty, because index 0 is read.
        txtRoomIndex.text = listAreaInfoPB.listInfoes[0].idArea.ToString();
        _dataRoom = new SmallList<DataResponsePB.AreaInfoPB>();
        // _dataRoom was just created and is empty, so the product is 0 and placeholders are always
        // added whenever the scroller has a positive width.
        if ((_dataRoom.Count - numberOfCellsPerRow < 0 ? 0 : _dataRoom.Count - numberOfCellsPerRow) * cellViewPrefab.GetComponent<LayoutElement>().preferredWidth < ((RectTransform)_scroller.transform).sizeDelta.x)
        {
            //add placeholders for centering
            int numberToAdd = (int)(((_scroller.transform as RectTransform).sizeDelta.x - (_dataRoom.Count - numberOfCellsPerRow < 0 ? 0 : _dataRoom.Count - numberOfCellsPerRow) * cellViewPrefab.GetComponent<LayoutElement>().preferredWidth) / (cellViewPrefab.GetComponent<LayoutElement>().preferredWidth));
            for (int i = 0; i < numberToAdd; i++)
            {
                //there is no concept of null data, as null is not a valid type for SmallList or LargeList
                DataResponsePB.AreaInfoPB _empty = new DataResponsePB.AreaInfoPB();
                // An id of -1 marks a placeholder for the cell view to treat as empty.
                _empty.idArea = -1;
                _dataRoom.Add(_empty);
            }
        }

        for (int i = 0; i < listAreaInfoPB.listInfoes.Count; i++)
        {
            _dataRoom.Add(listAreaInfoPB.listInfoes[i]);
        }

        _scroller.ReloadData();
    }
    /// <summary>
    /// This tells the scroller the number of cells that should have room allocated.
    /// </summary>
    /// <param name="scroller">The scroller that is requesting the data size</param>
    /// <returns>The number of cells</returns>
    public int GetNumberOfCells(EnhancedScroller scroller)
    {
        if (_dataRoom == null)
            return 0;
        // Row count rounds up; for example, 12 entries at 5 per row give 3 rows.
        return Mathf.CeilToInt((float)_dataRoom.Count / numberOfCellsPerRow);
    }

    /// <summary>
    /// This tells the scroller what the size of a given cell will be. Cells can be any size and do not have
    /// to be uniform. For vertical scrollers the cell's width will be the width of the scroller, but the height
    /// will be whatever you return here.
    /// </summary>
    /// <param name="scroller">The scroller that is requesting the size</param>
    /// <returns>The size of the cell</returns>
    public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
    {
        // Every row uses the same fixed size of 1380.
        return 1380f;
    }
    public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
        PopupKhuVucItem cellView = scroller.GetCellView(cellViewPrefab) as PopupKhuVucItem;
        // The name only labels the range, for example cell 2 is "Row 10 to 14", and the last row
        // may hold fewer items.
        cellView.name = "Row " + (cellIndex * numberOfCellsPerRow).ToString() + " to " + ((cellIndex * numberOfCellsPerRow) + (numberOfCellsPerRow - 1)).ToString();
        // The cell receives the whole list plus a start index and a count, and picks out its own
        // slice.
        cellView.LoadData(ref _dataRoom, cellIndex * numberOfCellsPerRow, listAreaInfoPB.mapId, listAreaInfoPB.typeMap, uiManager);
        return cellView;
    }
}
