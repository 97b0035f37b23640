/*
 * Builds a weekly promotion tab from inspector-placed PackBuyItem templates. Show checks once a
 * second until the first day is complete, then calls SetupGif. SetupGif destroys the copies from
 * the previous build, starts template 4's countdown from the first TimeGiftTuan value, fills
 * templates 0 to 3 from the VIP data, and instantiates one prefab copy of each. FixedUpdate ticks
 * the shared time field down into whichever label txtTime points to. UpdateGoiHoTro repeats the
 * rebuild with the currentGiftJson entries and the data from getGiftPB.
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


/// <summary>
/// Weekly promotion tab: one countdown pack at index 4 plus four packs rebuilt from a list of
/// template packs.
/// </summary>
public class TabKhuyenMaiTuan : PopupBase
{
    /// <summary>
    /// Stays null until a build assigns a pack's LbCountTime, and FixedUpdate does nothing while it
    /// is null.
    /// </summary>
    [SerializeField] private TextMeshProUGUI txtTime;
    /// <summary>
    /// Seconds left: the stored end time minus getTimeNow(2).
    /// </summary>
    public float time;
    /// <summary>
    /// Indices 0 to 4 are read, so at least five templates are needed.
    /// </summary>
    [SerializeField] private List<PackBuyItem> goiHoTroNgayJsons;
    /// <summary>
    /// Holds the packs of the last build: template references plus instantiated copies.
    /// </summary>
    [SerializeField] private List<PackBuyItem> packBuyItems;
    [SerializeField] private PackBuyItem packbuyitemPrefabs;
    [SerializeField] private Transform ContenPack;
    /// <summary>
    /// The last entry gets the countdown, and entries 0 to 3 feed the copies.
    /// </summary>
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

    private void FixedUpdate()
    {
        if(txtTime == null) return;
        // Inside FixedUpdate, Time.deltaTime returns the fixed step, so time falls by one per
        // second; the label shows it cut to whole seconds.
        time -= Time.deltaTime;
        txtTime.text = Utilities.ConvertIntToTimeStringTimeOnl((int)time);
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
        
            // Only copies from the previous build are destroyed; templates in the list are kept.
            foreach (var pack in packBuyItems)
            {
                if (goiHoTroNgayJsons.Contains(pack)) continue;
                Destroy(pack.gameObject);
            }

            packBuyItems.Clear();
        
        
            var giftPB = CElechargeFB.Instance.vipDataPB;
        
            // Only the first TimeGiftTuan value is read; with no values, tong stays 0 and no
            // countdown starts.
            var num = GameManager.Instance.TimeGiftTuan.Values.ToList();
            long tong = 0;
            if (num.Count > 0)
                tong = num[0] - Utilities.getTimeNow(2);

            txtTime = goiHoTroNgayJsons[4].LbCountTime;
            time = tong;
        
            if (time > 0)
            {
                goiHoTroNgayJsons[4].StartTime(time);
            }
           
            // The level shown is one past the VIP cycle, so cycle 2 shows 3.
            goiHoTroNgayJsons[4].level = (giftPB.Cycle) + 1;
            goiHoTroNgayJsons[4].SetupUIVIP();
            goiHoTroNgayJsons[1].numTypeItem.sprite = ResourceManager.IconItem("10");
            // These labels read goiHoTroNgayJsons[0].num before the line further down sets it to
            // 2,000,000, so they show the value left from the inspector or the last build.
            goiHoTroNgayJsons[3].currentLevelGift.text = ($"MốC giá\r\n{goiHoTroNgayJsons[0].num}");
            goiHoTroNgayJsons[1].LbTitleCoin.text = ("Tối thiểu\r\n" + Utils.NumZeroToK(goiHoTroNgayJsons[0].num) + "K");
            goiHoTroNgayJsons[1].textTemHang.text = goiHoTroNgayJsons[0].LbContenIn4Hang.text;
            goiHoTroNgayJsons[2].numTypeItem.sprite = ResourceManager.IconItem("10");
          
            // The template entries themselves are added before being overwritten below; the first
            // loop skips their GameObjects on the next rebuild.
            packBuyItems.Add(goiHoTroNgayJsons[1]);
            packBuyItems.Add(goiHoTroNgayJsons[0]);
            packBuyItems.Add(goiHoTroNgayJsons[3]);
            packBuyItems.Add(goiHoTroNgayJsons[2]);
            goiHoTroNgayJsons[0].icon_Name.sprite= goiHoTroNgayJsons[0].listIcon_Chest[0];
            goiHoTroNgayJsons[0].num = 2000000;
            goiHoTroNgayJsons[0].price = 200000;
            // TargetValue is parsed to long and then cut to int; Convert.ToInt32 throws
            // OverflowException beyond int range.
            int num2 = Convert.ToInt32(Utilities.GetLong(giftPB.TargetValue));
            // A target of 5,000,000 gives 5,000,000 - 2,000,000 = 3,000,000 for pack 1.
            goiHoTroNgayJsons[1].numItem =num2 - goiHoTroNgayJsons[0].num;
            goiHoTroNgayJsons[1].item = 10;
            goiHoTroNgayJsons[1].buttonValue = num2;
            goiHoTroNgayJsons[1].valueType = giftPB.value_type;
            goiHoTroNgayJsons[1].numItemUI.SetText(goiHoTroNgayJsons[1].numItem.ToString());
            goiHoTroNgayJsons[2].item = 10;
            // Integer division drops partial millions: 5,000,000 gives 5 * 40 = 200, and 2,500,000
            // gives 2 * 40 = 80.
            goiHoTroNgayJsons[2].numItem = num2/1000000*40;
            goiHoTroNgayJsons[2].numItemUI.SetText(goiHoTroNgayJsons[2].numItem.ToString());
            goiHoTroNgayJsons[2].valueType = StringConfig.TYPE_ITEM;
            goiHoTroNgayJsons[2].buttonValue = 0;
            goiHoTroNgayJsons[3].valueType = giftPB.value_type;
            goiHoTroNgayJsons[3].currentLevelGift.text= ($"MốC giá\r\n{num2}");
            goiHoTroNgayJsons[0].numTypeItem.sprite = IG_Bet.sprite;



            // One prefab copy is made for each template 0 to 3, in order, and UiPackBuyItems fills
            // it from that template's fields.
            for (var i = 0; i < 4; i++)
            {
                var pack = Instantiate(packbuyitemPrefabs, ContenPack);
                pack.UiPackBuyItems(goiHoTroNgayJsons[i]);
                packBuyItems.Add(pack);
            }
        }

        StartCoroutine(IEM_Show());
    }

    public override void Show()
    {
        IEnumerator IE_Show()
        {
            // The build starts only once the first day is complete.
            while (!GameManager.Instance.IsCompleteFirstDay)
            {
                yield return new WaitForSeconds(1f);
            }

            SetupGif();
        }

        StartCoroutine(IE_Show());
    }


    public void UpdateGoiHoTro(DataResponsePB.PhucLoiDataPB phucLoiDataPB)
    {
        if (goiHoTroNgayJsons == null)
            goiHoTroNgayJsons = new List<PackBuyItem>();
        foreach (var pack in packBuyItems)
        {
            if (goiHoTroNgayJsons.Contains(pack)) continue;
            Destroy(pack.gameObject);
        }

        packBuyItems.Clear();

        // Gift data comes from getGiftPB instead of vipDataPB, and only template 0 of the
        // templates is written.
        var giftPB = CElechargeFB.Instance.getGiftPB();
        var num = GameManager.Instance.TimeGiftTuan.Values.ToList();
        long tong = 0;
        if (num.Count > 0)
            tong = num[0] - Utilities.getTimeNow(2);

        var nap = currentGiftJson.Count - 1;
        txtTime = currentGiftJson[nap].LbCountTime;
        time = tong;
      // Level is taken from NextLevel; when no time is left, TimeOut runs instead of StartTime.
      currentGiftJson[nap].level = giftPB.NextLevel;
        if (time > 0)
        {
            currentGiftJson[nap].StartTime(time);
        }
        else
        {
            currentGiftJson[nap].TimeOut();
        }

        // An inactive tab calls Show, which later runs SetupGif and builds the packs again.
        if (!gameObject.activeSelf)
        {
            Show();
        }

       
        currentGiftJson[1].numTypeItem.sprite = ResourceManager.IconItem("10");



        currentGiftJson[3].currentLevelGift.text = $"Mốc {giftPB.TargetValue} x\r\n{goiHoTroNgayJsons[0].num}";


        currentGiftJson[1].LbTitleCoin.text = ("Tối thiểu\r\n" + Utils.NumZeroToK(goiHoTroNgayJsons[0].num) + "K");
        currentGiftJson[1].textTemHang.text = goiHoTroNgayJsons[0].LbContenIn4Hang.text;
        currentGiftJson[2].numTypeItem.sprite = ResourceManager.IconItem("4");
        packBuyItems.Add(currentGiftJson[1]);
        packBuyItems.Add(goiHoTroNgayJsons[0]);
        packBuyItems.Add(currentGiftJson[3]);
        packBuyItems.Add(currentGiftJson[2]);
        goiHoTroNgayJsons[0].icon_Name.sprite= goiHoTroNgayJsons[0].listIcon_Chest[0];
        goiHoTroNgayJsons[0].num = 2000000;
        goiHoTroNgayJsons[0].price = 200000;
        int num2 = Convert.ToInt32(Utilities.GetLong(giftPB.TargetValue));
        currentGiftJson[1].numItem =num2 - goiHoTroNgayJsons[0].num;
        currentGiftJson[1].item = 10;
        currentGiftJson[1].buttonValue = num2;
        currentGiftJson[1].valueType = giftPB.value_type;
        currentGiftJson[1].numItemUI.SetText(currentGiftJson[1].numItem.ToString());
        currentGiftJson[2].item = 10;
        currentGiftJson[2].numItem = num2/1000000*40;
        currentGiftJson[2].valueType = StringConfig.TYPE_ITEM;
        currentGiftJson[2].buttonValue = 0;
        currentGiftJson[2].SetupUIGif();
        currentGiftJson[3].valueType = giftPB.value_type;
        currentGiftJson[3].currentLevelGift.text= ($"MốC giá\r\n{num2}");
        goiHoTroNgayJsons[0].numTypeItem.sprite = IG_Bet.sprite;



        // Copies come from currentGiftJson 0 to 3, so that list needs four entries plus the
        // countdown entry at its end.
        for (var i = 0; i < 4; i++)
        {
            var pack = Instantiate(packbuyitemPrefabs, ContenPack);
            pack.UiPackBuyItems(currentGiftJson[i]);
            packBuyItems.Add(pack);
        }
    }
}
