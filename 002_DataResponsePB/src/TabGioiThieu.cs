/*
 * Drives the referral tab. It shows the player's referral code and ID, lets the player enter an
 * inviter code, and lists HoaHongChildPB entries in an EnhancedScroller. Init wires the buttons
 * and subscribes SetUpListHoaHong and SetUpCurHoaHong to GameManager updates, which Dispose
 * removes again. Show requests DATA_HOA_HONG from the server and starts from an empty list until
 * that data comes back through the subscription. The scroller then asks this class for the cell
 * count, a fixed cell size and recycled cell views.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using DataResponsePB;
using TMPro;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using Button = UnityEngine.UI.Button;
using Debug = UnityEngine.Debug;
using EnhancedUI.EnhancedScroller;


public class TabGioiThieu : PopupBase,IEnhancedScrollerDelegate {
    [SerializeField]
    private TMP_InputField codeInput;
    [SerializeField]
    private Button btnCopy;
    [SerializeField]
    private Button btnGift;
    [SerializeField]
    private TMP_Text fakeIDPlayer;
    [SerializeField]
    private TMP_Text soduHienTai;
    [SerializeField]
    private TMP_Text tongHoaHong;
    [SerializeField]
    private Button rutKC;

    [SerializeField]
    private GameObject chuaNhapMa;
    [SerializeField]
    private GameObject daNhapMa;

    [SerializeField]
    private TMP_Text maDaNhap;

    /// <summary>
    /// Set from GameManager.GetMyId on every Show.
    /// </summary>
    private long fakeId = 0;


    [SerializeField] private RectTransform content;
    [SerializeField] private ItemHoaHongGioiThieu objClone;
    private List<ItemHoaHongGioiThieu> listClone;
    
    public EnhancedScroller _scroller;
    [SerializeField] private Animator animator;
    /// <summary>
    /// Rows in display order, created by SetUpListHoaHong and read by the scroller callbacks, so it
    /// is null until the first SetUpListHoaHong call.
    /// </summary>
    private EnhancedUI.SmallList<HoaHongChildPB> _data;
    
    
    private void Start(){
    }

    public override void Close(){
        animator.SetTrigger("OUT");
        StartCoroutine(WaitOut());
    }

    /// <summary>
    /// Hides the tab on the frame after the OUT trigger is set.
    /// </summary>
    private System.Collections.IEnumerator WaitOut(){
        yield return null;
        gameObject.SetActive(false);
    }

    private System.Collections.IEnumerator WaitTime(float seconds, System.Action action){
        yield return new WaitForSeconds(seconds);
        action();
    }

    public override void Dispose(){
        GameManager.Instance.RemoveSub_UpdateDataHoaHong(SetUpListHoaHong);
        GameManager.Instance.RemoveSub_UpdateCurHoaHong(SetUpCurHoaHong);
        btnCopy.onClick.RemoveAllListeners();
        btnGift.onClick.RemoveAllListeners();
        
        rutKC.onClick.RemoveAllListeners();
    }

    public override void Init(UiManager _uiManager){
        base.Init(_uiManager);

        chuaNhapMa.gameObject.SetActive(true);
        daNhapMa.gameObject.SetActive(false);
           
        // Listeners are cleared before being added, so calling Init again does not stack duplicate
        // handlers.
        btnCopy.onClick.RemoveAllListeners();
        btnGift.onClick.RemoveAllListeners();
        
        rutKC.onClick.RemoveAllListeners();
        _scroller.Delegate = this;
        
        
        btnCopy.onClick.AddListener(CopyfakeId);
        btnGift.onClick.AddListener(OnCLick_NhanKCNhapMa);
        rutKC.onClick.AddListener(OnClick_RutKCHoaHong);
        GameManager.Instance.AddSub_UpdateDataHoaHong(SetUpListHoaHong);
        GameManager.Instance.AddSub_UpdateCurHoaHong(SetUpCurHoaHong);
    }

    public override void Show(){
        CanvasNotice.Instance.OpenLoad();
        NetworkManager.Instance.SendOut(NetworkManager.GameServerTarget, CMDClient.DATA_HOA_HONG);
            
        // The code field shows the player's own referralCode, and the copy button copies this
        // field.
        codeInput.text = CacheDataJALRITRO.DataPlayer.referralCode;
        
        fakeIDPlayer.text = "ID: " + GameManager.Instance.GetMyId();
        fakeId = GameManager.Instance.GetMyId();
        
        gameObject.SetActive(true);
        animator.SetTrigger("IN");

        // daNhapMa is hidden first and shown again only when an inviter is stored; chuaNhapMa is
        // only ever turned off here and relies on Init having shown it.
        daNhapMa.SetActive(false);
        //kiem tra da nhap ref hay chua
        if (!string.IsNullOrEmpty(CacheDataJALRITRO.DataPlayer.inviter)){
            chuaNhapMa.SetActive(false);
            daNhapMa.SetActive(true);
            maDaNhap.text = "Mã " + CacheDataJALRITRO.DataPlayer.inviter + "\ncủa bạn sẽ được hoa hồng\nchi tiêu trong game của bạn!";
        }

        // An empty placeholder clears the list and closes the loading overlay at once; the real
        // entries arrive later through the GameManager subscription.
        HoaHongDataPB pb = new HoaHongDataPB();
        pb.currentValue = 0;
        pb.listDatas.Clear();

        SetUpListHoaHong(pb);
    }

    
    public void OnClick_CheckIdPlayer(){
        
    }

    public void ShowPlayerName(string name){
        fakeIDPlayer.text = "ID: " + GameManager.Instance.GetMyId() + "\nTên: " + name;
        
    }

    private void CopyfakeId(){
        GUIUtility.systemCopyBuffer = codeInput.text;
        CanvasNotice.Instance.ShowTextNotice("Đã sao chép code!");
        
    }
    

    private void OnClick_RutKCHoaHong(){
       
    }

    private void OnCLick_NhanKCNhapMa(){
        // Checks run in order: empty input is ignored silently, a code absent from listReferral is
        // rejected, and the player's own referralCode is rejected.
        if (string.IsNullOrEmpty(codeInput.text)){
            return;
        }
        
        if (!CacheDataJALRITRO.DataPlayer.listReferral.Contains(codeInput.text)){
            CanvasNotice.Instance.ShowTextNotice("Mã không đúng, \nvui lòng thử lại!");
            return;
        }
        if (codeInput.text==CacheDataJALRITRO.DataPlayer.referralCode){
            CanvasNotice.Instance.ShowTextNotice("Bạn không thể nhập\n mã của chính mình!");
            return;
        }
        CanvasNotice.Instance.OpenLoad();
        // After a 0.5 s delay the code is sent, then the inner action runs immediately in the same
        // call. A retcode of -1 in the cached ResponseLogPB shows its retMsg, any other value
        // shows success, and HoaHong data is requested again.
        StartCoroutine(WaitTime((float) 0.5,
            () => {
          NetworkManager.Instance.SendOut(new PBString { Value = codeInput.text }, NetworkManager.GameServerTarget, CMDClient.MAKE_REF_CODE);
          ((Action)(() => {
                CanvasNotice.Instance.CloseLoad();
                if (CacheDataJALRITRO.ResponseLogPB.retcode == -1){
                    CanvasNotice.Instance.ShowTextNotice(CacheDataJALRITRO.ResponseLogPB.retMsg);
                }
                else{
                    CanvasNotice.Instance.ShowTextNotice("Nhận code thành công");      
                }
                NetworkManager.Instance.SendOut(NetworkManager.GameServerTarget, CMDClient.DATA_HOA_HONG);
          }))();
            }));

    }
    
    //data hoa hồng gioi thieu 
    public void SetUpListHoaHong(HoaHongDataPB pb){
        CanvasNotice.Instance.CloseLoad();
        tongHoaHong.text = Utils.FormatNumber(pb.currentValue);

        List<HoaHongChildPB> listData = pb.listDatas;
        
        // Entries are sorted by ascending expireTime2 before being copied into the scroller list.
        listData = listData.OrderBy(x => x.expireTime2).ToList();
      
        // tien hanh sort ngay  nhan hoa
        _data = new EnhancedUI.SmallList<HoaHongChildPB>();
        for (int i = 0; i < listData.Count; i++){
            _data.Add(listData[i]);
        }

        int length = pb.listDatas.Count;
        
        // The scroller is always cleared but only reloaded when entries exist, so an empty
        // response leaves it blank.
        _scroller.ClearAll();
        if (length > 0)
        {
            _scroller.ReloadData();
   
        }
    }
    

    public void SetUpCurHoaHong(long value)
    {
        tongHoaHong.text = Utils.FormatNumber(value); 
    }

    #region EnhancedScroll API

    public int GetNumberOfCells(EnhancedUI.EnhancedScroller.EnhancedScroller scroller)
    {
        return _data.Count;
    }

    public float GetCellViewSize(EnhancedUI.EnhancedScroller.EnhancedScroller scroller, int dataIndex)
    {
        // Every cell has the same fixed size of 450.
        return 450;
    }

    public EnhancedScrollerCellView GetCellView(EnhancedUI.EnhancedScroller.EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
        // Takes a recycled or new view of the objClone prefab and gives it a 1-based position, so
        // the first entry is shown as 1.
        var item = scroller.GetCellView(objClone);
        ItemHoaHongGioiThieu cellView = (ItemHoaHongGioiThieu)item;
        cellView.uiManager = uiManager;
        cellView.Init(dataIndex + 1, _data[dataIndex]);
        return item;
    }

    #endregion
}
