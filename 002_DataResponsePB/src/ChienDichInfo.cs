/*
 * Shows the detail panel for one campaign map. Setup reads a ListMapPhoBan at position 1 to
 * configure the join button and the participation count. It then reads one at position 2 to show
 * the required level and, if the player is below it, replace the join action. FixedUpdate formats
 * timeCount as an hours, minutes and seconds countdown.
 */
using System.Collections.Generic;
using DataResponsePB;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;

public class ChienDichInfo : PopupBase
{
    [SerializeField]
    private Button btnClose;
    [SerializeField] private List<ItemSlotUI> itemSlotUI;
    [SerializeField] private TextMeshProUGUI txtSolanThamGia;
    [SerializeField] private TextMeshProUGUI txtTime;
    [SerializeField] private TextMeshProUGUI txtLevelReq;
    [SerializeField] private Button btnJoin;
    /// <summary>
    /// Seconds left on the countdown; exactly zero stops FixedUpdate from ticking.
    /// </summary>
    private float timeCount;

    private bool isBaoDanh;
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
        // Example: 3725.5 s gives hour 1, phut 2, second 5, shown as "1h 2p 5s".
        var hour = Mathf.FloorToInt(timeCount / 3600);
        var phut = Mathf.FloorToInt((timeCount - (hour * 3600)) / 60);
        var second = Mathf.FloorToInt(timeCount - (hour * 3600) - (phut * 60));
        var txtServer = $"{hour}h {phut}p {second}s";
        if (txtTime != null)
        {
            // At or below zero the label is pinned to a fixed zero text, while timeCount keeps
            // decreasing.
            if (timeCount <= 0)
            {
                txtTime.text = "00h00p00s";
            }
            else
            {
                txtTime.text = txtServer;
            }
        }
    }
    public override void Init(UiManager _uiManager)
    {
        base.Init(_uiManager);
        btnClose.onClick.RemoveAllListeners();
        btnClose.onClick.AddListener(Close);
    }

    public override void Show()
    {
        base.Show();
    }

    int GetMasterLevel()
    {
        return GameManager.Instance.GetLevelReincarnate();
    }

    /// <summary>
    /// Position 0 is ignored. Position 2 is processed after position 1, so its level lock overrides
    /// the join button set up from position 1.
    /// </summary>
    public void Setup(params object[] args)
    {
        isBaoDanh = true;
        for (var i = 0; i < args.Length; i++)
        {
            var index = i;
            switch (index)
            {
                case 1:
                    var mapData = (ListMapPhoBan)args[i];
                    // Map ID 3 hides the join button, and ID 0 turns it into a button that opens
                    // the ranking popup. Any other ID shows "Tham gia" with its listeners cleared,
                    // so no click action is attached here.
                    if (mapData.ID == 3)
                    {
                        btnJoin.gameObject.SetActive(false);
                    }
                    else if(mapData.ID == 0)
                    {
                        btnJoin.gameObject.SetActive(true);
                        btnJoin.interactable = true;
                        btnJoin.onClick.RemoveAllListeners();
                        btnJoin.onClick.AddListener(() => {
                            uiManager.ShowPopupRanking();
                        });
                        var txtBtn = btnJoin.transform.GetChild(1).GetComponent<TMP_Text>();
                        txtBtn.SetText("Bảng xếp hạng");
                        UIAnimation.LoopButtton(btnJoin.transform);
                    }
                    else
                    {
                        btnJoin.gameObject.SetActive(true);
                        btnJoin.interactable = true;
                        var txtBtn = btnJoin.transform.GetChild(1).GetComponent<TMP_Text>();
                        txtBtn.SetText("Tham gia");
                        btnJoin.onClick.RemoveAllListeners();
                        UIAnimation.LoopButtton(btnJoin.transform);
                    }

                    // Shown as used runs over allowed runs, e.g. "2/5".
                    txtSolanThamGia.text = $"{mapData.Acitve}/{mapData.Num}";
                    break;
                case 2:
                    var mapDatas = (ListMapPhoBan)args[i];
                    // At the maximum reincarnation level the displayed requirement becomes
                    // 8888888, but the lock check below still compares against the real LevelRe.
                    var lvRe = GetMasterLevel() == GameManager.MaxMasterLevel? 8888888: mapDatas.LevelRe;
                    txtLevelReq.text = "Yêu cầu tu vi: " + lvRe;
                    // Maps other than ID 3 lock the join button when the player's reincarnation
                    // level is below LevelRe, and swap its action for a notice.
                    if (mapDatas.ID != 3 && GameManager.Instance.GetLevelReincarnate() < mapDatas.LevelRe)
                    {
                        btnJoin.interactable = false;
                        btnJoin.onClick.RemoveAllListeners();
                        btnJoin.onClick.AddListener(() => {
                            btnJoin.interactable = false;
                            CanvasNotice.Instance.ShowTextNotice("Yêu cầu cao hơn tu vi của !!");
                            btnJoin.interactable = true;
                        });
                        UIAnimation.LoopButtton(null);
                    }
                    break;
            }

        }
    }
}
