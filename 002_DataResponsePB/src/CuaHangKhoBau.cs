/*
 * Runs a treasure-shop popup with tabbed item slots and two roll buttons that cost accumulated
 * points. Init wires the tab, roll and arrow buttons, prepares every slot, loads the tab table
 * from a JSON text asset and opens tab 1. Onclick_ShowTab fills the roll icons and cost labels,
 * resets all tabs through UnActiveAllTab, then activates one slot per item id of the chosen tab.
 * ValueVequay is the shared per-roll cost: UpdateTxtValueItem sets it, and Onclick_Roll checks it
 * against the inventory before locking both roll buttons for a few seconds.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class CuaHangKhoBau : PopupBase
{
    private int idVongQuay;
    /// <summary>
    /// Point cost of one roll; the ten-roll label and check use ten times this value.
    /// </summary>
    private long ValueVequay;
    /// <summary>
    /// Item id whose icon is shown on the roll buttons, passed as a string key to
    /// ResourceManager.IconItem.
    /// </summary>
    private long typeVeQuay;

    /// <summary>
    /// Slot views reused by every tab; a tab fills slots from index 0 upward, so there must be at
    /// least as many slots as that tab has item ids.
    /// </summary>
    [SerializeField] private List<ItemSlotUI> itemSlotUis = new List<ItemSlotUI>();
    [SerializeField] private List<Button> btnTab = new List<Button>();
    [SerializeField] private Sprite tabOn;
    [SerializeField] private Sprite tabOff;

    [SerializeField] private Button btnRoll_1;
    [SerializeField] private Image IconRoll1;
    [SerializeField] private TextMeshProUGUI txtValueRoll_1;

    [SerializeField] private Button btnRoll_10;
    [SerializeField] private Image IconRoll10;
    [SerializeField] private TextMeshProUGUI txtValueRoll_10;

    /// <summary>
    /// Tab currently shown; it starts at 0, so the first Onclick_ShowTab(1) from Init takes the
    /// full loading path.
    /// </summary>
    private int tabId;

    private bool IsActive;

    private List<CuaHangKhoBauInfoJson> CuaHangKhoBauJson = new List<CuaHangKhoBauInfoJson>();

    [SerializeField] private RectTransform contenGif;

    [SerializeField] private Button buttonLeft;
    [SerializeField] private Button buttonRight;

    public override void Close()
    {
        IsActive = false;
        gameObject.SetActive(false);
    }

    public override void Dispose()
    {
        Destroy(gameObject);
    }

    public override void Init(UiManager _uiManager)
    {
        this.uiManager = _uiManager;

        // Listeners are cleared before adding so that calling Init again does not stack duplicate
        // handlers.
        btnRoll_1.onClick.RemoveAllListeners();
        btnRoll_10.onClick.RemoveAllListeners();

        for (int i = 0; i < btnTab.Count; i++)
        {
            var id = i; // Bắt biến cục bộ
            btnTab[i].onClick.RemoveAllListeners();
            // The button's list index is passed as the tab id.
            btnTab[i].onClick.AddListener(() => Onclick_ShowTab(id));
        }

        btnRoll_1.onClick.AddListener(() => Onclick_Roll(1));
        // The value 2 marks the ten-roll request in Onclick_Roll.
        btnRoll_10.onClick.AddListener(() => Onclick_Roll(2));

        foreach (var item in itemSlotUis)
        {
            item.OnInit(uiManager);
            item.gameObject.SetActive(false);
        }

        // Each entry's id matches a tab id, and Onclick_ShowTab looks the entry up by it.
        CuaHangKhoBauJson =
            Newtonsoft.Json.JsonConvert.DeserializeObject<List<CuaHangKhoBauInfoJson>>(LoadPrefab.Instance.Load<TextAsset>("Json/CuaHangKhoBau/UICuaHangKhoBau").text);

        Onclick_ShowTab(1);

        buttonLeft.onClick.RemoveAllListeners();
        buttonRight.onClick.RemoveAllListeners();

        buttonLeft.onClick.AddListener(() => { UpdateSlVp(); });

        buttonRight.onClick.AddListener(() => { UpdateSlVp(); });
    }

    public override void Show()
    {
        IsActive = true;
        gameObject.SetActive(true);

        // Pop-in effect: shrink to 0.9 over 0.2 s, then return to full scale over 0.1 s.
        DG.Tweening.Sequence sequence = DG.Tweening.DOTween.Sequence();
        sequence.Append(transform.DOScale(new Vector3(1 - 0.1f, 1 - 0.1f, 1 - 0.1f), 0.2f));
        sequence.Append(transform.DOScale(new Vector3(1, 1, 1), 0.1f));
        sequence.Play();
    }

    private void UpdateSlVp()
    {
    }

    /// <summary>
    /// Resets to a blank state by hiding all slots, greying out every tab with the off sprite and
    /// hiding both arrows; Onclick_ShowTab then turns back on what the chosen tab needs.
    /// </summary>
    void UnActiveAllTab()
    {
        foreach (ItemSlotUI item in itemSlotUis)
        {
            item.gameObject.SetActive(false);
        }

        foreach (Button button in btnTab)
        {
            button.interactable = false;
            button.GetComponentInChildren<Image>().sprite = tabOff;
            button.GetComponentInChildren<Image>().SetNativeSize();
        }

        buttonLeft.gameObject.SetActive(false);
        buttonRight.gameObject.SetActive(false);
    }


    private void Onclick_ShowTab(int id)
    {
        // Choosing the tab already shown does not reload items: it re-enables all tab buttons with
        // the on sprite and hides the slots.
        if (tabId == id)
        {
            foreach (Button button in btnTab)
            {
                button.interactable = true;
                button.GetComponentInChildren<Image>().sprite = tabOn;
                button.GetComponentInChildren<Image>().SetNativeSize();
            }

            foreach (ItemSlotUI item in itemSlotUis)
            {
                item.OnInit(uiManager);
                item.gameObject.SetActive(false);
            }

            return;
        }

        btnRoll_1.interactable = true;
        btnRoll_10.interactable = true;

        // Stays null when no JSON entry has this id.
        CuaHangKhoBauInfoJson info = null;
        foreach (CuaHangKhoBauInfoJson json in CuaHangKhoBauJson)
        {
            if (json.id == id)
            {
                info = json;
                break;
            }
        }
        
        // The one-roll icon uses the typeVeQuay field, while the ten-roll icon uses the entry's
        // own typeVeQuay.
        IconRoll1.sprite = ResourceManager.IconItem(typeVeQuay.ToString());
        txtValueRoll_1.text = ValueVequay.ToString();

        IconRoll10.sprite = ResourceManager.IconItem(((int)info.typeVeQuay).ToString());
        txtValueRoll_10.text = (ValueVequay * 10).ToString();
        tabId = id;

        UnActiveAllTab();

        // The tab id picks an entry by position id - 1: tab 1 shows five copies of item 1, tab 2
        // shows items 70000 to 70004 with amounts 5, 5, 5, 5, 1, and tab 3 shows the JSON entry.
        var itemLists = new List<CuaHangKhoBauInfoJson>()
        {
            new CuaHangKhoBauInfoJson() { itemId = new List<int>() { 1, 1, 1, 1, 1 } },
            new CuaHangKhoBauInfoJson()
            {
                itemId = new List<int>() { 70000, 70001, 70002, 70003, 70004 },
                itemValue = new List<int>() { 5, 5, 5, 5, 1 }
            },
            info
        };

        for (int i = 0; i < itemLists[id - 1].itemId.Count; i++)
        {
            itemSlotUis[i].OnActive(itemLists[id - 1].itemId[i]);

            // Only tab 3 also shows each item's amount, taken from itemValue at the same index.
            if (id == 3)
            {
                itemSlotUis[i].InitShowSmallInfo(itemLists[id - 1].itemId[i], itemLists[id - 1].itemValue[i]);
            }
        }

        // Arrow buttons appear only on tab 3, and the left one starts disabled.
        buttonLeft.gameObject.SetActive(id == 3);
        buttonRight.gameObject.SetActive(id == 3);

        buttonLeft.interactable = false;

        if (id != 3)
            return;

        UpdateSlVp();
    }

    private void Onclick_Roll(int type)
    {
        // A roll needs at least one roll's cost; with ValueVequay at 50000 and 30000 points, the
        // notice asks for 50000.
        if (GameManager.Instance._myInventory.KhoBauDiem < ValueVequay)
        {
            CanvasNotice.Instance.ShowTextNotice($"Bạn cần <color=#ff0000>{ValueVequay}</color> điểm tích lũy.");
            return;
        }

        // Ten rolls need ten times the cost, for example 500000 points when the cost is 50000.
        if (type == 2 && GameManager.Instance._myInventory.KhoBauDiem < (ValueVequay * 10))
        {
            CanvasNotice.Instance.ShowTextNotice(
                $"Bạn cần <color=#ff0000>{ValueVequay * 10}</color> điểm tích lũy.");
            return;
        }

        // Once both checks pass, the roll buttons are locked for 5 seconds.
        DelayBtnRoll(5f);
    }

    /// <summary>
    /// Every slot whose item is a Resource shows the given id with amount 1000, and the roll cost
    /// is set to 50000.
    /// </summary>
    public void UpdateValueItem(long id)
    {
        foreach (ItemSlotUI item in itemSlotUis)
        {
            if (item.itemType == ProtoBuf.ItemType.Resource)
            {
                UpdateTxtValueItem(50000);
                item.InitShowSmallInfo((int)id, 1000);
            }
        }
    }

    /// <summary>
    /// Stores the new per-roll cost and redraws both roll buttons, taking both icons from the
    /// typeVeQuay field.
    /// </summary>
    public void UpdateTxtValueItem(long value)
    {
        ValueVequay = value;

        IconRoll1.sprite = ResourceManager.IconItem(typeVeQuay.ToString());
        txtValueRoll_1.text = ValueVequay.ToString();

        IconRoll10.sprite = ResourceManager.IconItem(typeVeQuay.ToString());
        txtValueRoll_10.text = (ValueVequay * 10).ToString();
    }

    private void DelayBtnRoll(float time)
    {
        btnRoll_1.interactable = false;
        btnRoll_10.interactable = false;

        StartCoroutine(IEM_DelayBtnRoll(time));
    }

    /// <summary>
    /// Runs on this object, so deactivating the object before the wait ends stops the coroutine,
    /// and the buttons stay locked until Onclick_ShowTab opens a different tab.
    /// </summary>
    private IEnumerator IEM_DelayBtnRoll(float time)
    {
        yield return new WaitForSeconds(time);
        btnRoll_1.interactable = true;
        btnRoll_10.interactable = true;
    }
}
