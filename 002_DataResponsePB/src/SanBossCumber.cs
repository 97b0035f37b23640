/*
 * Shows a tabbed popup of boss maps and sends the player into one. Show hides every tab entry and
 * then lets SetupData re-enable those within MapManager's boss map count. A five-second countdown
 * in FixedUpdate and a boss-data handler registered on uiManager repeat that refresh until Dispose
 * removes the handler. Header buttons and btnContent children are matched by list index, and each
 * header's children 0, 1 and 2 act as highlight, marker and label.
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

public class SanBossCumber : PopupBase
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
    /// Seconds until the next periodic refresh; FixedUpdate subtracts the fixed step and resets it
    /// to 5, so with a 0.02 s step the tabs redraw every 250 steps.
    /// </summary>
    float timeRenew = 5;
    [SerializeField] TextMeshProUGUI txtTimeReNew;
    [SerializeField] GameObject parentbtnJoinMapBoss;
    [SerializeField] UnityEngine.UI.Button btnJoinMapBoss;
    /// <summary>
    /// When this, or its lastboss, is null, joining falls back to the dataFBGiaToc of the map
    /// controller stored under key 21.
    /// </summary>
    BossInfoUi curentBossInfoUi;
    
    void FixedUpdate()
    {
        timeRenew -= Time.fixedDeltaTime;
        if (timeRenew <= 0)
        {
            // Each periodic refresh rebuilds the tab entries from the current boss map count.
            SetupData(MapManager.CountMapBossWorld());
            timeRenew = 5;
        }
        // Indexing needs at least one entry in bossInfoUis; mapboss.Time is taken as seconds, so
        // 125 prints as 00:02:05.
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
        base.Dispose();
        uiManager.RemoveHandleInfoBossData(
            UpdateInfoDataBoss
            );
    }
    public override void Init(UiManager _uiManager)
    {
        base.Init(_uiManager);
        // x gives each lambda its own copy of the index; the for variable itself is shared, so
        // capturing i would make every click read listBtnHeader[Count] and throw.
        for (int i = 0; i < listBtnHeader.Count; i++)
        {
            var x = i;
            listBtnHeader[x].onClick.AddListener(() =>
            {
                OnClick_Header_Btn(listBtnHeader[x]);
               
            });
        }
       
    }

    private void OnClick_JOinBoss()
    {
        // Each MapManager check returns a pass flag and a message; a failure only shows the
        // message and nothing is sent.
        var verifyMapEnter = MapManager.VerifyEnterMapBoss();
        if (!verifyMapEnter.Item1)
        {
            CanvasNotice.Instance.ShowTextNotice(verifyMapEnter.Item2);
            return;
        }

        var mapBoss = curentBossInfoUi?.lastboss 
                      ?? Utilities.MapControllerDictionary[21]
                      .dataFBGiaToc;
        var verifyMap = MapManager.Verify(mapBoss.Id);
        if (!verifyMap.Item1)
        {
            CanvasNotice.Instance.ShowTextNotice(verifyMap.Item2);
            return;
        }
        // Enters the boss map before closing this one.
        GameManager.Instance.SendJoinMapById(mapBoss.Id);
        Close();
    }

    public override void Show()
    {
        base.Show();
        foreach (var item in listBtnHeader)
        {
            // Relies on btnContent's children being ordered like listBtnHeader; SetupData turns
            // the visible ones back on.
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
    /// The previous button loses its child 0 highlight and its child 1 shrinks to 0.01 over 0.3 s;
    /// the new button's highlight is shown at full scale and slid to its own anchored y minus 5,
    /// and its child 1 grows back to 1.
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

        scale.GetComponent<RectTransform>().DOAnchorPos(new Vector2(0,
                btn.GetComponent<RectTransform>().anchoredPosition.y -
                5)
            , 0.3f);
        scale1.DOScale(1, 0.3f);
    }
    public void CloseAllTab()
    {
    }

    /// <summary>
    /// The payload is not read; any boss update just recounts boss maps and redraws the tabs.
    /// </summary>
    public void UpdateInfoDataBoss(DataResponsePB.BossWordlInfoPB pb)
    {
        SetupData(MapManager.CountMapBossWorld());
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
    /// GetComponentInChildren finds the first active VerticalLayoutGroup on this object or below;
    /// enabling size control and force-expand lets the tabs still shown stretch into the freed
    /// space.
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
    /// Tab i stands for map i + 1; tabs with index up to and including count are shown, so count 2
    /// shows MAP 1 to MAP 3. A visible tab whose map has dataFBGiaToc shows child 1 with a white
    /// label, otherwise child 0 with a light blue one.
    /// </summary>
    public void SetupData(int count)
    {
        for (int i = 0; i < listBtnHeader.Count; i++)
        {
            // Find runs for every tab, but its result is only dereferenced for shown tabs, which
            // must therefore resolve to a controller.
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
