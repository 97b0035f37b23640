/*
 * Shows a campaign popup with a row of header tabs. Show selects the first tab and turns on each
 * header's red mark according to missionAPI, looked up by the button's name. Selecting a tab swaps
 * the visuals of the header's child objects and passes a campaign code and that tab's map entry to
 * ChienDichInfo.Setup.
 */
using System.Collections.Generic;
using DataResponsePB;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG;
using DG.Tweening;

public class ChienDich : PopupBase
{
    [SerializeField]
    private Button btnClose;
    [SerializeField] private List<Button> listBtnHeader;
    [SerializeField] private ChienDichInfo chienDichInfo;
    /// <summary>
    /// The header selected last, whose visuals are reset when another tab is chosen.
    /// </summary>
    Button lastbtnHeader;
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
    }

    public override void Show()
    {
        base.Show();
        // The first tab is selected before the red marks are set.
        OnClick_Header_Btn(listBtnHeader[0]);
        foreach (var item in listBtnHeader)
        {
            // Each header's first child is its red-mark object.
            var redMarkObj = item.transform.GetChild(0).gameObject;
            if (redMarkObj != null)
            {
                if (missionAPI.Instance != null)
                {
                    redMarkObj.SetActive(missionAPI.Instance.CheckcampaignRedmark(item.name));
                }
            }
        }
    }

    /// <summary>
    /// Each header needs at least four children: child 1 shows when unselected, and children 2 and
    /// 3 show when selected.
    /// </summary>
    public void OnClick_Header_Btn(Button btn)
    {
        if (lastbtnHeader != null)
        {
            lastbtnHeader.transform.GetChild(1).gameObject.SetActive(true);
            lastbtnHeader.transform.GetChild(2).gameObject.SetActive(false);
            lastbtnHeader.transform.GetChild(3).gameObject.SetActive(false);
        }
        btn.transform.GetChild(1).gameObject.SetActive(false);
        btn.transform.GetChild(2).gameObject.SetActive(true);
        btn.transform.GetChild(3).gameObject.SetActive(true);
        lastbtnHeader = btn;
        // The tab index is the button's position in listBtnHeader; a button not in the list gives
        // -1, and nothing is set up.
        OnClick_Header_Btn(listBtnHeader.IndexOf(btn));
    }

    public void OnClick_Header_Btn(int level)
    {
        CloseAllTab();

        // ListMapLevel needs at least five entries, one for each tab index from 0 to 4.
        var dataPhoBanMap = GameManager.Instance.ListMapLevel;
        switch (level)
        {
            case 0:
                // The same map entry fills positions 1 and 2 of the arguments, and ChienDichInfo
                // reads each position for a different purpose. Only this first tab restarts the
                // background music.
                SetupThongTin("VOXUONG", dataPhoBanMap[0], dataPhoBanMap[0]);
                AudioManager.Instance.PlayBgMusic();
                break;
            case 1:
                SetupThongTin("MINIGAME", dataPhoBanMap[1], dataPhoBanMap[1]);
                break;
            case 2:
                SetupThongTin("ENQUASAN", dataPhoBanMap[2], dataPhoBanMap[2]);
                break;
            case 3:
                SetupThongTin("ZARITA", dataPhoBanMap[3], dataPhoBanMap[3]);
                break;
            case 4:
                SetupThongTin("PVA", dataPhoBanMap[4], dataPhoBanMap[4]);
                break;
            default:
                break;
        }
    }

    public void CloseAllTab()
    {
    }

    public void SetupThongTin(params object[] args)
    {
        chienDichInfo.Setup(args);
    }
}
