/*
 * Shows leaderboards in a popup: each board arrives from the server as a LeaderBoardPB, is cached
 * by its ranking state and is listed through an EnhancedScroller for which this class is the
 * delegate. Init registers SetupDataRank with the UiManager and Dispose removes it. Tab clicks set
 * rankingState and either reload the cached board or ask GameManager for it; when the answer comes
 * back, SetupDataRank stores it and reloads only if that state is still open. Tab buttons mark
 * their selection by toggling child objects. A separate accordion shows or hides per-element
 * tables for the TanBinh board.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using EnhancedUI.EnhancedScroller;
using EnhancedUI;
using TMPro;
using UnityEngine.UI;
using DG.Tweening;
using DataResponsePB;

public class PopupRanking : PopupBase, IEnhancedScrollerDelegate
{
    /// <summary>
    /// Board rows per ranking state. Whether a key exists decides if Onclick_ShowTab reuses the
    /// cache or asks the server, and a later response for the same state replaces the list.
    /// </summary>
    private Dictionary<RankingState, List<RankPB>> DataAlls;

    /// <summary>
    /// Holds the timeCalRank value of the latest board received for each state, keyed like
    /// DataAlls.
    /// </summary>
    private Dictionary<RankingState, long> DataTimes;

    /// <summary>
    /// Rows of the open board, rebuilt on every load; GetCellView indexes it by the scroller's
    /// dataIndex.
    /// </summary>
    private SmallList<RankPB> _dataPlayer;

    public EnhancedScroller _scroller;

    [SerializeField]
    private RankingItem cellViewPrefab;

    [SerializeField]
    private RankingState rankingState;

    [SerializeField]
    private List<Button> btnTab;

    [SerializeField]
    private List<Button> btnTabCapDo;

    [SerializeField]
    private List<Button> btnTabHe;

    [SerializeField]
    private List<Button> btnTabSanBoss;

    [SerializeField]
    private List<Button> btnTabGiaToc;

    [SerializeField]
    private List<Button> btnTabDauTruong;

    [SerializeField]
    private List<Button> btnTabNhiDong;

    [SerializeField]
    private List<Button> btnTabNgoaiHang;

    [SerializeField]
    private List<Button> btnTabTanBinh;

    [SerializeField]
    private List<Button> btnDuaTop;

    [SerializeField]
    private List<Button> btnTabSKCoHon;

    [Header("Tân Binh theo hệ — accordion")]
    [SerializeField]
    private List<Button> btnTanBinhHe;

    [SerializeField]
    private List<GameObject> bangTanBinhHoa;

    [SerializeField]
    private List<GameObject> bangTanBinhThuy;

    [SerializeField]
    private List<GameObject> bangTanBinhLoi;

    [SerializeField]
    private RectTransform contentDuaTopTanBinh;

    [SerializeField]
    private TextMeshProUGUI txtBangXepHang;

    [SerializeField]
    private TextMeshProUGUI txtTenCot;

    [SerializeField]
    private Button btnClose;

    /// <summary>
    /// Index of the expanded element table (0 fire, 1 water, 2 lightning), or -1 when collapsed. It
    /// starts at 0, so the first toggle of index 0 collapses rather than expands.
    /// </summary>
    private int _expandedTanBinhHe;

    private const float TanBinhBangAnimDuration = 0.18f;
    private void Start()
    {
    }

    public override void Close()
    {
        base.Close();
    }

    public override void Dispose()
    {
        // Removes the same delegate Init added, so the manager stops delivering boards to this
        // popup.
        uiManager.RemoveHandleUpgradeRanking(SetupDataRank);
    }

    /// <summary>
    /// A board the server sent: kept by its type, and shown when it is the open tab's.
    /// </summary>
    public void SetupDataRank(LeaderBoardPB leaderBoardPB)
    {
        // typeRank is cast straight to the enum and becomes the key in both dictionaries.
        RankingState state = (RankingState)leaderBoardPB.typeRank;
        DataAlls[state] = leaderBoardPB.listRanks;
        DataTimes[state] = leaderBoardPB.timeCalRank;
        // Boards for other states are only cached and are shown later, when their tab opens.
        if (state == rankingState)
        {
            LoadDataRank();
        }
    }

    private void LoadDataRank()
    {
        // The indexer throws if the state has no board. Both callers run only after the key is
        // present: SetupDataRank has just stored it, and Onclick_ShowTab checks ContainsKey.
        LoadDataRank(DataAlls[rankingState]);
    }

    private void LoadDataRank(List<RankPB> listrank)
    {
        _dataPlayer = new SmallList<RankPB>(listrank);
        // The delegate is set before ReloadData, so the reload asks this popup for the cell count,
        // sizes and views of the new list.
        _scroller.Delegate = this;
        _scroller.ReloadData();
    }

    public override void Init(UiManager _uiManager)
    {
        base.Init(_uiManager);
        // The handler is registered before the first tab is opened, so a board sent back for that
        // tab's request reaches SetupDataRank.
        uiManager.AddHandleUpgradeRanking(SetupDataRank);
        ActiveAllBtnTab();
        OnClick_ShowTabTopGiaToc();
        // This highlights race tab 0 and selects it. The next line then hides every race-tab child
        // again, so after Init no race tab shows a highlight, although button 0 keeps the
        // selection.
        Onclick_ShowTabDuaTop(0);
        ActiveAllBtnTabDuaTop();
        

        // Only the close button's children named "BtnClose" stay active; every other child is
        // hidden.
        for (int i = 0; i < this.btnClose.gameObject.transform.childCount; i++)
        {
            Transform child = this.btnClose.gameObject.transform.GetChild(i);
            if (child == null)
            {
                break;
            }
            bool active = child.gameObject.name == "BtnClose";

            child.gameObject.SetActive(active);
        }
    }

    public override void Show()
    {
        base.Show();
    }

    public void OnClick_ShowTabTopGiaToc()
    {
        ActiveAllBtnTabGiaToc();
        Onclick_ShowTab((int)RankingState.GiaToc);
    }

    /// <summary>
    /// Opens the board of that ranking state: the one kept, else the server's, asked for.
    /// </summary>
    public void Onclick_ShowTab(int id)
    {
        // The state is set before the lookup, so a board that arrives later for this state passes
        // the check in SetupDataRank and reloads.
        rankingState = (RankingState)id;
        if (DataAlls.ContainsKey(rankingState))
        {
            LoadDataRank();
        }
        else
        {
            // The scroller is not reloaded here; the board appears once SetupDataRank receives
            // this state.
            GameManager.Instance.SendGetLeaderBoard(rankingState);
        }
    }

    public void SendData1()
    {
    }

    /// <summary>
    /// The chosen main tab's highlight (its first child) shows, the others' are cleared.
    /// </summary>
    public void OnClickSelectBtn(Button button1)
    {
        ActiveAllBtnTab();
        // Child 0 of a main tab button is its selection mark. ActiveAllBtnTab has just hidden all
        // children of all main tabs.
        button1.transform.GetChild(0).gameObject.SetActive(true);
    }

    public void ActiveAllBtnTab()
    {
        // Hides every child of every main tab button. Each ActiveAllBtnTab* method below does the
        // same for its own button list.
        for (int i = 0; i < this.btnTab.Count; i++)
        {
            for (int j = 0; j < this.btnTab[i].gameObject.transform.childCount; j++)
            {
                Transform child = this.btnTab[i].gameObject.transform.GetChild(j);
                bool flag = child == null;
                if (flag)
                {
                    break;
                }
                child.gameObject.SetActive(false);
            }
        }
    }

    public void OnclickSelectBtnTabCapDo(Button button1)
    {
    }

    public void OnclickSelectBtnTabSanBoss(Button button1)
    {
    }

    public void OnclickSelectBtnTabGiaToc(Button button1)
    {
    }

    public void OnclickSelectBtnTabDauTruong(Button button1)
    {
    }

    public void OnclickSelectBtnTabNhiDong(Button button1)
    {
    }

    public void OnclickSelectBtnTabNgoaiHang(Button button1)
    {
    }

    public void OnclickSelectBtnTabTanBinh(Button button1)
    {
    }

    public void OnclickSelectBtnTabDuaTop(Button button1)
    {
    }

    public void OnclickSelectBtnTabSKCoHon(Button button1)
    {
    }

    public void ActiveAllBtnTabCapDo()
    {
        for (int i = 0; i < this.btnTabCapDo.Count; i++)
        {
            for (int j = 0; j < this.btnTabCapDo[i].gameObject.transform.childCount; j++)
            {
                Transform child = this.btnTabCapDo[i].gameObject.transform.GetChild(j);
                bool flag = child == null;
                if (flag)
                {
                    break;
                }
                child.gameObject.SetActive(false);
            }
        }
    }

    public void ActiveAllBtnTabHe()
    {
        for (int i = 0; i < this.btnTabHe.Count; i++)
        {
            for (int j = 0; j < this.btnTabHe[i].gameObject.transform.childCount; j++)
            {
                Transform child = this.btnTabHe[i].gameObject.transform.GetChild(j);
                bool flag = child == null;
                if (flag)
                {
                    break;
                }
                child.gameObject.SetActive(false);
            }
        }
    }

    public void ActiveAllBtnTabSanBoss()
    {
        for (int i = 0; i < this.btnTabSanBoss.Count; i++)
        {
            for (int j = 0; j < this.btnTabSanBoss[i].gameObject.transform.childCount; j++)
            {
                Transform child = this.btnTabSanBoss[i].gameObject.transform.GetChild(j);
                bool flag = child == null;
                if (flag)
                {
                    break;
                }
                child.gameObject.SetActive(false);
            }
        }
    }

    public void ActiveAllBtnTabGiaToc()
    {
        for (int i = 0; i < this.btnTabGiaToc.Count; i++)
        {
            for (int j = 0; j < this.btnTabGiaToc[i].gameObject.transform.childCount; j++)
            {
                Transform child = this.btnTabGiaToc[i].gameObject.transform.GetChild(j);
                bool flag = child == null;
                if (flag)
                {
                    break;
                }
                child.gameObject.SetActive(false);
            }
        }
    }

    public void ActiveAllBtnTabDauTruong()
    {
        for (int i = 0; i < this.btnTabDauTruong.Count; i++)
        {
            for (int j = 0; j < this.btnTabDauTruong[i].gameObject.transform.childCount; j++)
            {
                Transform child = this.btnTabDauTruong[i].gameObject.transform.GetChild(j);
                bool flag = child == null;
                if (flag)
                {
                    break;
                }
                child.gameObject.SetActive(false);
            }
        }
    }

    public void ActiveAllBtnTabNhiDong()
    {
        for (int i = 0; i < this.btnTabNhiDong.Count; i++)
        {
            for (int j = 0; j < this.btnTabNhiDong[i].gameObject.transform.childCount; j++)
            {
                Transform child = this.btnTabNhiDong[i].gameObject.transform.GetChild(j);
                bool flag = child == null;
                if (flag)
                {
                    break;
                }
                child.gameObject.SetActive(false);
            }
        }
    }

    public void ActiveAllBtnTabNgoaiHang()
    {
        for (int i = 0; i < this.btnTabNgoaiHang.Count; i++)
        {
            for (int j = 0; j < this.btnTabNgoaiHang[i].gameObject.transform.childCount; j++)
            {
                Transform child = this.btnTabNgoaiHang[i].gameObject.transform.GetChild(j);
                bool flag = child == null;
                if (flag)
                {
                    break;
                }
                child.gameObject.SetActive(false);
            }
        }
    }

    public void ActiveAllBtnTabTanBinh()
    {
        for (int i = 0; i < this.btnTabTanBinh.Count; i++)
        {
            for (int j = 0; j < this.btnTabTanBinh[i].gameObject.transform.childCount; j++)
            {
                Transform child = this.btnTabTanBinh[i].gameObject.transform.GetChild(j);
                bool flag = child == null;
                if (flag)
                {
                    break;
                }
                child.gameObject.SetActive(false);
            }
        }
    }

    public void ActiveAllBtnTabDuaTop()
    {
        for (int i = 0; i < this.btnDuaTop.Count; i++)
        {
            for (int j = 0; j < this.btnDuaTop[i].gameObject.transform.childCount; j++)
            {
                Transform child = this.btnDuaTop[i].gameObject.transform.GetChild(j);
                bool flag = child == null;
                if (flag)
                {
                    break;
                }
                child.gameObject.SetActive(false);
            }
        }
    }

    public void ActiveAllBtnTabSKCoHon()
    {
        for (int i = 0; i < this.btnTabSKCoHon.Count; i++)
        {
            for (int j = 0; j < this.btnTabSKCoHon[i].gameObject.transform.childCount; j++)
            {
                Transform child = this.btnTabSKCoHon[i].gameObject.transform.GetChild(j);
                bool flag = child == null;
                if (flag)
                {
                    break;
                }
                child.gameObject.SetActive(false);
            }
        }
    }

    public void Onclick_ShowTabDuaTop(int id)
    {
        this.ActiveAllBtnTab();
        this.ActiveAllBtnTabDuaTop();
        // Every child of the chosen race tab is shown, not only the first.
        for (int j = 0; j < this.btnDuaTop[id].gameObject.transform.childCount; j++)
        {
            this.btnDuaTop[id].gameObject.transform.GetChild(j).gameObject.SetActive(true);
        }
        // Select gives the button the UI selection through Unity's EventSystem.
        this.btnDuaTop[id].GetComponent<Button>().Select();
    }

    public void Onclick_ToggleTanBinhHe(int heIndex)
    {
        // Out-of-range input is pinned to a valid element, e.g. 5 becomes 2 and -1 becomes 0.
        heIndex = Mathf.Clamp(heIndex, 0, 2);

        // Pressing the already expanded element collapses all tables by passing -1.
        if (_expandedTanBinhHe == heIndex)
        {
            SetTanBinhHeExpanded(-1, true);
            return;
        }

        SetTanBinhHeExpanded(heIndex, true);
    }

    /// <summary>
    /// Maps 1 to water and 2 to lightning; any other index falls back to fire.
    /// </summary>
    private List<GameObject> GetBangTanBinhByHe(int heIndex)
    {
        switch (heIndex)
        {
            case 1: return bangTanBinhThuy;
            case 2: return bangTanBinhLoi;
            default: return bangTanBinhHoa;
        }
    }

    private void SetTanBinhHeExpanded(int heIndex, bool animate)
    {
        // Child 0 = header "Tân Binh" (always)
        // Children 1..N = bảng cõng + bảng hàng (orig[0..n-1])
        int dataChildCount = DataAlls[rankingState].Count * 2;
        // Child 0 is the header, and each board entry owns two children. With 3 entries,
        // dataChildCount is 6 and activeChildCount is 7, so the loop below shows children 1 to 6
        // and hides the rest.
        int activeChildCount = 1 + dataChildCount;

        int childCountTanBinh = contentDuaTopTanBinh.childCount;
        // The children are collected before any are moved, because SetAsLastSibling changes
        // sibling indices during the loop. Moving them to the end in their old order keeps that
        // order and keeps the header first.
        var childrenTanBinh = new List<Transform>();
        for (int i = 1; i < childCountTanBinh; i++)
        {
            childrenTanBinh.Add(contentDuaTopTanBinh.GetChild(i));
        }
        for (int i = 1; i < childCountTanBinh; i++)
        {
            var child = childrenTanBinh[i - 1];
            child.SetAsLastSibling();
            child.gameObject.SetActive(i < activeChildCount);
        }

        void activateBang(GameObject go, bool active, int ?startIndex)
        {
            if (go == null) return;
            go.SetActive(active);
        }
        
        // All nine tables, three per element, are hidden first. Each list must hold at least three
        // entries.
        activateBang(bangTanBinhHoa[0], false, null);
        activateBang(bangTanBinhHoa[1], false, null);
        activateBang(bangTanBinhHoa[2], false, null);

        activateBang(bangTanBinhThuy[0], false, null);
        activateBang(bangTanBinhThuy[1], false, null);
        activateBang(bangTanBinhThuy[2], false, null);

        activateBang(bangTanBinhLoi[0], false, null);
        activateBang(bangTanBinhLoi[1], false, null);
        activateBang(bangTanBinhLoi[2], false, null);

        // Maps a doubled co value to a child position. For co 2 the index is 4 and the result is
        // (4-1)*2+1 = 7; with dataChildCount 6, 7 exceeds 5, so the result is 0.
        int getIndex(int index, int? rank){
            if(rank == null) return 0;
            int indexTemp = ((index - 1) * 2 + 1 );
            if(indexTemp > dataChildCount - 1) return 0;
            return indexTemp;
        }
        //hoa
        int rankHoa = 0;
        int rankThuy = 0;
        int rankLoi = 0;  
        
        // co[0] picks the table (1 to 3 gives list index 0 to 2). The entry's table is hidden in
        // all three elements, then shown in its own element, given by he, only if that element is
        // the expanded one; with heIndex -1 none is shown. The counters count entries per element.
        foreach (var item in DataAlls[rankingState])
        {

            activateBang(bangTanBinhHoa[(int)item.co[0]-1], false, getIndex(item.co[0] * 2, rankHoa));
            activateBang(bangTanBinhThuy[(int)item.co[0]-1], false, getIndex(item.co[0] * 2, rankThuy));
            activateBang(bangTanBinhLoi[(int)item.co[0]-1], false, getIndex(item.co[0] * 2, rankLoi));

            switch(item.he) {
                case 0: activateBang(bangTanBinhHoa[(int)item.co[0]-1], heIndex == 0, getIndex(item.co[0] * 2, rankHoa)); rankHoa++; break;
                case 1: activateBang(bangTanBinhThuy[(int)item.co[0]-1], heIndex == 1 ,getIndex(item.co[0] * 2, rankThuy)); rankThuy++; break;
                case 2: activateBang(bangTanBinhLoi[(int)item.co[0]-1], heIndex == 2 ,getIndex(item.co[0] * 2, rankLoi));rankLoi++; break;
            }
        }

    _expandedTanBinhHe = heIndex;
        // Forces the layout to be computed now, so the content size matches the children just
        // toggled instead of updating on a later frame.
        RebuildTanBinhContentLayout();
    }

    private void AnimateTanBinhBang(GameObject go, bool show, bool animate, float delay)
    {
    }

    private void RebuildTanBinhContentLayout()
    {
        LayoutRebuilder.ForceRebuildLayoutImmediate(contentDuaTopTanBinh);
    }


    public void Onclick_ShowTabSKCoHon(int id)
    {
    }

    private void SetTenCotNguoiChoi()
    {
    }

    private void SetTenCotGiaToc()
    {
    }

    /// <summary>
    /// The element tab's boards in the order of their ranking states (fire, water, lightning, all).
    /// </summary>
    public void Onclick_ShowTabHe(int id)
    {
        ActiveAllBtnTabHe();
        // id is added to LEVEL_HOA, so ids 0 to 3 reach four consecutive ranking states.
        Onclick_ShowTab((int)RankingState.LEVEL_HOA + id);
    }

    public void OnclickSelectBtnTabHe(Button button1)
    {
    }

    public void Onclick_ShowTabGiaToc(int id)
    {
    }

    /// <summary>
    /// The tab's boards in the order of their ranking states, the week's first.
    /// </summary>
    public void Onclick_ShowTabDauTruong(int id)
    {
        ActiveAllBtnTabDauTruong();
        Onclick_ShowTab((int)RankingState.TOP_DAU_TRUONG_NG_WEEK + id);
    }

    /// <summary>
    /// The tab's boards in the order of their ranking states, the week's first.
    /// </summary>
    public void Onclick_ShowTabNhiDong(int id)
    {
        ActiveAllBtnTabNhiDong();
        Onclick_ShowTab((int)RankingState.TOP_NHI_DONG_WEEK + id);
    }

    /// <summary>
    /// The tab's boards in the order of their ranking states, the week's first.
    /// </summary>
    public void Onclick_ShowTabNgoaiHang(int id)
    {
        ActiveAllBtnTabNgoaiHang();
        Onclick_ShowTab((int)RankingState.TOP_NGOAI_HANG_WEEK + id);
    }

    public void Onclick_ShowTabCapDo(int id)
    {
        ActiveAllBtnTabCapDo();
        // Like the element tab, the level tab's id is an offset from AllCapDo in the ranking enum.
        Onclick_ShowTab((int)RankingState.AllCapDo + id);
    }

    public void Onclick_ShowTabSanBoss(int id)
    {
    }

    public void Onclick_ShowTabTanBinh(int id)
    {
    }

    public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
        // The scroller hands back a recycled or new instance of the prefab, which is then filled
        // with this row's data.
        RankingItem cellView = scroller.GetCellView(cellViewPrefab) as RankingItem;
        // Each row receives the current state and the UiManager as well as its RankPB.
        cellView.LoadData(_dataPlayer[dataIndex], rankingState, uiManager);
        return cellView;
    }

    public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
    {
        // Every row has a fixed height of 180, whatever its data.
        return 180f;
    }

    public int GetNumberOfCells(EnhancedScroller scroller)
    {
        List<RankPB> value;
        // TryGetValue leaves value null when the state has no board yet, so the scroller shows
        // zero rows instead of throwing.
        this.DataAlls.TryGetValue(this.rankingState,out value);
        bool flag = value != null;
        int result;
        if (flag)
        {
            result = value.Count;
        }
        else
        {
            result = 0;
        }
        return result;
    }

    public static void ChonBangDuaTop(int option)
    {
    }

    public PopupRanking()
    {
        // The dictionaries are created when the object is constructed, before Init or any server
        // response can use them.
        this.DataAlls = new Dictionary<RankingState, List<RankPB>>();
        this.DataTimes = new Dictionary<RankingState, long>();
    }
}
