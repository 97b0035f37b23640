/*
 * Runs the online-time reward tab. The UiManager pushes server data into Data, which fills the
 * reward rows, caches the timing values in CacheDataJALRITRO.SetPhucLoi and enables this
 * component. FixedUpdate then counts down to TimeExpire and refreshes the countdown and each row's
 * time label. When the countdown passes, it resets the cache, asks GameManager for fresh data and
 * disables itself until the next Data call.
 */
using System;
using System.Collections.Generic;
using DataResponsePB;
using TMPro;
using UnityEngine;

public class PhucLoiOnl : PopupBase {
    [SerializeField]
    private Animator animator;

    [SerializeField]
    private ItemPhucLoiOnl[] itemPhucLoiOnls;

    private List<PhucLoiOnl_Json> phucLoiOnl_Jsons;

    [SerializeField]
    private TextMeshProUGUI txtTime;
    
    private DateTime currentTime1;

    private float timeOnl;

    private void Awake() {
        // Local reward config; updateTime reads one entry per row, so it needs at least as many
        // entries as itemPhucLoiOnls.
        phucLoiOnl_Jsons = SDK_Manager.Instance.LoadData("PhucLoiOnl_Json.json",phucLoiOnl_Jsons);
    }
    public override void Close(){
        animator.SetTrigger("OUT");
        StartCoroutine(WaitOut());
    }

    /// <summary>
    /// Hides the popup on the frame after the OUT trigger is set.
    /// </summary>
    private System.Collections.IEnumerator WaitOut(){
        yield return null;
        gameObject.SetActive(false);
    }

    public override void Dispose(){
        uiManager.RemoveHandlePhucLoiOnl(Data);
        
    }

    public override void Init(UiManager _uiManager){
        base.Init(_uiManager);
        uiManager.AddHandlePhucLoiOnl(Data);
    }

    public override void Show(){
        // Resets the cooldown only when settime is 1 and then sets it to 2, so later opens keep
        // the running countdown.
        if (SDK_Manager.Instance.settime==1){
            SDK_Manager.Instance.settime=2;
            SetCooldownTimeResert();
        }

        UiManager.Instance.CallReddotNotice();
        
        if(animator!=null){
            Debug.Log("Check Open");
            animator.SetTrigger("IN");
            
        }
    }
    
    public void SetCooldownTimeResert(){
        CacheDataJALRITRO.SetPhucLoi.TimeExpire = CacheDataJALRITRO.SetPhucLoi.cooldown + Utilities.getTimeNow(2);
    }

    private void FixedUpdate() {
       
        var timeNow = Utilities.getTimeNow(2);
        if (timeNow > CacheDataJALRITRO.SetPhucLoi.TimeExpire){
            updateTime((int)0);
            CacheDataJALRITRO.SetPhucLoi.Reset();
            GameManager.Instance.GetDataTimeOnline();
            this.enabled = false;
            return;
        }
        
        // Remaining time is truncated to whole seconds and shown as mm:ss, so 125 reads 02:05;
        // only the minute and second parts appear, so 3725 also reads 02:05.
        int num = (int) ((CacheDataJALRITRO.SetPhucLoi.TimeExpire-timeNow));
        updateTime(num);
    }

    public void Data(PhucLoiDataPB phucLoiDataPB){
        for (int i = 0; i < phucLoiDataPB.milestones.Count; i++){
            MilestonesPhucLoiPB milestone = phucLoiDataPB.milestones[i];
            
            // Rows are filled by milestone index, so the server must send no more milestones than
            // there are rows.
            itemPhucLoiOnls[i].Setup(milestone.itemId,milestone.itemValue,milestone.time);
            itemPhucLoiOnls[i].SetCollect(phucLoiDataPB.listGiftReceiveds);
            
        }


        CacheDataJALRITRO.SetPhucLoi.devicesPB = phucLoiDataPB.devicesPB;
        CacheDataJALRITRO.SetPhucLoi.colectedIndexs = phucLoiDataPB.listGiftReceiveds;
        // Server times arrive in milliseconds and are stored in seconds: a timeOnline of 90500
        // becomes 90.
        CacheDataJALRITRO.SetPhucLoi.totalTimePlayed = (int)phucLoiDataPB.timeOnline/1000;
        CacheDataJALRITRO.SetPhucLoi.cooldown = phucLoiDataPB.cooldown/1000;
        CacheDataJALRITRO.SetPhucLoi.Time = phucLoiDataPB.newbieFreeCoolDown/1000;

        
        this.enabled = true;
    }
    private void updateTime(int _time) {
        txtTime.text = string.Format("{0:mm\\:ss}", TimeSpan.FromSeconds(_time));
        for (int i = 0; i < itemPhucLoiOnls.Length; i++)
        {
            // Each row shows total played seconds minus its configured time; with 300 played and a
            // config time of 600, the row gets -300.
            itemPhucLoiOnls[i].SetTime((int)(CacheDataJALRITRO.SetPhucLoi.totalTimePlayed - phucLoiOnl_Jsons[i].time));
        }
    }
    
  
}

public class PhucLoiOnl_Json {
 public int time;
 public int idItem;
 public int valueItem;
}
