/*
 * Builds a top-up pack tab in the same way as the weekly tab, fed by GameManager.VipMain. Show
 * waits for the first day, then SetupGif destroys earlier copies, starts template 4's countdown,
 * fills templates 0 to 3 from the next VIP target, and instantiates a prefab copy of each.
 * UpdateGoiHoTro takes VIP data: when dataGet is 0 it hides this object and stops; otherwise it
 * refreshes currentGiftJson. In that refresh, template 0 takes the chest icon and target value of
 * the current VIP level.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DG.Tweening;
using DataResponsePB;
using UnityEngine.Events;

using TMPro;
using UnityEngine.UI;



public class TabNapDeTu : PopupBase
{
    [SerializeField] private TextMeshProUGUI txtTime;
    public float time;
    /// <summary>
    /// Indices 0 to 4 are read, so at least five templates are needed.
    /// </summary>
    [SerializeField] private List<PackBuyItem> goiHoTroNgayJsons;
    [SerializeField] private List<PackBuyItem> packBuyItems;
    [SerializeField] private PackBuyItem packbuyitemPrefabs;
    [SerializeField] private Transform ContenPack;
    [SerializeField] private List<PackBuyItem> currentGiftJson;
    [SerializeField] private Image IG_Bet;
    

   
    public override void Close()
    {
        base.Close();
    }

    /// <summary>The name of the fly-coin effect's event (as KhoBauBiThuat keeps it).</summary>
    private string eventFlyCoinName;

    public override void Dispose()
    {
    }

    public override void Init(UiManager _uiManager)
    {
        

        eventFlyCoinName = IA_Names.FlyCoinCelebrate;
    }

    public void SetupGif()
    {
        IEnumerator IEM_Show()
        {
            yield return new WaitForEndOfFrame();
    
            if (goiHoTroNgayJsons == null)
                goiHoTroNgayJsons = new List<PackBuyItem>();
            if (packBuyItems == null)
                packBuyItems = new List<PackBuyItem>();
        
            // Copies from the last build are destroyed first, so the clear below loses no live
            // objects.
            DestroyCreatedPacks();

            packBuyItems.Clear();

            // VipMain supplies Cycle, NextTargetValue and TargetValueType for this build.
            var giftPB = GameManager.Instance.VipMain;
        
            var num = GameManager.Instance.TimeGiftTuan.Values.ToList();
            long tong = 0;
            // tong is the end time minus now; 3,600 would put one hour on the countdown.
            if (num.Count > 0)
                tong = num[0] - Utilities.getTimeNow(2);

            txtTime =goiHoTroNgayJsons[4].LbCountTime;
            time = tong;
        
            if (time > 0)
            {
                goiHoTroNgayJsons[4].StartTime(time);
            }
           
            goiHoTroNgayJsons[4].level = (giftPB.Cycle) + 1;
            goiHoTroNgayJsons[4].SetupUIVIP();
            goiHoTroNgayJsons[1].numTypeItem.sprite = ResourceManager.IconItem("10");
            goiHoTroNgayJsons[3].currentLevelGift.text = ($"MốC giá\r\n{goiHoTroNgayJsons[0].num}");
            goiHoTroNgayJsons[1].LbTitleCoin.text = ("Tối thiểu\r\n" + Utils.NumZeroToK(goiHoTroNgayJsons[0].num) + "K");
            goiHoTroNgayJsons[1].textTemHang.text = goiHoTroNgayJsons[0].LbContenIn4Hang.text;
            goiHoTroNgayJsons[2].numTypeItem.sprite = ResourceManager.IconItem("10");
          
            packBuyItems.Add(goiHoTroNgayJsons[1]);
            packBuyItems.Add(goiHoTroNgayJsons[0]);
            packBuyItems.Add(goiHoTroNgayJsons[3]);
            packBuyItems.Add(goiHoTroNgayJsons[2]);
            goiHoTroNgayJsons[0].icon_Name.sprite= goiHoTroNgayJsons[0].listIcon_Chest[0];
            goiHoTroNgayJsons[0].num = 2000000;
            goiHoTroNgayJsons[0].price = 200000;
            // NextTargetValue is turned into a string and parsed back to long before the int
            // conversion.
            int num2 = Convert.ToInt32(Utilities.GetLong(""+giftPB.NextTargetValue));
            goiHoTroNgayJsons[1].numItem =num2 - goiHoTroNgayJsons[0].num;
            goiHoTroNgayJsons[1].item = 10;
            goiHoTroNgayJsons[1].buttonValue = num2;
            goiHoTroNgayJsons[1].valueType = giftPB.TargetValueType;
            goiHoTroNgayJsons[1].numItemUI.SetText(goiHoTroNgayJsons[1].numItem.ToString());
            goiHoTroNgayJsons[2].item = 10;
            // Gives 40 per full million of the next target, so 3,500,000 gives 120.
            goiHoTroNgayJsons[2].numItem = num2/1000000*40;
            goiHoTroNgayJsons[2].valueType = StringConfig.TYPE_ITEM;
            goiHoTroNgayJsons[2].buttonValue = 0;
            goiHoTroNgayJsons[3].valueType = giftPB.TargetValueType;
            goiHoTroNgayJsons[3].currentLevelGift.text= ($"MốC giá\r\n{num2}");
            goiHoTroNgayJsons[0].numTypeItem.sprite = IG_Bet.sprite;
        
        
        
            for (var i = 0; i < 4; i++)
            {
                var pack = Instantiate(packbuyitemPrefabs, ContenPack);
                pack.UiPackBuyItems(goiHoTroNgayJsons[i]);
                packBuyItems.Add(pack);
            }}
        StartCoroutine(IEM_Show());
    }
    public override void Show()
    {
        IEnumerator IE_Show()
        {
            while (!GameManager.Instance.IsCompleteFirstDay)
            {
                yield return new WaitForSeconds(1f);
            }

            SetupGif();
        }

        StartCoroutine(IE_Show());
    }

    private void DestroyCreatedPacks()
    {
        foreach (var pack in packBuyItems)
        {
            // Templates are skipped, so only the instantiated copies are destroyed.
            if (!goiHoTroNgayJsons.Contains(pack))
                Destroy(pack.gameObject);
        }
    }


   

    public void UpdateGoiHoTro(DataResponsePB.VipDataPB vipData)
    {
        if (goiHoTroNgayJsons == null)
            goiHoTroNgayJsons = new List<PackBuyItem>();

        // Destroys the instantiated packs, then clears the list.
        DestroyCreatedPacks();
        packBuyItems.Clear();

        var phucLoiSieuKhuyenMai = vipData;
        // A nonzero dataGet calls HideTabKhuyenMaiTuan(false); zero hides this object and returns
        // after the copies are already destroyed.
        if (phucLoiSieuKhuyenMai.dataGet != 0)
        {
            UiManager.Instance.HideTabKhuyenMaiTuan(false);
        }
        else
        {
            this.gameObject.SetActive(false);
            return;
        }

        var num = GameManager.Instance.TimeGiftTuan.Values.ToList();
        long tong = 0;
        if (num.Count > 0)
            tong = num[0] - Utilities.getTimeNow(2);

        var nap = currentGiftJson.Count - 1;
        txtTime = currentGiftJson[nap].LbCountTime;
        time = tong;
        currentGiftJson[nap].level =(int) vipData.Level;
        if (time > 0)
        {
            currentGiftJson[nap].StartTime(time);
        }
        else
        {
            currentGiftJson[nap].TimeOut();
        }

        // The tab is activated before Show, so Show's polling coroutine can start on an active
        // object.
        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
            Show();
        }

       
        currentGiftJson[1].numTypeItem.sprite = ResourceManager.IconItem("10");



        currentGiftJson[3].currentLevelGift.text = $"Mốc {vipData.NextTargetValue}\r\n{vipData.dataGet}";


        currentGiftJson[1].LbTitleCoin.text = ("Tối thiểu\r\n" + Utils.NumZeroToK(goiHoTroNgayJsons[0].num) + "K");
        currentGiftJson[1].textTemHang.text = goiHoTroNgayJsons[0].LbContenIn4Hang.text;
        currentGiftJson[2].numTypeItem.sprite = ResourceManager.IconItem("4");
        packBuyItems.Add(currentGiftJson[1]);
        packBuyItems.Add(goiHoTroNgayJsons[0]);
        packBuyItems.Add(currentGiftJson[3]);
        packBuyItems.Add(currentGiftJson[2]);
        // The icon index is vipData.Level, so listIcon_Chest needs more entries than the highest
        // level.
        goiHoTroNgayJsons[0].icon_Name.sprite= goiHoTroNgayJsons[0].listIcon_Chest[(int)vipData.Level];
        goiHoTroNgayJsons[0].num = (int)vipData.TargetValue;
        goiHoTroNgayJsons[0].price = 200000;
        int num2 = Convert.ToInt32(Utilities.GetLong(""+vipData.NextTargetValue));
        // Template 0 now holds the current target, so with a next target of 5,000,000 and a
        // current one of 3,000,000, pack 1 shows 2,000,000.
        currentGiftJson[1].numItem =num2 - goiHoTroNgayJsons[0].num;
        currentGiftJson[1].item = 10;
        // buttonValue keeps the full long NextTargetValue, while numItem uses the int-converted
        // num2.
        currentGiftJson[1].buttonValue =(long) vipData.NextTargetValue;
        currentGiftJson[1].valueType = (int)vipData.TargetValueType;
        currentGiftJson[1].numItemUI.SetText(currentGiftJson[1].numItem.ToString());
        currentGiftJson[2].item = 10;
        currentGiftJson[2].numItem = num2/1000000*40;
        currentGiftJson[2].valueType = (int)vipData.TargetValueType;
        currentGiftJson[2].buttonValue = 0;
        currentGiftJson[2].SetupUIGif();
        currentGiftJson[3].valueType =(int) vipData.TargetValueType;
        currentGiftJson[3].currentLevelGift.text= ($"MốC giá\r\n{num2}");
        goiHoTroNgayJsons[0].numTypeItem.sprite = IG_Bet.sprite;
    }
}
