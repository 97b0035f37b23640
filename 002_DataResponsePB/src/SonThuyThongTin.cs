/*
 * Shows a timed event's status, countdown, join button and reward slots from the shared
 * SonThuyInfo.SonThuy state. While a local timer is within the event Time, FixedUpdate advances it
 * each fixed step. It picks a seat limit from the player count, uses that limit to choose the
 * remaining time shown and whether joining is offered, and then calls Cacldata. Past Time it calls
 * CacldataFinish each step instead. Show fills the item slots from one reward.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using System.Linq;
using System;
using UnityEngine.Events;
using Cysharp.Threading.Tasks;

public class SonThuyThongTin : PopupBase
{
    [SerializeField] TextMeshProUGUI txtStatus;
    [SerializeField] TextMeshProUGUI txtTime;
    [SerializeField] private ItemSlotUI[] itemSlotUI;
    [SerializeField] Button btnJoin;
    /// <summary>
    /// Seconds accumulated by FixedUpdate from 0; compared with SonThuy.Time to decide between
    /// running and finishing.
    /// </summary>
    private float timeCount;
    


    public override void Close()
    {
        base.Close();
    }

    public override void Dispose()
    {

    }


    void FixedUpdate()
    {
        if (SonThuyInfo.SonThuy != null)
        {
            if (timeCount <= SonThuyInfo.SonThuy.Time)
            {
                int Index = 0;
                // Limit from player count: 150 players give 300, 50 give 100, and 30 or fewer give
                // 30.
                if (SonThuyInfo.SonThuy.Players.Count > 100)
                {
                    Index = 300;
                }
                else if (SonThuyInfo.SonThuy.Players.Count > 30)
                {
                    Index = 100;
                }
                else
                {
                    Index = 30;
                }

                // When IdSeat is below the limit, the join button is shown and the clock targets
                // Time + 5, or reads 0 when players exceed the limit. For example, with Time 60,
                // timeCount 10 and 20 players, the limit is 30 and 20 is not over it, so 55
                // seconds remain.
                if (SonThuyInfo.SonThuy.Attacker.IdSeat < Index)
                {
                    var time = SonThuyInfo.SonThuy.Time + 5;
                    if (SonThuyInfo.SonThuy.Players.Count > Index)
                    {
                        txtStatus.text = "\nGoi Non Buon, Phong Thu";
                        txtTime.text = Utilities.FormatTimeToMMSS(
                          0);
                    }
                    else
                    {
                        txtStatus.text = "\nGoi Non Buon, Phong Thu";
                        txtTime.text = Utilities.FormatTimeToMMSS(
                      time - timeCount);
                    }
                    if (!btnJoin.gameObject.activeSelf)
                    {
                        btnJoin.gameObject.SetActive(true);
                    }
                }
                else
                {
                    // When IdSeat is at or above the limit, joining is hidden and the clock counts
                    // down to Time itself.
                    txtStatus.text = "\nGoi Non Buon, Phong Thu";
                    txtTime.text = Utilities.FormatTimeToMMSS(
                  SonThuyInfo.SonThuy.Time - timeCount);

                    if (btnJoin.gameObject.activeSelf)
                    {
                        btnJoin.gameObject.SetActive(false);
                    }

                   
                }
                // Called every running step, before timeCount grows by the fixed delta.
                SonThuyInfo.SonThuy.Cacldata();
                timeCount += Time.fixedDeltaTime;
            }
            else
            {
                SonThuyInfo.SonThuy.CacldataFinish();
            }
        }

    }


    public override void Init(UiManager _uiManager)
    {
        base.Init(_uiManager);
    }

    public void Setup(params object[] args)
    {
        // args must not be null, since Length is read first; a null first argument skips Show.
        if (args.Length > 0 && args[0] != null)
        {

            Show();
        }
    }

    public override void Show()
    {
        
        if (SonThuyInfo.SonThuy != null && SonThuyInfo.SonThuy.Rewards.Count > 0)
        {

            // Reward with the lowest Id is shown, with all of its IdItems.
            var minReward = SonThuyInfo.SonThuy.Rewards[0];
            var Name = minReward.IdItems.Count;
            foreach (var reward in SonThuyInfo.SonThuy.Rewards)
            {
                if (reward.Id < minReward.Id)
                {
                    minReward = reward;
                }
                if (reward.IdItems.Count < Name)
                {
                    Name = reward.IdItems.Count;
                }
            }
            // Name ends as the selected reward's item count, whatever the loop found. For example,
            // 3 items and 5 slots fill slots 0 to 2 and clear slots 3 and 4 to ItemState.None.
            Name = minReward.IdItems.Count;

            for (int i = 0; i < itemSlotUI.Length; i++)
            {
                itemSlotUI[i].isinwin = true;
                if (i < Name)
                {
                    itemSlotUI[i].Addreward(
                        minReward.IdItems[i]);
                }
                else
                {
                    itemSlotUI[i].SetDataNull(ItemState.None);
                }
            }
        }

    }
}
