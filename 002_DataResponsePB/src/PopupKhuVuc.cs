/*
 * Lists the areas of a map in a two-column scroller and lets the player switch between normal and
 * VIP areas. InitData takes the server's area list, writes the title and a comma-joined list of
 * area ids, copies the areas into _dataRoom and reloads the scroller. The scroller callbacks split
 * _dataRoom into rows of numberOfCellsPerRow and hand each slice to a PopupKhuVucItem. The static
 * TypeRoom is shared: the room buttons set it, and InitData and GetCellView read it.
 */
using DataResponsePB;
using EnhancedUI.EnhancedScroller;
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PopupKhuVuc : PopupBase, IEnhancedScrollerDelegate
{
    public Button BtnClose;

    [SerializeField] private TextMeshProUGUI txtMapName, txtRoomIndex;
    /// <summary>
    /// Starts empty, so the ReloadData in Start yields zero rows until InitData supplies areas.
    /// </summary>
    private EnhancedUI.SmallList<DataResponsePB.AreaInfoPB> _dataRoom = new EnhancedUI.SmallList<DataResponsePB.AreaInfoPB>();
    /// <summary>
    /// Set by InitData; GetCellView reads its mapId for every row.
    /// </summary>
    private DataResponsePB.ListAreaInfoPB listAreaInfoPB;

    public EnhancedScroller _scroller;

    [SerializeField] private PopupKhuVucItem cellViewPrefab;

    /// <summary>
    /// PopupKhuVucItem fills only two slots, so entries past the second in a row are not displayed.
    /// </summary>
    public int numberOfCellsPerRow = 2;

    /// <summary>
    /// The area type listed: NORMAL or NORMAL_VIP.
    /// </summary>
    public static TypeBattle TypeRoom = TypeBattle.NORMAL;
    [SerializeField] private Button btnRoomVip;
    [SerializeField] private Button btnRoomNormal;
    [SerializeField] private GameObject panelBG;
    // Start is called before the first frame update
    private void Start()
    {
        _scroller.Delegate = this;
        _scroller.ReloadData();
        btnRoomNormal.onClick.RemoveAllListeners();
        btnRoomNormal.onClick.AddListener(delegate
        {
            Onclick_ChangeTypeRoom((int)TypeBattle.NORMAL);
        });

        btnRoomVip.onClick.RemoveAllListeners();
        btnRoomVip.onClick.AddListener(delegate
        {
            Onclick_ChangeTypeRoom((int)TypeBattle.NORMAL_VIP);
        });
    }



    public override void Close()
    {
        uiManager.CloseAllPopup();
    }

    public override void Dispose()
    {
    }

    public override void Init(UiManager _uiManager)
    {
        base.Init(_uiManager);
        BtnClose.onClick.RemoveAllListeners();
    }

    public override void Show()
    {
        gameObject.SetActive(true);

        panelBG.SetActive(true);

    }

    public void InitData(DataResponsePB.ListAreaInfoPB _listAreaInfoPB)
    {
        listAreaInfoPB = _listAreaInfoPB;
        // MapInfos is indexed by mapId, and the label reads "Khu Vực" for NORMAL and the VIP label
        // otherwise.
        txtMapName.text = GameManager.Instance.MapInfos[listAreaInfoPB.mapId].NameMap + " - " + (TypeRoom == TypeBattle.NORMAL ? "Khu Vực" : "Khu Vực VIP");
        string newTxt = "";
        int i = 1;
        // The counter spots the last element so that no comma trails: ids 1000, 1001, 2000 give
        // "1000,1001,2000".
        foreach (AreaInfoPB area in listAreaInfoPB.listInfoes)
        {
            if (i == listAreaInfoPB.listInfoes.Count)
            {
                newTxt += area.idArea.ToString();
            }
            else newTxt += area.idArea.ToString() + ",";

            i++;
        }
        txtRoomIndex.text = "Danh sách kênh : " + newTxt;
        // A fresh list replaces the old one, so calling InitData again does not append to earlier
        // areas.
        _dataRoom = new EnhancedUI.SmallList<AreaInfoPB>();

        foreach (AreaInfoPB area in listAreaInfoPB.listInfoes)
        {
            _dataRoom.Add(area);
        }

        _scroller.Delegate = this;
        _scroller.ReloadData();
    }


    public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
        PopupKhuVucItem cellView = scroller.GetCellView(cellViewPrefab) as PopupKhuVucItem;
        EnhancedUI.SmallList<DataResponsePB.AreaInfoPB> tmpData = new EnhancedUI.SmallList<DataResponsePB.AreaInfoPB>();
        // Slices one row: with dataIndex 2 and two per row it takes indices 4 and 5, bounded by
        // Count, so with five areas that row holds only index 4.
        for (int i = dataIndex * numberOfCellsPerRow; i < (dataIndex + 1) * numberOfCellsPerRow && i < _dataRoom.Count; i++)
        {
            tmpData.Add(_dataRoom[i]);
        }
        // Each cell is a row of numberOfCellsPerRow areas; type is 0 for normal areas and 1 for VIP.
        cellView.LoadData(ref tmpData, dataIndex * numberOfCellsPerRow, listAreaInfoPB.mapId, TypeRoom == TypeBattle.NORMAL ? 0 : 1, uiManager);
        return cellView;
    }

    /// <summary>
    /// Every row has the prefab's height.
    /// </summary>
    public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
    {
        return cellViewPrefab.GetComponent<RectTransform>().rect.height;
    }

    public int GetNumberOfCells(EnhancedScroller scroller)
    {
        // Ceiling division: 5 areas at 2 per row give (5+1)/2 = 3 rows, and 0 areas give 0.
        return (_dataRoom.Count + numberOfCellsPerRow - 1) / numberOfCellsPerRow;
    }
    /// <summary>
    /// Changes the global room type and reopens the area popup to reload areas.
    /// </summary>
    public void Onclick_ChangeTypeRoom(int id)
    {
        // Because TypeRoom is static, the next area list InitData receives is labelled and typed
        // with this value.
        TypeRoom = (TypeBattle)id;
        uiManager.ShowPopUpKhuVuc();
    }
}
