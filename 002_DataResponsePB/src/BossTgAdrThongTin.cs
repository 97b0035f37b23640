/*
 * Info panel for the advent boss: it loops the boss idle animation and keeps a set of item slots,
 * the last killer text and the time left in the current boss window up to date. Init runs Setup,
 * fills gifId from GameManager's event boss ids, binds the join button and sets
 * BossStargGuardian.isADBossJoinWar. FixedUpdate refreshes the slots and texts about once a
 * second. The refresh reads the static BossStargGuardian.resRaidPhobanData and bossAdvent, so the
 * panel shows whatever those shared values hold when it ticks.
 */
using System;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using DataResponsePB;
using DG.Tweening;
using Newtonsoft.Json;
using Spine.Unity;
using Spine;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Button = UnityEngine.UI.Button;
using Image = UnityEngine.UI.Image;

public class BossTgAdrThongTin : PopupBase
{
    /// <summary>
    /// Info ids taken from gifOfOrderData, one per event boss id; entry i drives itemSlotUI[i], so
    /// the slot array needs at least as many slots as this list has entries.
    /// </summary>
    [SerializeField] private List<int> gifId = new List<int>();
    [SerializeField] private ItemSlotUI[] itemSlotUI;
    [SerializeField] private TextMeshProUGUI txtStatus;
    [SerializeField] private TextMeshProUGUI txtLastKill;
    [SerializeField] private TextMeshProUGUI txtTopDamage;
    [SerializeField] private TextMeshProUGUI txtTimeRemain;
    [SerializeField] private Button btnJoin;
    private TypeBattle curentPhoBanActionState;
    /// <summary>
    /// Seconds accumulated since the last refresh; it is reset to 0 once it reaches 1.
    /// </summary>
    private float timeCount;
    [SerializeField] private SkeletonGraphic spineMainChar;

    

    
    
    public override void Close()
    {
        StopAllCoroutines();
        gameObject.SetActive(false);
    }

    public override void Dispose()
    {
    }

    private void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime returns the fixed timestep, so at the default 0.02 s
        // about 50 ticks make one refresh.
        timeCount += Time.deltaTime;
        if (gameObject.activeInHierarchy)
        {
           
            if (timeCount >= 1)
            {
                timeCount = 0;
       
            
                // Every slot is set up again from gifOfOrderData on each refresh, not only once.
                for (int i = 0; i < gifId.Count; i++)
                {
                    itemSlotUI[i].Setup(GameManager.Instance.gifOfOrderData.Get(gifId[i]));
                }

                // An empty killer name shows a dash after the translated label, as "label: -"; a
                // null name leaves the previous text in place.
                if (BossStargGuardian.resRaidPhobanData.lastKillerBoss != null)
                {
                     
                    txtLastKill.text =  string.IsNullOrEmpty(BossStargGuardian.resRaidPhobanData.lastKillerBoss) ? string.Format("{0}: {1}",I2.Loc.LocalizationManager.GetTranslation("last_boss"),"-"): string.Format("{0}: {1}", I2.Loc.LocalizationManager.GetTranslation("last_boss"), BossStargGuardian.resRaidPhobanData.lastKillerBoss);
                }
           
                // Time left is the start of the bossAdvent entry picked by cache1.chanceId, plus
                // totalTime days, minus the current UTC time, in milliseconds. For example, a
                // start 2 days ago with totalTime 3 leaves about 86,400,000 ms. chanceId is used
                // directly as an index, so it must fall within bossAdvent.
                if (BossStargGuardian.bossAdvent!= null && BossStargGuardian.bossAdvent.Count>0 &&  BossStargGuardian.resRaidPhobanData.cache1!=null)
                {
                    long remain = (long)((BossStargGuardian.bossAdvent[(int)BossStargGuardian.resRaidPhobanData.cache1.chanceId].timeStart.AddDays(BossStargGuardian.bossAdvent[(int)BossStargGuardian.resRaidPhobanData.cache1.chanceId].totalTime) - DateTime.UtcNow).TotalMilliseconds);
                    
                    
                    txtTimeRemain.text =Utils.GetTextEventTime(I2.Loc.LocalizationManager.GetTranslation("remain_time"), remain);
                }
            
            }
        }
        
        
        
    }

    public override void Init(UiManager _uiManager)
    {
        base.Init(_uiManager);
        // Setup runs on the Unity main thread.
        Setup();
        // Adds one gifId entry per event boss id, in order; each further Init appends more entries
        // to the same list.
        foreach (int t in GameManager.Instance.eventBossId)
        {
            gifId.Add(GameManager.Instance.gifOfOrderData.Get(t).infoId);
            
        }

        // Listeners are cleared first, so repeated Init calls leave exactly one join handler.
        btnJoin.onClick.RemoveAllListeners();
     
        btnJoin.onClick.AddListener(Onclick_JoinSanBoss);

        BossStargGuardian.isADBossJoinWar = true;
    }

    private void Onclick_JoinSanBoss()
    {
        AudioManager.Instance.PlayClickUI();
        uiManager.CloseAllPopup();
    }

    
    public override void Show()
    {
        // When active, the panel is closed, the background hidden and all popups closed; when
        // inactive, it stays inactive and the method returns at once.
        if(gameObject.activeInHierarchy)
        {
            Close();
        }
        else
        {
            gameObject.SetActive(false);
            return;
        }
 
        VisibleBg(false);
        
        uiManager.CloseAllPopup();

    }

   

    /// <summary>
    /// Stores the battle type and activates the panel directly, without the close-and-return logic
    /// of the parameterless Show.
    /// </summary>
    public void Show(TypeBattle phoBanActionState)
    {
        curentPhoBanActionState = phoBanActionState;
        this.gameObject.SetActive(true);
    }

    public void Setup(params object[] args)
    {
        {
            var node = spineMainChar.AnimationState.SetAnimation(0,"Bos_s3_idle",true);
        }
        
        // The skeleton's material is replaced only when the local boss texture arrives in the
        // callback, so until then it keeps its previous material.
        LoadPrefab.Instance.GetRawImageLocal(
            Utils.IMAGE_SOURCE_LOCAL(GameManager.KEY_BOSS_AD_VENT), _tex =>
            {
                spineMainChar.material= Utils.CreateMaterialCacheFromData(_tex);
                
                
                
            });
    }

    
}
