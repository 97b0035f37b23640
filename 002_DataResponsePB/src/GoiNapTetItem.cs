/*
 * A single day's row in a scrolling reward list. LoadData stores the row's day, the player's
 * collected-day count and the collected flag. It then shows the free gift and the premium gifts,
 * shows or hides the lock overlay, and picks one of three states for the collect button. InitGif
 * first hides every gift slot and then turns on only the slots that have data, so a reused row
 * never keeps gifts from an earlier day.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;

public class GoiNapTetItem : EnhancedScrollerCellView
{
    
    private int day;
    private int dayCollect;
    private bool isColected;
    [SerializeField] private TextMeshProUGUI txtNgay;
    [SerializeField] private GameObject collected;
    [SerializeField] private Button btnCollect;
    [SerializeField] private GameObject itemSlotUIPrefabs;
    [SerializeField] private ItemSlotUI gifFree;
    [SerializeField] private List<ItemSlotUI> gifPremiums;
    [SerializeField] private Transform contentListGifPremium;
    [SerializeField] private GameObject lockObj;
    private void Start()
    {
        btnCollect.onClick.AddListener(Onclick_Collect);
    }

    public void LoadData(giftJson free, giftJson[] premium, int _day, bool _isColected, int _dayCollect, bool unlockPremium)
    {
        day = _day;
        dayCollect = _dayCollect;
        isColected = _isColected;
        txtNgay.text = $"Ngày {_day}";

        InitGif(free, premium);

        // The lock overlay stays visible until premium is unlocked.
        if (unlockPremium)
        {
            lockObj.SetActive(false);
        }
        else
        {
            lockObj.SetActive(true);
        }

        // Example with dayCollect 3: day 5 cannot be collected yet, day 2 with isColected true
        // shows the collected mark, and day 3 with isColected false enables the button.
        if (dayCollect < day)
        {
            btnCollect.interactable = false;
            collected.SetActive(false);
        }
        else if (dayCollect >= day && isColected)
        {
            btnCollect.interactable = false;
            collected.SetActive(true);
        }
        else
        {
            collected.SetActive(false);
            btnCollect.interactable = true;
        }
    }

    public void InitGif(giftJson free, giftJson[] premium)
    {
        gifFree.gameObject.SetActive(false);
        if (free != null)
        {
            gifFree.gameObject.SetActive(true);
            gifFree.InitShowSmallInfo(free.infoId, free.number, free.level, free.descript);
        }

        // Every premium slot is hidden first, so a day with fewer premium gifts than the last one
        // shown leaves no old slots visible.
        for (int i = 0; i < gifPremiums.Count; i++)
        {
            gifPremiums[i].gameObject.SetActive(false);
        }

        if (premium != null)
        {
            // premium must not have more entries than gifPremiums has slots, or the indexer
            // throws.
            for (int i = 0; i < premium.Length; i++)
            {
                gifPremiums[i].gameObject.SetActive(true);
                gifPremiums[i].InitShowSmallInfo(premium[i].infoId, premium[i].number, premium[i].level, premium[i].descript);
            }
        }
    }

    private void Onclick_Collect()
    {
    }
}
