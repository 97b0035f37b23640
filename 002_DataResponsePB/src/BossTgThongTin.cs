/*
 * Shows an info popup for the Star Guardian boss battle. Init fills reward slots from the
 * SANBOSS_STARGUARDIAN config for map 2 and wires the buttons. Show(TypeBattle) stores the battle
 * type, shows the second top-damage total and loads the remaining time from
 * BossStargGuardian.DATA_MAP. FixedUpdate counts that time down as minutes and seconds and, once
 * it drops below zero, enables joining and closes the popup. Setup maps a rank to a status label
 * and sets the last-kill text.
 */
using System.Collections.Generic;
using DataResponsePB;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using System;
public class BossTgThongTin : PopupBase
{
    [SerializeField]
    private Button btnClose;
    [SerializeField] private List<int> gifId;
    [SerializeField] private ItemSlotUI[] itemSlotUI;
    [SerializeField] private TextMeshProUGUI txtStatus;
    [SerializeField] private TextMeshProUGUI txtLastKill;
    [SerializeField] private TextMeshProUGUI txtTopDamage;
    [SerializeField] private TextMeshProUGUI txtTimeRemain;
    [SerializeField] private Button btnJoin;
    private TypeBattle curentPhoBanActionState;
    /// <summary>
    /// Seconds left on the countdown; exactly zero stops FixedUpdate from ticking.
    /// </summary>
    private float timeCount = 0;
    private void FixedUpdate()
    {
        if (timeCount == 0)
        {
            return;
        }

        timeCount -= Time.fixedDeltaTime;
        // Minutes are not capped at 60, e.g. 125.4 s gives 2p5s and 3725 s gives 62p5s.
        int phut = Mathf.FloorToInt(timeCount / 60);
        int second = Mathf.FloorToInt(timeCount - (phut * 60));
        if (txtTimeRemain != null)
        {
            // The check is strictly below zero, so a value between 0 and 1 still shows
            // SetBaoDanhTime(0, 0) before expiry.
            if (timeCount < 0)
            {
                SetBaoDanhTime(0, 0);
                btnJoin.gameObject.SetActive(true);
                Close();
            }
            else
            {
                SetBaoDanhTime(phut, second);
            }
        }
    }
    public override void Close()
    {
        base.Close();
    }
    public override void Dispose()
    {
    }
    public override void Init(UiManager _uiManager)
    {
        base.Init(_uiManager);
        btnClose.onClick.RemoveAllListeners();
        btnClose.onClick.AddListener(Close);

        btnJoin.onClick.RemoveAllListeners();
        btnJoin.onClick.AddListener(Onclick_JoinSanBoss);

        foreach(var itemSlot in itemSlotUI)
        {
            itemSlot.IconItem.gameObject.SetActive(false);
            itemSlot.gameObject.SetActive(false);
        }

        var list = GameManager.Instance.PhoBanConfig.GetPhoBanConfigByTypeAndMap(TypeBattle.SANBOSS_STARGUARDIAN, 2);
        // The config list must not have more entries than itemSlotUI has slots, since each entry
        // indexes the slot with the same position directly.
        for (var i = 0; i < list.Count; i++)
        {
            var config = list[i];
            var itemSlot = itemSlotUI[i];
            var itemImage = itemSlot.IconItem;
            // The id is taken from the text before 'x' in the third '_' field, e.g. "a_b_105x3"
            // gives 105.
            var gId = config.Reward[0].Split('_')[2];
            var id = Convert.ToInt32(gId.Split('x')[0]);

            itemSlot.gameObject.SetActive(true);
            itemSlot.SetId(id);
            (itemImage.transform as RectTransform).localScale = new Vector3(0.7f, 0.7f, 0.7f);
        }
    }

    void Onclick_JoinSanBoss()
    {
        GameManager.Instance.DoStarProcedureGame(curentPhoBanActionState);
        Close();
    }

    public override void Show()
    {
        base.Show();
    }
    
    public void Show(TypeBattle phoBanActionState)
    {
        base.Show();

        txtTopDamage.text = BossStargGuardian.TotalDamageKillTopTwo.ToString();
        curentPhoBanActionState = phoBanActionState;
        if (BossStargGuardian.DATA_MAP == null)
        {
            return;
        }

        // A zero time shows the join button and starts no countdown. A positive time leaves the
        // button as it was, and a negative time starts a countdown that closes the popup on the
        // first tick.
        var timeDao = BossStargGuardian.DATA_MAP.timeRemain;
        timeCount = timeDao;
        if (timeCount == 0)
        {
            btnJoin.gameObject.SetActive(true);
        }
    }

    private void Update()
    {
    }

    /// <summary>
    /// Arguments are positional, as in the Fide popup: index 0 is a TypeRank and index 1 is the
    /// last-kill string. An unlisted rank throws.
    /// </summary>
    public void Setup(params object[] args)
    {
        for (var i = 0; i < args.Length; i++)
        {
            var index = i;
            switch (index)
            {
                case 0:
                    var rank = (TypeRank)args[i];
                    switch (rank)
                    {
                        case TypeRank.X:
                            txtStatus.text = "Khoai con";
                            break;
                        case TypeRank.C:
                            txtStatus.text = "Khoai Luộc";
                            break;
                        case TypeRank.B:
                            txtStatus.text = "Khoai Chiên";
                            break;
                        case TypeRank.A:
                            txtStatus.text = "Khoai Nướng";
                            break;
                        case TypeRank.S:
                            txtStatus.text = "Khoai Vương";
                            break;
                        default:
                            throw new System.ArgumentOutOfRangeException(nameof(rank), $"Gì đấy {rank}");
                    }
                    break;
                case 1:
                    txtLastKill.text = (string)args[i];
                    break;
            }
        }
    }

    /// <summary>
    /// A zero part is left out, e.g. (0, 45) gives "45s", (3, 0) gives "3p", and (0, 0) gives an
    /// empty label.
    /// </summary>
    private void SetBaoDanhTime(int phut, int time)
    {
        txtTimeRemain.text = (phut > 0 ? phut + "p" : "") + 
                            (time > 0 ? time + "s" : "");
    }
}
