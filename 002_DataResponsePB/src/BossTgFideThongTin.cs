/*
 * Shows an info popup for the Fide boss battle. Init wires the close and join buttons and fills
 * reward slots from the phase config for BOSS_TG_FIDE, map 1. Show(TypeBattle) stores which battle
 * to start, shows the top-damage total and loads the remaining time from
 * BossStargGuardian.DATA_MAP. FixedUpdate then counts that time down in whole hours or minutes,
 * and when it runs out it enables joining and closes the popup. Setup fills the rank label and
 * last-kill text, and the join button starts the stored battle type and then closes.
 */
using System.Collections.Generic;
using DataResponsePB;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using System;
public class BossTgFideThongTin : PopupBase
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
    /// <summary>
    /// Battle type handed to DoStarProcedureGame on join; it keeps the enum default until
    /// Show(TypeBattle) sets it.
    /// </summary>
    private TypeBattle curentPhoBanActionState;
    /// <summary>
    /// Seconds left on the countdown; exactly zero means no countdown is running.
    /// </summary>
    private float timeCount = 0;
    [SerializeField] private Spine.Unity.SkeletonGraphic spineMainChar;
    public override void Close()
    {
        base.Close();
    }

    public override void Dispose()
    {
    }
    void FixedUpdate()
    {
        if (timeCount == 0)
        {
            return;
        }

        timeCount -= Time.fixedDeltaTime;
        // Hours are shown only when the rounded-up hour count is above one. For example, 7201 s
        // gives Ceil(2.0003) = 3 and shows "3 Giờ", 3700 s shows "2 Giờ", and 3000 s gives
        // Ceil(0.83) = 1, so it falls back to Ceil(50) = "50 Phút".
        var tempTime = Mathf.Ceil(timeCount / 3600) > 1 ? Mathf.Ceil(timeCount / 3600) : Mathf.Ceil(timeCount / 60);
        // Without txtTimeRemain the timer still decrements, but neither the label nor the expiry
        // close happens.
        if (txtTimeRemain != null)
        {
            if (timeCount <= 0)
            {
                btnJoin.gameObject.SetActive(true);
                Close();
            }
            else
            {
                txtTimeRemain.text = $"{tempTime} {(Mathf.Ceil(timeCount / 3600) > 1 ? "Giờ" : "Phút")}";
            }
        }
    }
    public override void Init(UiManager _uiManager)
    {
        base.Init(_uiManager);
        // Listeners are cleared first so that calling Init again does not stack duplicate
        // handlers.
        btnClose.onClick.RemoveAllListeners();
        btnClose.onClick.AddListener(Close);

        btnJoin.onClick.RemoveAllListeners();
        btnJoin.onClick.AddListener(Onclick_JoinSanBoss);

        // All slots start hidden, and only those matched to a config entry below are shown again.
        foreach (var itemSlot in itemSlotUI)
        {
            itemSlot.IconItem.gameObject.SetActive(false);
            itemSlot.gameObject.SetActive(false);
        }

        var list = GameManager.Instance.PhoBanConfig.GetPhoBanConfigByTypeAndMap(TypeBattle.BOSS_TG_FIDE, 1);
        for (var i = 0; i < list.Count; i++)
        {
            // Config entries beyond the number of slots are not displayed.
            if (itemSlotUI.Length <= i)
            {
                break;
            }

            var config = list[i];


            var itemSlot = itemSlotUI[i];
            var itemImage = itemSlot.IconItem;
            // The reward id is the part before 'x' in the third '_'-separated field, e.g.
            // "a_b_105x3" gives "105x3" and then 105. Fewer than three fields throws
            // IndexOutOfRangeException, and a non-numeric part throws FormatException.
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
    
    /// <summary>
    /// The top-damage text and battle type are set before the DATA_MAP check. When DATA_MAP is
    /// null, the countdown and join button keep whatever state they had from before.
    /// </summary>
    public void Show(TypeBattle phoBanActionState)
    {
        base.Show();
        
        txtTopDamage.text = BossStargGuardian.TotalDamageKillTopOne.ToString();
        curentPhoBanActionState = phoBanActionState;
        if(BossStargGuardian.DATA_MAP == null)
        {
            return;
        }

        timeCount = BossStargGuardian.DATA_MAP.timeRemain;

        // A time already passed enables joining and starts no countdown, which would close the popup;
        // a time still ahead hides joining until the countdown ends.
        if (timeCount <= 0)
        {
            btnJoin.gameObject.SetActive(true);
            timeCount = 0;
        }
        else
        {
            btnJoin.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Arguments are positional: index 0 must be a TypeRank and index 1 a string. Extra arguments
    /// are ignored, and a wrongly typed value throws InvalidCastException.
    /// </summary>
    public void Setup(params object[] args)
    {
        for(var i = 0; i < args.Length; i++)
        {
            var index = i;
            switch (index)
            {
                case 0:
                    var rank = (TypeRank)args[i];
                    switch (rank)
                    {
                        case TypeRank.X:
                            txtStatus.text = "Độ khoai bé cu";
                            break;
                        case TypeRank.C:
                            txtStatus.text = "Độ khoai trẻ con";
                            break;
                        case TypeRank.B:
                            txtStatus.text = "Độ khoai thiếu niên";
                            break;
                        case TypeRank.A:
                            txtStatus.text = "Độ khoai tương tởng";
                            break;
                        case TypeRank.S:
                            txtStatus.text = "Độ khoai kiện tướng";
                            break;
                        default:
                            // A rank outside X, C, B, A and S stops Setup with this exception, so
                            // the last-kill text at index 1 is not set.
                            throw new System.ArgumentOutOfRangeException (nameof (rank), $"Gì đấy {rank}");
                    }
                    break;
                case 1:
                    txtLastKill.text = (string)args[i];
                    break;
            }
        }
    }
}
