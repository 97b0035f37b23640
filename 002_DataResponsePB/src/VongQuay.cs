/*
 * Runs a wheel-of-fortune popup: it turns server wheel data into sorted reward slots, charges for
 * one or ten rolls, and picks and shows the won reward locally. Setup plays the music, fills the
 * slots from GameManager's wheel data through UpdateDataVongQuay and wires the two roll buttons. A
 * roll goes through StartSpin, which calls sendSwallow for the cost and then sendFetchGift; on
 * success StartQuay draws a weighted random gift and fills the result slots. The pick is kept in
 * _targetSlotIndex, which StartSpineTarget and StartListSlot_Target hand to the slot animation.
 * The roll buttons are disabled while a roll plays and are re-enabled by timers, Close or Dispose.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Spine.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Popup that keeps the wheels parsed by UpdateDataVongQuay in _dataVongQuay. Every roll path reads
/// that list, so StartQuay needs it to have been filled first.
/// </summary>
public class VongQuay: PopupBase
{
    
    /// <summary>
    /// Id from the first ItmConfig entry. It is sent with each fetch, and StartQuay uses it to find
    /// the wheel whose id matches.
    /// </summary>
    private int idveQuay;
    /// <summary>
    /// Cost of one roll, parsed from the config Param. StartSpin multiplies it by the roll count.
    /// </summary>
    private long ValueVequay ;
    private string dataGif ;
    
    private string dataReward;
    private GiffVongQuay _giffConfig;
    [SerializeField] SpineSelectSlot spineSelectSlot;
    [SerializeField] TextMeshProUGUI txtValueRoll_1;
    [SerializeField] Button buttonRoll1;
    [SerializeField] TextMeshProUGUI txtValueRoll_10;
    [SerializeField] Button buttonRoll10;
    [SerializeField] TypeVongQuay typeVongQuay;
    private float currentGifRate =0 ;
    [SerializeField] private List<Image> fillbarlist;
    [SerializeField] List<ItemSlotUI> itemSlots;
    [SerializeField] List<ItemSlotUI> itemSlotsGiff;
    [SerializeField] List<Image> CollectGiff;
    [SerializeField] private TextMeshProUGUI txtJactPot;
    [SerializeField] private TextMeshProUGUI txtNumberRoll;
    [SerializeField] private List<Button> listbtnReward;
    [SerializeField] private List<Image> listImgReward;
    
    private long lastClickTimeVongQuay = 0;
    private const long COOLDOWN_MILISECONDS = 500;

    #region Wheel of fortune V2

    /// <summary>
    /// Slot index chosen by the last StartQuay draw, or -1 before any draw.
    /// </summary>
    private int _targetSlotIndex = -1;
    private Action _callbackOnFinish;
    private Coroutine _coroutineWheelOfFortune;
    /// <summary>
    /// The buttons are re-enabled before closing, so a roll that was cut short does not leave them
    /// disabled when the popup is shown again.
    /// </summary>
    public override void Close()
    {
        IntertacBtnRoll(true);
        base.Close();
    }

    public override void Dispose()
    {
        IntertacBtnRoll(true);
        base.Dispose();
    }

    public override void Init(UiManager _uiManager)
    {
        
        typeVongQuay = TypeVongQuay.Normal;
       
        base.Init(_uiManager);
    }
    private List<GiftsVongQuay> _dataVongQuay;
    private GiftsVongQuay selected;
    public void Setup()
    {
        // RalteRen games use their own minigame track.
        if (RalteRenManager.IsRalteRenGame())
        {
            AudioManager.Instance.PlayBgMusic(AudioManager.MUSIC_MINIGAME_VD);
        }
        else
        {
            AudioManager.Instance.PlayBgMusic(AudioManager.MUSIC_MINIGAME);
            
        }
        gameObject.SetActive(true);
        spineSelectSlot.Setup();
        // The pattern check covers both a null GameManager instance and missing wheel data.
        // Without data, the slots keep their previous contents.
        if (GameManager.Instance is {VongQuayData: not null}) {
           
            UpdateDataVongQuay(GameManager.Instance.VongQuayData);
            UpdateDataVongQuayDacBiet(GameManager.Instance.VongQuayData);
        }
         buttonRoll1.onClick.RemoveAllListeners();
         buttonRoll10.onClick.RemoveAllListeners();
         // The labels double as the roll counts the buttons send. CovertMocQua maps 1 to 1, and 10
         // lies outside its table, so it stays 10.
         txtValueRoll_1.text = "1";
         txtValueRoll_10.text = "10";

         var ticket1 = CovertMocQua(int.Parse(txtValueRoll_1.text));
         var ticket2 = CovertMocQua(int.Parse(txtValueRoll_10.text));
         txtValueRoll_1.text = ticket1.ToString();
         txtValueRoll_10.text = ticket2.ToString();
         // Both button icons use the item icon for the gift id that GameManager reports.
         var iconRoll = ResourceManager.IconItem(GameManager.Instance.GetGiftId().ToString());
         spineSelectSlot.SetButtonIcon1( iconRoll.name);
         spineSelectSlot.SetButtonIcon2( iconRoll.name);
         // 1 roll
         buttonRoll1.onClick.AddListener(() => SendRoll1(int.Parse(txtValueRoll_1.text)));
        
         // 10 roll
         buttonRoll10.onClick.AddListener(() => SendRoll(int.Parse(txtValueRoll_10.text)));
         
         Show();
    }

    /// <summary>
    /// Passes the item id on to every slot, but only when wheel data exists.
    /// </summary>
    public void UpdateValueItem(long id)
    {
        if (GameManager.Instance is { VongQuayData: not null }) {
            
            foreach (var it in itemSlots) {
                it.UpdateValueItem(id);
            }
        }
    }
    
    /// <summary>
    /// value: 1, 10
    /// </summary>
    public void StartSpin(int value, TypeVongQuay type)
    {
        
        // Zero or negative counts return before any request is sent.
        if (value <= 0)
        {
            return;
        }
        // The first request charges ValueVequay times the count; for example, a cost of 5 and 10
        // rolls sends 50. The gift fetch follows only if this request succeeds.
        ServiceApi.sendSwallow(
            (int)(ServiceApi.TypeSwallow.WHEEL_OF_FORTUNE),ValueVequay* value,
            (resCode, isSuccess) => {
                if (isSuccess)
                {
                  
                
                    // Resolves to type in either case, so the button's type is what gets sent.
                    var typesSelect = typeVongQuay == type ? typeVongQuay : type;
                    // Any count other than 1 is sent as 10.
                    var values = value == 1 ? 1 : 10;
                    ServiceApi.sendFetchGift((int)ServiceApi.TypeGiftId.WHEEL_OF_FORTUNE,idveQuay,
                        typesSelect.ToString(),values ,  JsonConvert.SerializeObject(""),(resCode, isSuccess, dataString, dataJson) => {
                            try
                            {
                               
                         
                                if (isSuccess)
                                {
                                    if (dataString != null)
                                    {
                                   
                                        
                                        // StartQuay draws the reward locally from _dataVongQuay;
                                        // it does not read dataString or dataJson.
                                        StartQuay(idveQuay, values);
                                    }
                                    else
                                    {
                                   
                                        StartQuay(idveQuay, values);
                                    }
                           
                                    // Keeps the buttons disabled for 2.5 s after a single roll and
                                    // for 3 s after ten.
                                    StartCoroutine(IntertacBtnRollTime(values== 1 ? 2.5f : 3f));

                                }
                                else
                                {
                         
                                    // On a failed fetch, 407 and 405 show their notices, and any
                                    // other code shows the returned text.
                                    switch (resCode)
                                    {
                                        case 407:
                                            CanvasNotice.Instance.ShowTextNotice("Not enough your Swallow");
                                            break;
                                        case 405:
                                            CanvasNotice.Instance.ShowTextNotice("Not enough your zenie");
                                            break;
                                        default:
                                            CanvasNotice.Instance.ShowTextNotice("error "+ dataString);

                                            break;
                                    }
                              
                                    
                                }
                            }
                            catch (Exception e)
                            {
                                // Exceptions in the callback, including those thrown by StartQuay,
                                // are logged and shown. The buttons are then re-enabled so the
                                // player can roll again.
                                Debug.LogError("[sendFetchGift] " + e.Message);
                                CanvasNotice.Instance.ShowTextNotice("error " + e.Message);
                                IntertacBtnRoll(true);
                           
                            }
                        });
                }
                else
                {
                 
                    // On a failed charge, 406 shows nothing, 405 shows the zenie notice, and other
                    // codes show the raw code.
                    switch (resCode) {
                        case 405:
                            CanvasNotice.Instance.ShowTextNotice("Not enough your zenie");
                            break;
                        case 406:
                            break;
                        default:
                            CanvasNotice.Instance.ShowTextNotice("error code"+ resCode);
                            break;
                    }
                }
            });
        
    }
    /// <summary>
    /// Stores the new roll cost and resets both labels to "1" and "10", which are the values the
    /// buttons parse when clicked.
    /// </summary>
    public void UpdateTxtValueItem(long value)
    {
        ValueVequay = value;
        var valueRoll = CovertMocQua(int.Parse(txtValueRoll_1.text));
        txtValueRoll_1.text = "1"; 
        txtValueRoll_10.text = "10";
     
    }

    private void IntertacBtnRoll(bool active)
    {
        // In RalteRen games both buttons stay interactable whatever active is.
        if (RalteRenManager.IsRalteRenGame())
        {
            buttonRoll1.interactable =    buttonRoll10.interactable  =  true;
            return;
        }
        buttonRoll1.interactable = active;
        buttonRoll10.interactable = active;
    }
    /// <summary>
    /// Timed lock on the buttons. StopAllCoroutines in StartSpineTarget cancels it, which leaves
    /// the re-enabling to DelayAction.
    /// </summary>
    IEnumerator  IntertacBtnRollTime(float time)
    {
        if (RalteRenManager.IsRalteRenGame())
        {
            yield return null;
            yield break;
        }
           
        buttonRoll1.interactable = false;
        buttonRoll10.interactable = false;
         yield return new  WaitForSeconds(time);
        buttonRoll1.interactable = true;
        buttonRoll10.interactable = true;
    }
    
    /// <summary>
    /// The ten-roll button uses the JackPot type, and the single roll uses the Normal type.
    /// </summary>
    private void SendRoll(int value) => StartSpin(value, TypeVongQuay.JackPot);
    private void SendRoll1(int value) => StartSpin(value, TypeVongQuay.Normal);
    public void UpdateDiamondJactPot(long diamond)
    {
        var checkDiamond =  Utils.FormatNumber(diamond);
        txtJactPot.text = checkDiamond;
    }
    public override void Show()
    {
      
       
        base.Show();
    }
 

    /// <summary>
    /// Rebuilds _dataVongQuay from the server data and binds each slot and its gift buttons. Any
    /// parse error is logged, and the remaining steps are skipped.
    /// </summary>
    public void UpdateDataVongQuay(DataResponsePB.VongQuayDataPB vongQuayDataPB)

    {
        try
        {
            idveQuay = vongQuayDataPB.ItmConfig[0].Id;
            var timve = vongQuayDataPB.ItmConfig[0].Param;
          
            // Param is split on "|" and then on ":", and the second field of the first part
            // becomes the roll cost; a Param of "a:5|b" gives 5.
            var timveInfo =  timve.Split("|");
            var timDatave =  timveInfo[0].Split(":");
        
            ValueVequay = long.Parse(timDatave[1]);
            //reload roll
            var ticket1 = CovertMocQua(int.Parse(txtValueRoll_1.text));
            var ticket2 = CovertMocQua(int.Parse(txtValueRoll_10.text));
            txtValueRoll_1.text = ticket1.ToString();
            txtValueRoll_10.text = ticket2.ToString();
            var listvongquay = vongQuayDataPB.Items;
            _dataVongQuay = new List<GiftsVongQuay>();
          
       
            for (int i = 0; i < listvongquay.Count; i++)
            {
          
                
               var info = new GiftsVongQuay();
               var canvongquay = listvongquay[i].SubItmsJson;
               
               // Each item's SubItmsJson must hold List_Giff, List_Others, LevelReq, ItemSub,
               // Type, Display and NumSub. A missing key throws and ends the whole rebuild through
               // the catch.
               var jsonDe = JObject.Parse(canvongquay); 
               var listRandom =  jsonDe["List_Giff"].ToObject<List<Gift>>();
               var lisrOther =  jsonDe["List_Others"].ToObject<List<Gift>>();
              
               
                info.listGiftRandom = listRandom;
            
              
               
               
               info.id = listvongquay[i].Id;
               info.name = listvongquay[i].Name;
               info.typeVongQuay = listvongquay[i].TypeItemReward;
               info.levelRequire = int.Parse( jsonDe["LevelReq"]!.ToString());
               info.itemSub = int.Parse( jsonDe["ItemSub"]!.ToString());
               info.type = int.Parse( jsonDe["Type"]!.ToString());
               info.nameVongQuay = jsonDe["Display"]!.ToString();
               info.numberSub = int.Parse(jsonDe["NumSub"]!.ToString());
               
               _dataVongQuay.Add(info);
         
            }
           

            // Sorted by level requirement, so slot i shows the i-th lowest wheel. Slots beyond the
            // wheel count are left untouched.
            _dataVongQuay = _dataVongQuay.OrderBy(x =>   x.levelRequire ).ToList();
            for (int i = 0; i < Mathf.Min(_dataVongQuay.Count, itemSlots.Count); i++)
            {
                var index = i;
                var checklevel = 1;
                var dataGane = _dataVongQuay[i];
                checklevel = dataGane.levelRequire;
                // A player below the requirement sees i + 1 instead of the requirement, so slot 0
                // shows 1.
                if ( GameManager.Instance.MyPlayerRef.GetMyProperties().PlayerLevel <  dataGane.levelRequire) {
                    checklevel = i + 1;
                }
            
                itemSlots[i].Init(_dataVongQuay[i], this, i,  checklevel);
                
                var listRandom = new List<Button>();
                // Wheels with up to nine gifts use the first button layout, and larger ones use
                // the second.
                listRandom = _dataVongQuay[i].listGiftRandom.Count <= 9
                    ? itemSlots[i].listButtonSlot1
                    : itemSlots[i].listButtonSlot2;
                
                
                for (int j = 0; j < listRandom.Count; j++)
                {
                    // Per-iteration copies of index and j let each listener open its own wheel's
                    // gift. The listener reads _dataVongQuay when clicked, so a later rebuild
                    // changes what it shows.
                    var id = j;
                    // Removing the old listeners first keeps repeated rebuilds from stacking
                    // handlers.
                    listRandom[j].onClick.RemoveAllListeners();
                    listRandom[j].onClick.AddListener(() =>
                    {
                        var itemViewInfo = new ItemViewInfo()
                        {
                            icon = _dataVongQuay[index].listGiftRandom[id].infoId.ToString() ,
                            id = _dataVongQuay[index].listGiftRandom[id].infoId,
                            level = 1 ,
                            numberValue =  _dataVongQuay[index].listGiftRandom[id].number,
                            type = 1
                        };
                        GameManager.Instance.uiManager.ShowFloatingItemPopUp(itemViewInfo);
                    });
                    
                }
              
            }
            // Resets the roll labels after the conversion done above.
            UpdateTxtValueItem(ValueVequay);
        }
        catch (Exception e)
        {
            Debug.LogError(e.Message);
        }
     
          
    }

    public void UpdateDataVongQuayDacBiet(DataResponsePB.VongQuayDataPB vongQuayDataPB)
    {
        try
        {
            // Needs a second ItmConfig entry and a VongQuayItemUI on the last slot; otherwise the
            // exception is logged.
            var config = vongQuayDataPB.ItmConfig[1];
            var listQuayDaccBiet = vongQuayDataPB.Items;
            var listContainerItem = itemSlots[itemSlots.Count - 1].transform.GetComponent<VongQuayItemUI>()._containerItem;

            for (int i = 0; i < listQuayDaccBiet.Count; i++)
            {
                var info = new GiftsVongQuay();

                var jsonDe = JObject.Parse(listQuayDaccBiet[i].SubItmsJson);


                info.listGiftRandom = jsonDe["List_Giff"].ToObject<List<Gift>>();

                if (listContainerItem.Length <= i)
                    continue;
            }
        }
        catch (Exception e)
        {
            Debug.LogError(e.Message);
        }
    }

    public void SetRate(float _value)
    {
        // Fills the bars left to right. With _value 2.5 and four bars, the fills are 1, 1, 0.5 and
        // 0.
        for (int i = 0; i < fillbarlist.Count; i++)
        {
            if (_value >= (i + 1))
            {
                fillbarlist[i].fillAmount = 1;
            }
            else
            {
                switch (_value - i)
                {
                    case > 1:
                        fillbarlist[i].fillAmount = 1;
                        break;
                    case < 0:
                        fillbarlist[i].fillAmount = 0;
                        break;
                    default:
                        fillbarlist[i].fillAmount = _value - i;
                        break;
                }
            
            }
        }
        // Stores the rate last shown.
        currentGifRate = _value;
    }

    public void OnClick_Collectreward(int value)
    {
    }
    /// <summary>
    /// Maps 1 to 4 onto 1, 3, 4 and 7, and returns any other input unchanged, so 2 gives 3 and 10
    /// gives 10.
    /// </summary>
    public int CovertMocQua(int input)
    {
        int[] array = { 1, 3, 4, 7 };
        return input >= 1 && input <= array.Length ? array[input -1] : input;
    }
    public void StartQuay(int id, int value)
    {
        Debug.LogError("StartQuay _dataVongQuay.Count: "+_dataVongQuay.Count + " -- id: "+id);
        // A missing id gives -1, and the index below then throws, which StartSpin's catch reports.
        var indexRandom = _dataVongQuay.FindIndex(x => x.id == id);
        Debug.LogError("StartQuay indexRandom: " + indexRandom);
        var listGift = _dataVongQuay[indexRandom].listGiftRandom;
        var checkVongQuay = _dataVongQuay[indexRandom].itemSub;

        // Builds cumulative weights; rates 5, 3 and 2 give 5, 8 and 10, with a total of 10.
        int totalRate = 0;
        List<int> cumulativeRates = new List<int>(); // Danh sách xác suất tích lũy
        GiffVongQuay listimage = null;

        // 1. Tạo danh sách xác suất tích lũy
        foreach (var item in listGift)
        {
            totalRate += item.rate;
            cumulativeRates.Add(totalRate);
        }
        Debug.LogError("StartQuay Count: " + totalRate + " -- listGiftRandom: " + JsonConvert.SerializeObject(cumulativeRates));
        
        // Shows one gift per slot, except the slot at the wheel's itemSub position, which shows
        // the gift at index 16 instead. The wheel therefore needs at least 17 gifts when itemSub
        // falls inside this loop.
        for (int i = 0; i < Mathf.Min(listGift.Count, itemSlots.Count - 1); i++)
        {
            var sloeID = i;
            if (i == checkVongQuay)
            {
                sloeID = 16;
            }

            itemSlots[itemSlots.Count - 2].ListImageValueRate[i]
                .InitShowSmallInfo(listGift[sloeID].infoId, listGift[sloeID].number);
            
            itemSlots[i].InitShowSmallInfo(listGift[sloeID].infoId,listGift[sloeID].number);

            Debug.Log("listButtonSlot1");

            // The first digit of the gift's infoId picks the icon set: 1 is gold, 2 water, 3 wind,
            // 4 fire, and anything else gives null. After the loop, listimage holds the set for
            // the last slot shown, and all the reward icons below use it.
            listimage = int.Parse(_dataVongQuay[indexRandom].listGiftRandom[sloeID].infoId.ToString().Substring(0, 1)) switch
            {
                1 => GameManager.Instance.giffType
                    .Find((x) => x.Id == GiffType.GiffVongQuayGold).configGiffVongQuay,
                2 => GameManager.Instance.giffType
                    .Find((x) => x.Id == GiffType.GiffVongQuayWater).configGiffVongQuay,
                3 => GameManager.Instance.giffType
                    .Find((x) => x.Id == GiffType.GiffVongQuayWind).configGiffVongQuay,
                4 => GameManager.Instance.giffType
                    .Find((x) => x.Id == GiffType.GiffVongQuayFire).configGiffVongQuay,
                _ => null
            };
        }
        
        

        // 2. Random một số từ 1 đến tổng xác suất
        // 3. Xác định vị trí giải thưởng trúng thưởng
        int randomValue = _dataVongQuay[indexRandom].typeVongQuay == "2" ? UnityEngine.Random.Range(1, 6) : UnityEngine.Random.Range(1, totalRate + 1);
        int number = 0 ;
        // A wheel of type "2" draws from 1 to 5, because Range's upper bound is exclusive; other
        // wheels draw from 1 to the total. The first cumulative weight at or above the draw wins,
        // so with 5, 8, 10 a draw of 7 lands on index 1.
        for (int j = 0; j < cumulativeRates.Count; j++)
        {
            if (randomValue <= cumulativeRates[j])
            {
                // 4. Lấy giải thưởng tương ứng

                _targetSlotIndex = j;
                Debug.LogError("vff "+j*value+"item no:"+value);
                // A single roll shows one reward, swapping in the gift at index 16 at the itemSub
                // position, as the display loop does.
                if (value == 1)
                {
                    var sloeID = j;
                    if (j == checkVongQuay)
                    {
                        sloeID = 16;
                    }

                    itemSlotsGiff[itemSlotsGiff.Count - 1].IconItem.sprite = listimage.cost[sloeID];
                    
                    itemSlotsGiff[itemSlotsGiff.Count - 1].InitShowSmallInfo(listGift[sloeID].infoId,listGift[sloeID].number);
                }
                else
                {
                    // Multiple rolls clear the result slot and list every gift with its count
                    // multiplied by the roll count; a count of 2 over 10 rolls shows 20.
                    itemSlotsGiff[itemSlotsGiff.Count - 1].RemoveItemData();
                    
                    var ceho = listGift.Select(x => x.infoId).Distinct().OrderBy(x => x).ToList();
                    
                    for (int k = 0; k < listGift.Count ; k++)
                    {
                        
                        // ceho holds the distinct infoIds, so only that many leading gift
                        // positions are listed.
                        if (ceho.Count > k)
                        {
                            Debug.LogError("vffe: "+ number);
                            // At an itemSub position from 0 to 14, the count becomes 10 per roll.
                            if (checkVongQuay is >= 0 and < 15 && k == checkVongQuay)
                            {
                                number = 10 * value;
                            }
                            else
                            {
                                number = listGift[k].number * value;
                            }

                            // Gifts with a base count of zero are skipped, even at the itemSub
                            // position.
                            if (listGift[k].number == 0)
                            {
                                continue;
                            }

                            itemSlotsGiff[itemSlotsGiff.Count - 1].listGiftInfosTotal[k].IconItem.sprite = listimage.cost[k];
                            itemSlotsGiff[itemSlotsGiff.Count - 1].listGiftInfosTotal[k].InitShowSmallInfo(listGift[k].infoId,number);
                        }
              
                    }
                }
                break;
            }
        }
    }

    /// <summary>
    /// Stops every coroutine on this popup before starting the new spin, including a pending
    /// IntertacBtnRollTime unlock.
    /// </summary>
    public void StartSpineTarget(int indexTargetSlot, float duration, Action actionOnFinish)
    {
        this.StopAllCoroutines();
        _targetSlotIndex = indexTargetSlot;
        _callbackOnFinish = actionOnFinish;
        StartCoroutine(DelayAction(duration));
    }
    
    /// <summary>
    /// Plays the slot animation and waits its duration plus 0.5 s, then unlocks the buttons and
    /// runs the callback.
    /// </summary>
    private IEnumerator DelayAction(float maxDuration)
    {
      
        spineSelectSlot.HandleAnimationRoll(_targetSlotIndex, maxDuration);
        
         yield return new WaitForSeconds(maxDuration  );
         
         yield return new WaitForSeconds(0.5f  );
         
         IntertacBtnRoll(true);
         _callbackOnFinish?.Invoke();
    }
    /// <summary>
    /// Runs the callback after the wait without touching the buttons.
    /// </summary>
    IEnumerator WaitForSpineComplete(float maxDuration)
    {
        yield return new WaitForSeconds(maxDuration);
  
        _callbackOnFinish?.Invoke();
    }
        
   
  
    #endregion

    /// <summary>The roll panel's toggle, switched off when the slot highlight ends a spin (set in the prefab).</summary>
    public Toggle Toggle;

    /// <summary>
    /// Runs the slot highlight to the slot StartQuay picked; before any pick (-1) there is no target
    /// to run to.
    /// </summary>
    public void StartListSlot_Target()
    {
        if (_targetSlotIndex >= 0) spineSelectSlot.StartTarget(_targetSlotIndex);
    }
}

/// <summary>
/// One wheel as built by UpdateDataVongQuay from an item and its SubItmsJson.
/// </summary>
[Serializable]
public class GiftsVongQuay
{
    public int id;
    public string name;
    /// <summary>
    /// TypeItemReward of the item; StartQuay compares it with "2" to choose the draw range.
    /// </summary>
    public string typeVongQuay;
    public string nameVongQuay;
    public int levelRequire;
    /// <summary>
    /// Gift position that StartQuay replaces with the gift at index 16 and, for multiple rolls,
    /// counts as 10 per roll.
    /// </summary>
    public int itemSub;
    public int type;
    public int numberSub;
    public List<Gift> listGiftRandom;
}

/// <summary>
/// One reward entry read from List_Giff.
/// </summary>
[Serializable]
public class Gift
{
    public int id;
    /// <summary>
    /// Its first digit selects the icon set in StartQuay.
    /// </summary>
    public int infoId;
    public int number;
    /// <summary>
    /// Weight in the cumulative draw; a larger rate gives the gift a wider share of the range.
    /// </summary>
    public int rate;
}
