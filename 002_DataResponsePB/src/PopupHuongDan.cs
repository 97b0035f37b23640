/*
 * Holds the guide popup, its row view and a clickable help text. The popup lists entries from the
 * "HuongDan" text resource, filtered by type and paged five per page. Init loads the JSON, wires
 * the filter buttons, builds a fixed pool of rows, then applies the default filter. SetupBoLoc
 * recomputes the page count and hands GotoPage to SelectPage, which calls back into loadData. A
 * row's info button passes its current item id to ShowReceive. HuongDanClickableText runs one
 * stored action when a TextMeshPro link under the pointer is clicked.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Newtonsoft.Json;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class HuongDanClickableText : MonoBehaviour, IPointerClickHandler
{
    [SerializeField] private Camera cam;
    [SerializeField] private UiManager uiManager;

    private void Start()
    {
        // Without a server-select instance Start returns before setting an action, so clicks on
        // this text do nothing.
        if (!PanelSelectServer.Instance)
            return;

        // Only objects tagged "DialogueHelp" get an action; it builds the help popup from this
        // object's name and text and the current server's help link.
        if (gameObject.tag == "DialogueHelp")
        {
            InitAction(() =>
            {
                AudioManager.PlayEventSound_Static(8);
                uiManager.ShowPopupHelp(new PopupHelpData
                {
                    Title = gameObject.name,
                    DownloadLink = "Xem thêm tại số Link:<color=#0892DB>" + PanelSelectServer.Instance.listServer.Find(x =>
                        x.serverName == GameManager.Instance.GetNameServerCurrent()).LinkHelp + "</color>",
                    ContentScript = GetComponent<TextMeshProUGUI>().text,
                    CallbackOnDownload = (value) =>
                    {
                        uiManager.ShowPopupWebView(value, "Hướng dẫn");
                    }
                });
            });
        }
    }

    /// <summary>
    /// Stays null until InitAction runs; the click handler guards it with ?.Invoke.
    /// </summary>
    private UnityAction unityAction;
    public void InitAction(UnityEngine.Events.UnityAction action)
    {
        unityAction = action;
    }

    public void OnPointerClick(UnityEngine.EventSystems.PointerEventData eventData)
    {
        var pTextMeshPro = GetComponent<TextMeshProUGUI>();
        // FindIntersectingCharacter returns -1 when the pointer is over no character, which skips
        // the link search.
        int characterIndex = TMP_TextUtilities.FindIntersectingCharacter(pTextMeshPro, eventData.position, cam,true);

        if (characterIndex != -1)
        {
            var textInfo = pTextMeshPro.textInfo;

            for (int j = 0; j < textInfo.linkCount; j++)
            {
                TMP_LinkInfo linkInfo = textInfo.linkInfo[j];
                // The range is inclusive. Example: a link starting at character 4 with length 3
                // covers 4, 5 and 6.
                if (characterIndex >= linkInfo.linkTextfirstCharacterIndex &&
                    characterIndex <= linkInfo.linkTextfirstCharacterIndex -1 + linkInfo.linkTextLength)
                {
                    // Every link in the text triggers the same action, and only once per click
                    // because of the break.
                    unityAction?.Invoke();
                    break;
                }
            }
        }
    }
}

public class HuongDanItem : MonoBehaviour
{
    /// <summary>
    /// Read when the button is clicked, not when the listener is added, so a reused row reports the
    /// entry it currently shows.
    /// </summary>
    private int itemInfoId;
    [SerializeField] private ItemSlotUI itemSlotUI;
    [SerializeField] private TextMeshProUGUI nameItem;
    [SerializeField] private TextMeshProUGUI efx;
    [SerializeField] private Button btnShowInfo;

    public void init(UnityAction<int> action, int count)
    {
        itemSlotUI.transform.name = gameObject.name + "renderItemIcon_" + count;
        // Clearing first keeps repeated init calls from stacking handlers on the button.
        btnShowInfo.onClick.RemoveAllListeners();
        btnShowInfo.onClick.AddListener(() => action?.Invoke(itemInfoId));
    }

    public void UpdateData(HuongDanJson huongDanJson)
    {
        itemInfoId = huongDanJson.itemInfo;
        nameItem.text = huongDanJson.description;
        efx.text = huongDanJson.effects;
    }
}

public class PopupHuongDan : PopupBase
{
    [SerializeField] private Button btnClose;
    private List<HuongDanJson> huongDanJsonsALL = new();
    private List<HuongDanJson> huongDanJsons = new();
    private List<HuongDanItem> huongDanItems = new();
    [SerializeField] private HuongDanItem huongDanItemPrefabs;
    [SerializeField] private Transform huongDanItemTrans;
    [SerializeField] private SelectPage selectPage;
    [SerializeField] private Button[] listBtnLoc;
    [SerializeField] private CanvasGroup cvsgroup;
    /// <summary>
    /// Sets both the size of the row pool and the page size.
    /// </summary>
    private int numberItemInPage = 5;
    private int totalPage;

    public override void Close()
    {
        transform.DOScale(0.1f, 0.1f).SetEase(Ease.InBack).OnComplete(() => { gameObject.SetActive(false); });
    }

    public override void Dispose() { }

    public override void Init(UiManager _uiManager)
    {
        base.Init(_uiManager);
        btnClose.onClick.AddListener(Close);
        cvsgroup.DOFade(1, 0.5f).From();

        TextAsset textAsset = Resources.Load<TextAsset>("HuongDan");
        if (textAsset != null)
        {
            // A missing resource or a null result leaves the list empty, which gives one empty
            // page.
            huongDanJsonsALL = JsonConvert.DeserializeObject<List<HuongDanJson>>(textAsset.text) ?? new List<HuongDanJson>();
        }

        InitBtnLoc();
        InitItem();
        // default is the enum's zero value, used as the first filter.
        SetupBoLoc(default);
    }

    private void InitBtnLoc()
    {
        for (int i = 0; i < listBtnLoc.Length; i++)
        {
            // The local copy gives each listener its own index; button i selects the enum value i.
            int a = i;
            listBtnLoc[i].onClick.AddListener(() => SetupBoLoc((Enum_TypeSortHuongDan)a));
        }
    }

    private void InitItem()
    {
        for (int i = 0; i < numberItemInPage; i++)
        {
            HuongDanItem item = Instantiate(huongDanItemPrefabs, huongDanItemTrans);
            item.init(ShowReceive, i);
            item.gameObject.SetActive(false);
            huongDanItems.Add(item);
        }
    }

    private void SetupBoLoc(Enum_TypeSortHuongDan enum_BoLocHuongDan)
    {
        huongDanJsons = huongDanJsonsALL.FindAll(x => x.type == enum_BoLocHuongDan);
        // Ceiling division with a floor of one page. Example: 11 entries give (11 + 4) / 5 = 3
        // pages; 0 entries give 0, raised to 1.
        totalPage = Mathf.Max(1, (huongDanJsons.Count + numberItemInPage - 1) / numberItemInPage);
        selectPage.Init(totalPage, GotoPage);
        loadData(0);
    }

    public override void Show()
    {
        transform.SetAsLastSibling();
        gameObject.SetActive(true);
        transform.DOScale(1, 0.1f);
    }

    private void GotoPage(int GotoPage)
    {
        loadData(GotoPage);
    }

    private void loadData(int page)
    {
        for (int i = 0; i < huongDanItems.Count; i++)
        {
            // Example: page 2, row 3 maps to entry 13; rows past the end of the filtered list are
            // hidden.
            int index = page * numberItemInPage + i;
            if (index >= 0 && index < huongDanJsons.Count)
            {
                huongDanItems[i].gameObject.SetActive(true);
                huongDanItems[i].UpdateData(huongDanJsons[index]);
            }
            else
            {
                huongDanItems[i].gameObject.SetActive(false);
            }
        }
    }

    private void ShowReceive(int id)
    {
        uiManager.ShowPopupShowInfoItem(id, 1, ItemState.None);
    }
}

public class HuongDanJson
{
    public string effects;
    public string description;
    public Enum_TypeSortHuongDan type;
    public int itemInfo;
}
