/*
 * Lists friends or enemies in an EnhancedScroller, acting as its delegate. LoadDataFriend and
 * LoadDataKeThu replace _dataPlayer, reload the scroller, change images in the built cells by
 * fixed child-index paths, and then call Show. IsFriend records which list is showing, and Show
 * uses it to decide whether the friend-request button appears. AddPlayer and RemovePlayer edit the
 * list in place and reload. Init has to run first, since it takes the cell template from the first
 * child and sets the scroller delegate.
 */
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;
using DataResponsePB;
using EnhancedUI;
using System;
using System.Collections.Generic;
using TMPro;
using Debug = UnityEngine.Debug;

public class UiBanBe : PopupBase, IEnhancedScrollerDelegate
{
    /// <summary>
    /// Unused by the members here; LoadDataFriend takes the data as a parameter of the same name.
    /// </summary>
    private MyFriendPB myFriendPB;
    private SmallList<InfoCharacterPB> _dataPlayer;
    public EnhancedScroller _scroller;
    private FriendUiItem cellViewPrefab;
    [SerializeField] private Button BtnFriendReq;
    [SerializeField] private TextMeshProUGUI txtFriendReq;


    /// <summary>
    /// Starts true, so Show displays the friend-request button until an enemy list is loaded.
    /// </summary>
    private bool IsFriend = true;
    public int numberOfCellsPerRow;

    // Use this for initialization
    void Start()
    {
        MessageCenter.Instance.AddHandler(CMDClient.ADD_FRIEND, (a_data) =>
                   {
                   }
               );

    }

    public override void Close()
    {
        // Only deactivates the GameObject; base.Close is not called.
        gameObject.SetActive(false);
    }

    public override void Dispose()
    {
        cellViewPrefab = null;
        uiManager.RemoveHandleUpdateListKethu(LoadDataKeThu);
        if (BtnFriendReq != null)
        {
            BtnFriendReq.onClick.RemoveAllListeners();
        }
    }

    public override void Init(UiManager _uiManager)
    {
        base.Init(_uiManager);
        // The FriendUiItem on the first child is the template passed to scroller.GetCellView for
        // every row.
        cellViewPrefab = transform.GetChild(0).GetComponent<FriendUiItem>();
        _scroller.Delegate = this;
        // The friend-request button opens the request list (Dispose takes its listener off).
        BtnFriendReq.onClick.AddListener(uiManager.ShowUiBanBeReq);
        // The server's enemy list (LIST_KE_THU) is shown in this list.
        uiManager.AddHandleUpdateListKethu(LoadDataKeThu);
    }

    /// <summary>
    /// Empties the list and reloads, then hides child 9 in every container child after the first;
    /// it does not call Show.
    /// </summary>
    public void ShowKeThu()
    {
        IsFriend = false;
        GameManager.Instance.isFriend = false;
        _dataPlayer = new();
        cellViewPrefab.SetData(false);
        _scroller.ReloadData();

        // Runs only when the scroller's content holds more than two children; the loop starts at
        // child 1.
        if (_scroller.gameObject.transform.GetChild(0).transform.GetChild(0).transform.childCount > 2)
        {
            for (int i = 0; i < _scroller.gameObject.transform.GetChild(0).transform.GetChild(0).transform.childCount - 1; i++)
            {
                _scroller.gameObject.transform.GetChild(0).transform.GetChild(0).transform.GetChild(i + 1).GetChild(0).GetChild(0).transform.GetChild(9).gameObject.SetActive(false);
            }
        }
    }

    public override void Show()
    {
        gameObject.SetActive(true);
        // Show calls SetData(true) each time, including right after LoadDataKeThu sets false.
        cellViewPrefab.SetData(true);
        if (IsFriend)
        {
            BtnFriendReq.transform.gameObject.SetActive(true);
            uiManager.OffTargetInfo();
        }
        else
        {
            // The enemy list jumps back to its first row and hides the request button.
            _scroller.JumpToDataIndex(0);
            BtnFriendReq.transform.gameObject.SetActive(false);
        }
    }

    public void LoadDataFriend(MyFriendPB myFriendPB)
    {
        IsFriend = true;
        if (myFriendPB.listFriendReqs != null)
        {
            // Example: 3 pending requests give "(3)" on the button; with a null list the old text
            // stays.
            txtFriendReq.text = "Lời mời kết bạn\n (" + myFriendPB.listFriendReqs.Count + ")";
        }

        // indexfriend 0 hides the target info, both here and in LoadDataKeThu.
        if (GameManager.Instance.indexfriend == 0)
        {
            uiManager.OffTargetInfo();
        }

        _dataPlayer = new SmallList<InfoCharacterPB>(myFriendPB.Friends);
        if (_dataPlayer == null)
        {
            _dataPlayer = new();
        }

        cellViewPrefab.SetData(true);
        _scroller.ReloadData();
        if (_scroller.gameObject.transform.GetChild(0).transform.GetChild(0).transform.childCount > 2)
        {
            // Bounded both by the number of cells and by the data count. In cell i+1, child 9 is
            // shown for the friend whose playerId equals indexfriend. Every other cell copies the
            // sprite from cell 0.
            for (int i = 0; i < _scroller.gameObject.transform.GetChild(0).transform.GetChild(0).transform.childCount - 1 && i < _dataPlayer.Count; i++)
            {
                if (_dataPlayer[i].playerId == GameManager.Instance.indexfriend)
                {
                    _scroller.gameObject.transform.GetChild(0).transform.GetChild(0).transform.GetChild(i + 1).transform.GetChild(0).transform.GetChild(0).GetChild(9).gameObject.SetActive(true);
                }
                else
                {
                    _scroller.gameObject.transform.GetChild(0).transform.GetChild(0).transform.GetChild(i + 1).transform.GetChild(0).transform.GetChild(0).GetChild(9).GetComponent<Image>().sprite = _scroller.gameObject.transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).GetChild(0).transform.GetChild(0).GetChild(9).GetComponent<Image>().sprite;
                }
            }
        }

        Show();
    }

    public void LoadDataKeThu(ListCharacterPB myEnemyPBs)
    {
        IsFriend = false;

        if (GameManager.Instance.indexfriend == 0)
        {
            uiManager.OffTargetInfo();
        }

        GameManager.Instance.isFriend = false;

        _dataPlayer = new SmallList<InfoCharacterPB>(myEnemyPBs.Friends);
        if (_dataPlayer == null)
        {
            _dataPlayer = new();
        }

        _scroller.ReloadData();

        // Needs only more than one child: copies child 1's image at index 10 into indexes 10, 12
        // and 13 of child 0, and hides index 11 there.
        if (_scroller.gameObject.transform.GetChild(0).transform.GetChild(0).transform.childCount > 1)
        {
        _scroller.gameObject.transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).
            transform.GetChild(0).GetChild(10).gameObject.GetComponent<Image>().sprite = _scroller.gameObject.transform.GetChild(0).transform.GetChild(0).transform.GetChild(1).transform.GetChild(0).
            transform.GetChild(0).GetChild(10).gameObject.GetComponent<Image>().sprite;
        _scroller.gameObject.transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).
            transform.GetChild(0).GetChild(11).gameObject.SetActive(false);

        _scroller.gameObject.transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).
            transform.GetChild(0).GetChild(12).gameObject.GetComponent<Image>().sprite = _scroller.gameObject.transform.GetChild(0).transform.GetChild(0).transform.GetChild(1).transform.GetChild(0).
            transform.GetChild(0).GetChild(10).gameObject.GetComponent<Image>().sprite;
        _scroller.gameObject.transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).
            transform.GetChild(0).GetChild(13).gameObject.GetComponent<Image>().sprite = _scroller.gameObject.transform.GetChild(0).transform.GetChild(0).transform.GetChild(1).transform.GetChild(0).
            transform.GetChild(0).GetChild(10).gameObject.GetComponent<Image>().sprite;
        }

        cellViewPrefab.SetData(false);
        Show();
    }

    public void AddPlayer(InfoCharacterPB characterPB)
    {
        if (_dataPlayer == null)
        {
            _dataPlayer = new();
        }
        _dataPlayer.Add(characterPB);
        _scroller.ReloadData();
    }

    public void RemovePlayer(long id)
    {
        if (_dataPlayer == null)
        {
            _dataPlayer = new();
        }
        // Removes only the first matching id and reloads once; with no match, nothing is reloaded.
        for (int i = 0; i < _dataPlayer.Count; i++)
        {
            if (_dataPlayer[i].playerId == id)
            {
                _dataPlayer.Remove(_dataPlayer[i]);
                _scroller.ReloadData();
                break;
            }

        }
    }

    #region EnhancedScroll

    public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
        try
        {
            var cellView = scroller.GetCellView(cellViewPrefab) as FriendUiItem;

            // The cell is filled only when the list is non-empty and the cell is active and
            // enabled; otherwise it is returned unfilled.
            if (_dataPlayer != null
                && _dataPlayer.Count>0
                && cellView != null
                
                && cellView.isActiveAndEnabled
            )
            {
                var item = _dataPlayer[dataIndex];
                cellView.LoadData(ref _dataPlayer, dataIndex, uiManager);
            }

            return cellView;
        }
        catch (System.Exception ex)
        {
            // On any exception the message is logged and null is returned to the scroller.
            Debug.LogError("❌ Ex 3: " + ex.Message);
        }
        return null;
    }

    public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
    {
        try
        {
            // Every row has the template's cellSize.
            return cellViewPrefab.cellSize;
        }
        catch (System.Exception ex)
        {
            Debug.LogError("❌ Ex 4: " + ex.Message);
        }
        return 0f;
    }

    public int GetNumberOfCells(EnhancedScroller scroller)
    {
        try
        {
            // A null list counts as zero cells.
            return _dataPlayer==null? 0 : _dataPlayer.Count;
        }
        catch (System.Exception ex)
        {
            Debug.LogError("❌ Ex 5: " + ex.Message);
        }
        return 0;
    }

    #endregion
}
