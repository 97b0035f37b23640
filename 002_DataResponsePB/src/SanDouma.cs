/*
 * Lists boss maps as header tabs and sends the player into one. Show hides all entries under
 * btnContent, then SetupData re-enables those within MapManager's boss map count. A five-second
 * FixedUpdate countdown and a boss-data handler registered on uiManager repeat that redraw until
 * Dispose unhooks it. Header clicks go through each button's ButtonExten, and joining needs two
 * MapManager checks to pass before GameManager sends the join and the popup closes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;
using UnityEngine.Events;
using TMPro;
using Spine.Unity;
using Cysharp.Threading.Tasks;

public class SanDouma : PopupBase
{
    private UnityEngine.UI.Button lastbtnHeader;
    [SerializeField] private List<UnityEngine.UI.Button> listBtnHeader;
    [SerializeField] List<BossInfoUi> bossInfoUis;
    [SerializeField] List<ItemSlotUI> itemSlotUI;
    [SerializeField] SkeletonGraphic spineMainChar;
    [SerializeField] TextMeshProUGUI txtLastKill;
    [SerializeField] TextMeshProUGUI txtName;
    [SerializeField] TextMeshProUGUI txtTime;
    [SerializeField] TextMeshProUGUI txtMap;
    [SerializeField] GameObject btnPrefabs;
    [SerializeField] Transform btnContent;
    [SerializeField] Transform conteninfo;
    /// <summary>
    /// Countdown in seconds to the next redraw; reaching zero calls SetupData and restores 5.
    /// </summary>
    float timeRenew = 5;
    [SerializeField] TextMeshProUGUI txtTimeReNew;
    [SerializeField] GameObject parentbtnJoinMapBoss;
    [SerializeField] UnityEngine.UI.Button btnJoinMapBoss;
    /// <summary>
    /// When null, or when its lastboss is null, the join target is the dataFBGiaToc of the map
    /// controller under key 20.
    /// </summary>
    BossInfoUi curentBossInfoUi;

    void FixedUpdate()
    {
        timeRenew -= Time.fixedDeltaTime;
        if (timeRenew <= 0)
        {
            // Refreshes the tabs with the current boss map count.
            SetupData(MapManager.CountMapBossWorld());
            timeRenew = 5;
        }

        // bossInfoUis must be non-empty; its first entry's mapboss.Time counts seconds, so 3661
        // becomes 01:01:01.
        if (bossInfoUis[0].mapboss != null)
        {
            TimeSpan timeSpan = new TimeSpan(0, 0, bossInfoUis[0].mapboss.Time);
            txtTimeReNew.text = timeSpan.ToString();
        }
        else
        {
            txtTimeReNew.text = "Waiting...";
        }
    }

    public override void Close()
    {
        base.Close();
    }

    public override void Dispose()
    {
        // Unhooks the handler added in Show before PopupBase disposes, so boss updates stop
        // redrawing this popup.
        uiManager.RemoveHandleInfoBossData(
            UpdateInfoDataBoss
        );
        base.Dispose();
    }

    public override void Init(UiManager _uiManager)
    {
        base.Init(_uiManager);
        for (int i = 0; i < listBtnHeader.Count; i++)
        {
            // Per-iteration copy, so each action keeps its own index instead of the shared loop
            // variable.
            var x = i;
            // Every header button must carry a ButtonExten component, or Init throws here.
            listBtnHeader[x].GetComponent<ButtonExten>().SetAction(() =>
            {
                OnClick_Header_Btn(listBtnHeader[x]);
            }, null);
        }
    }

    private void OnClick_JOinBoss()
    {
        
        // Each MapManager check yields a pass flag and a message; a failing one shows its message
        // and stops before any join is sent.
        var verifyMapEnter = MapManager.VerifyEnterMapBoss();
        if (!verifyMapEnter.Item1)
        {
            CanvasNotice.Instance.ShowTextNotice(verifyMapEnter.Item2);
            return;
        }

        var mapBoss = curentBossInfoUi?.lastboss ?? Utilities.MapControllerDictionary[20].dataFBGiaToc;
        var verifyMap = MapManager.Verify(mapBoss.Id);
        if (!verifyMap.Item1)
        {
            CanvasNotice.Instance.ShowTextNotice(verifyMap.Item2);
            return;
        }
        GameManager.Instance.SendJoinMapById(mapBoss.Id);
        Close();
    }

    public override void Show()
    {
        base.Show();
        foreach (var item in listBtnHeader)
        {
            // Matches children to buttons by list index, so btnContent must hold at least as many
            // children, in header order.
            btnContent.transform.GetChild(listBtnHeader.IndexOf(item)).gameObject.SetActive(false);
        }

        var count = MapManager.CountMapBossWorld();
        Debug.Log("COUNTMAPboss: " + count);
        SetupData(count);
        // The join listener is removed first so repeated shows keep a single join call per click.
        btnJoinMapBoss.onClick.RemoveListener(OnClick_JOinBoss);
        btnJoinMapBoss.onClick.AddListener(OnClick_JOinBoss);
        uiManager.AddHandleInfoBossData(
            UpdateInfoDataBoss
        );
    }

    /// <summary>
    /// Child 0 is the moving highlight and child 1 a marker. The old button hides its highlight and
    /// shrinks its marker to 0.01 over 0.3 s, and the new one shows its highlight at scale 1,
    /// slides it to its own y minus 5 and grows its marker to 1.
    /// </summary>
    public void OnClick_Header_Btn(UnityEngine.UI.Button btn)
    {
        AudioManager.Instance.PlayClickUI();
        if (lastbtnHeader != null)
        {
            var lastscale = lastbtnHeader.gameObject.transform.GetChild(0);
            var lastscale1 = lastbtnHeader.gameObject.transform.GetChild(1);
            lastscale.gameObject.SetActive(false);
            lastscale1.DOScale(0.01f, 0.3f);
            
        }
        lastbtnHeader = btn;
        var scale = btn.gameObject.transform.GetChild(0);
        var scale1 = btn.gameObject.transform.GetChild(1);

        scale.gameObject.SetActive(true);
        scale.localScale = Vector3.one;

        scale.GetComponent<RectTransform>().DOAnchorPos(new Vector2(0
                    , btn.GetComponent<RectTransform>().anchoredPosition.y - 5)
                , 0.3f);
        scale1.DOScale(1, 0.3f);
    }

    public void CloseAllTab()
    {
    }

    /// <summary>
    /// Ignores pb and recomputes the boss map count, so every update triggers a full tab redraw.
    /// </summary>
    public void UpdateInfoDataBoss(DataResponsePB.BossWordlInfoPB pb)
    {
        SetupData(MapManager.CountMapBossWorld());
    }

    /// <summary>
    /// Redraws only when the first argument is an int; null, empty or other-typed args leave the
    /// tabs as they are.
    /// </summary>
    public void SetupThongTin(params object[] args)
    {
        if (args != null && args.Length > 0 && args[0] is int count)
        {
            SetupData(count);
        }
    }

    private void SetupBtnName()
    {
        for (int i = 0; i < listBtnHeader.Count; i++)
        {
            listBtnHeader[i].transform.GetChild(2).GetComponent<TextMeshProUGUI>().text
                = "MAP " + (i + 1);
        }
    }

    /// <summary>
    /// Applies to the first active VerticalLayoutGroup found on this object or its children,
    /// letting the remaining tabs fill the space of hidden ones.
    /// </summary>
    void setlaytou()
    {
        GetComponentInChildren<VerticalLayoutGroup 
            >().childControlHeight = true;
        GetComponentInChildren<VerticalLayoutGroup 
            >().childControlWidth = true;
        GetComponentInChildren<VerticalLayoutGroup 
            >().childForceExpandHeight = true;
        GetComponentInChildren<VerticalLayoutGroup 
            >().childForceExpandWidth = true;
    }
    /// <summary>
    /// Tab i maps to MapManager.Find(i + 1); indices 0 through count stay visible, so count 0
    /// leaves only MAP 1. Tabs whose map holds dataFBGiaToc get child 1 and white text, others
    /// child 0 and light blue text.
    /// </summary>
    public void SetupData(int count)
    {
        for (int i = 0; i < listBtnHeader.Count; i++)
        {
            // Only visible tabs dereference mapctrl, so Find must return a controller for each
            // index up to count.
            var mapctrl = MapManager.Find(i + 1);
            if (i <= count)
            {
                btnContent.transform.GetChild(i).gameObject.SetActive(true);
                if (mapctrl.dataFBGiaToc != null)
                {
                    listBtnHeader[i].transform.GetChild(0).gameObject.SetActive(false);
                    listBtnHeader[i].transform.GetChild(1).gameObject.SetActive(true);
                    listBtnHeader[i].transform.GetChild(2).GetComponent<TextMeshProUGUI>().text
                        = "MAP "+ (i +1) ;
                    listBtnHeader[i].transform.GetChild(2).GetComponent<TextMeshProUGUI>().color
                        = Color.white;
                }
                else
                {
                    
                    listBtnHeader[i].transform.GetChild(1).gameObject.SetActive(false);
                    listBtnHeader[i].transform.GetChild(0).gameObject.SetActive(true);
                    listBtnHeader[i].transform.GetChild(2).GetComponent<TextMeshProUGUI>().text
                        = "MAP "+ (i+1);
                    listBtnHeader[i].transform.GetChild(2).GetComponent<TextMeshProUGUI>().color
                        = new Color(0.6470588f,0.7843137f,0.9764706f);
                }
            }
            else
            {
                btnContent.transform.GetChild(i).gameObject.SetActive(false);
                setlaytou();

               
            }
        }
    }
}
