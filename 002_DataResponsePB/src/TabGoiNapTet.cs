/*
 * A scroller tab that lists a pack's gifts, one row per day. SetupData copies the collected-day
 * count, the collected flag and the premium flag from the server record. It then updates the
 * progress label and reloads the scroller. For each row, the scroller calls back into GetCellView,
 * which picks a day entry from one of two gift arrays. goiNapTetJson must already hold the pack
 * before SetupData runs.
 */
using EnhancedUI;
using EnhancedUI.EnhancedScroller;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TabGoiNapTet : PopupBase, IEnhancedScrollerDelegate
{

    private int dayCollect;
    private bool isColected;
    private bool unlockPremium;
    private GoiNapTetJson goiNapTetJson;
    private SmallList<int> _dataPlayer = new SmallList<int>();
    public EnhancedScroller _scroller;
    [SerializeField] private TextMeshProUGUI txtSoNgayDaNhan;
    [SerializeField] private TextMeshProUGUI txtGiaNgoc;
    [SerializeField] private TextMeshProUGUI txtGiaVND;
    [SerializeField] private Button BtnBuyGem;
    [SerializeField] private Button BtnBuyMOney;
    private GoiNapTetItem cellViewPrefab;
    private void Start()
    {
        BtnBuyGem.onClick.AddListener(delegate
        {
            // The popup closes right after the buy call.
            OnclickNap(goiNapTetJson.money, goiNapTetJson.gem, PAY_MENT_TYPE.GOI_NAP_QUA_TET, goiNapTetJson.id);
            Close();
            return;
        });
    }

    public void OnclickNap(long valueMoney, long valueNgoc, PAY_MENT_TYPE _pAY_MENT_TYPE, int _id)
    {
    }

    public override void Init(UiManager _uiManager)
    {
    }

    public override void Show()
    {
        base.Show();
    }

    public override void Close()
    {
        base.Close();
    }

    /// <summary>
    /// Clears the cells when this tab is disposed.
    /// </summary>
    public override void Dispose()
    {
        // The null-conditional skips clearing when no scroller is assigned.
        _scroller?.ClearAll();
    }

    public void SetupData(DataResponsePB.BattlePassPB battlePassPB)
    {
        dayCollect = battlePassPB.dayReceived;
        isColected = battlePassPB.Received;
        unlockPremium = battlePassPB.unlockVip;

        // Shows days collected over the days of the pack, for example "3/7".
        txtSoNgayDaNhan.text = $"{dayCollect}/{goiNapTetJson.listGiftByDay.Length}";

        LoadDataScroll(goiNapTetJson);
    }

    public void LoadDataScroll(GoiNapTetJson goiNapTetJson)
    {
        // The list is cleared first, so each reload holds exactly one full set of days.
        _dataPlayer.Clear();
        for (int i = 0; i < goiNapTetJson.listGiftByDay.Length; i++)
        {
            _dataPlayer.Add(i);
        }

        // The delegate must be set before ReloadData, because ReloadData asks it for the cell
        // count and sizes.
        _scroller.Delegate = this;
        _scroller.ReloadData();
        _scroller.FlickVelocity = 50;
        // Unrestricted lets the list be dragged past its ends without clamping.
        _scroller.ScrollRect.movementType = ScrollRect.MovementType.Unrestricted;
    }

    public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
        GoiNapTetItem cellView = scroller.GetCellView(cellViewPrefab) as GoiNapTetItem;
        // With dayCollect 3, a day-5 entry comes from listGiftByDay and a day-2 entry comes from
        // listGiftByDayFree at the same index, so listGiftByDayFree must be at least as long for
        // the indices reached.
        if (goiNapTetJson.listGiftByDay[dataIndex].day > dayCollect)
        {
            cellView.LoadData(goiNapTetJson.listGiftByDay[dataIndex].giftFree,
                goiNapTetJson.listGiftByDay[dataIndex].giftPremium,
                goiNapTetJson.listGiftByDay[dataIndex].day,
                goiNapTetJson.listGiftByDay[dataIndex].isColected,
                dayCollect,
                unlockPremium);
        }
        else
        {
            if (goiNapTetJson.listGiftByDayFree[dataIndex].giftFree == null)
            {
                // This fills the free gift in place on the shared data, so later calls for this
                // row skip the copy.
                goiNapTetJson.listGiftByDayFree[dataIndex].giftFree = goiNapTetJson.listGiftByDay[dataIndex].giftFree;
            }
            cellView.LoadData(goiNapTetJson.listGiftByDayFree[dataIndex].giftFree,
                goiNapTetJson.listGiftByDayFree[dataIndex].giftPremium,
                goiNapTetJson.listGiftByDayFree[dataIndex].day,
                goiNapTetJson.listGiftByDayFree[dataIndex].isColected,
                dayCollect,
                unlockPremium);
        }

        return cellView;
    }

    public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
    {
        // Every row has a fixed height of 160 units.
        return 160f;
    }

    public int GetNumberOfCells(EnhancedScroller scroller)
    {
        return _dataPlayer.Count;
    }
}
