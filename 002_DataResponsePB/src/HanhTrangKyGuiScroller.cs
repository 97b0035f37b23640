using System.Collections.Generic;
using UnityEngine;
using EnhancedUI.EnhancedScroller;
using EnhancedUI;

/// <summary>
/// Recycling grid of stored items; each scroller cell is a row of numberOfCellsPerRow slots drawn
/// from one flat slot list.
/// </summary>
public class HanhTrangKyGuiScroller : MonoBehaviour, IEnhancedScrollerDelegate
{
    private SmallList<Struct_InfoItemSlot> _dataPlayer;
    public EnhancedScroller _scroller;

    [SerializeField]
    private HanhTrangKyGuiItem cellViewPrefab;
    private int typeShow;
    public int numberOfCellsPerRow;

    void Start()
    {
        _scroller.Delegate = this;
    }

    public void LoadDataHomDo(int _typeshow)
    {
        typeShow = _typeshow;
        var Data =  GameManager.Instance._myInventory.ListSlot;
        if(Data == null || Data.Count == 0){
            this.LoadDataHomDo(null);
        }
        else
            this.LoadDataHomDo(Data);
    }

    public void LoadDataHomDo(Dictionary<ItemState, Dictionary<long, Struct_InfoItemSlot>> Data1)
    {
        if (Data1 == null) Data1 = new Dictionary<ItemState, Dictionary<long, Struct_InfoItemSlot>>();
        long longnull=0;
        SmallList<Struct_InfoItemSlot> _data = new SmallList<Struct_InfoItemSlot>();
        // Starts with 33 blank slots so items land at their own SlotNumber index; slots left blank
        // are stripped below.
        for(int i = 0; i < 33; i++){
            Struct_InfoItemSlot itemSlot = new Struct_InfoItemSlot();
            _data.Add(itemSlot);
        }
        // typeShow 3 takes the EQUIP_TAB group, 2 takes KHAM, and any other value takes GUILD.
        if(typeShow == 3){
            foreach (System.Collections.Generic.KeyValuePair<ItemState,System.Collections.Generic.Dictionary<long,Struct_InfoItemSlot>> parent in Data1)
            {
                // Groups whose key is not EQUIP_TAB are skipped, so items are found wherever
                // that group comes in dictionary order.
                if(parent.Key == ItemState.EQUIP_TAB)
                foreach (System.Collections.Generic.KeyValuePair<long,Struct_InfoItemSlot> keyValuePair in parent.Value)
                {
                    int slotnumber=(int)keyValuePair.Key;
                    // A SlotNumber of 33 or more cannot index a placeholder and is appended
                    // instead, so such items follow slot order only by chance.
                    if(slotnumber < _data.Count)
                        _data[slotnumber] = keyValuePair.Value;
                    else
                        _data.Add(keyValuePair.Value);
                }
                else
                    continue;
            }
        }
        else if(typeShow == 2){
            foreach (System.Collections.Generic.KeyValuePair<ItemState,System.Collections.Generic.Dictionary<long,Struct_InfoItemSlot>> parent in Data1)
            {
                if(parent.Key == ItemState.KHAM){
                    foreach (System.Collections.Generic.KeyValuePair<long,Struct_InfoItemSlot> keyValuePair in parent.Value)
                    {
                        int slotnumber=(int)keyValuePair.Key;
                        if(slotnumber < _data.Count)
                            _data[slotnumber] = keyValuePair.Value;
                        else
                            _data.Add(keyValuePair.Value);
                    }
                    // Only one KHAM group can exist per dictionary, so the loop ends once it has
                    // been copied.
                    break;
                }
            }
        }
        else{
            foreach (System.Collections.Generic.KeyValuePair<ItemState,System.Collections.Generic.Dictionary<long,Struct_InfoItemSlot>> parent in Data1)
            {
                if(parent.Key == ItemState.GUILD)
                    foreach (System.Collections.Generic.KeyValuePair<long,Struct_InfoItemSlot> keyValuePair in parent.Value)
                    {
                        int slotnumber=(int)keyValuePair.Key;
                        if(slotnumber < _data.Count)
                            _data[slotnumber] = keyValuePair.Value;
                        else
                            _data.Add(keyValuePair.Value);
                    }
            }
        }
        // Walks backwards so RemoveAt does not shift entries not yet checked; every unfilled
        // placeholder (no ItemInfo) is dropped.
        for(int i = _data.Count - 1; i >= 0; i--){
            if(_data[i].ItemInfo == null)
                _data.RemoveAt(i);
        }
        // The list is swapped in before ReloadData because the scroller immediately queries
        // GetNumberOfCells and GetCellView.
        _dataPlayer=_data;
        _scroller.ReloadData();
    }

    // Encapsulate the row logic. Returns a cell for the specified data index containing the correct number of entries per row.
    public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
        //We're later going to grab the CellView from the scroller if it already exists
        var cellView = scroller.GetCellView(cellViewPrefab) as HanhTrangKyGuiItem;

        if (cellView == null)
        {
            //Create a new CellView, this isn't an object pool, we neither return/save this object anywhere after this method, so this would allocate more memory over time
            cellView = GameObject.Instantiate(cellViewPrefab);
        }

        //Save the data on the CellView for when it's time to recycle it and I guess use it otherwise
        cellView.dataIndex = cellIndex;

        //This loop sets up each of the cells in the row. Even if some won't be used (i.e. PlayerData = null if we wanted to have 5 containers in the row but only 3 players exist)
        for (var i = 0; i < numberOfCellsPerRow; i++)
        {
            if (typeShow == 3)
            {
                cellView.typeShow = ItemState.EQUIP_TAB; //itemState khi la hom do tong quan posotion col
                cellView.listSlot = _dataPlayer;
                // Equip view passes the row index to SetupData, while the other two views pass a
                // fixed 0 or 1.
                cellView.SetupData(cellIndex);
            }
            else if (typeShow == 2)
            {
                cellView.typeShow = ItemState.KHAM;
                cellView.listSlot = _dataPlayer;
                cellView.SetupData(0);
            }
            else
            {
                cellView.typeShow = ItemState.GUILD;
                cellView.listSlot = _dataPlayer;
                cellView.SetupData(1);
            }
        }
        

        return cellView;
    }

    public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
    {
        return 120f;
    }

    public int GetNumberOfCells(EnhancedScroller scroller)
    {
        // Rounds up so a trailing partial row still gets a cell: 7 items with 3 per row give 3
        // rows. numberOfCellsPerRow must be non-zero.
        return _dataPlayer != null ? (_dataPlayer.Count + numberOfCellsPerRow - 1) / numberOfCellsPerRow : 0;
    }
}
