/*
 * Runs a treasure-wheel popup. Init parses a JSON list of wheel configurations, then wires the
 * single-roll and ten-roll buttons and the left and right tab arrows. Show waits one frame, sizes
 * the tab strip and opens tab 0. Choosing a tab copies that entry's wheel id, ticket type, roll
 * icon and reward slots into the popup, so a roll always sends the wheel on screen. A roll checks
 * gold when the ticket type is 0, sends a VQBBT request, and a delay coroutine later re-enables
 * the buttons. Close and Dispose copy Item_Veu and Item_Veu10 back into GameManager's Vequay
 * fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DataResponsePB;
using TMPro;
using UnityEngine;
using UnityEngine.UI;


public class KhoBauBiThuat : PopupBase
{
    /// <summary>
    /// Wheel id of the shown tab, set by Onclick_ShowTab and sent as Id in each roll request.
    /// </summary>
    private int   idVongQuay;
    private long  ValueVequay;
    /// <summary>
    /// Ticket type of the shown tab; only 0 makes Onclick_Roll check gold before sending.
    /// </summary>
    private long typeVeQuay;
    [SerializeField] private List<ItemSlotUI> itemSlotUis;
    [SerializeField] private List<Button>     btnTab;
    [SerializeField] private Button btnRoll_1;
    [SerializeField] private Image IconRoll1;
    [SerializeField] private TextMeshProUGUI txtValueRoll_1;
    [SerializeField] private Button btnRoll_10;
    [SerializeField] private Image IconRoll10;
    [SerializeField] private TextMeshProUGUI txtValueRoll_10;

    /// <summary>
    /// Moves by one per arrow press, and the arrows hide at the ends, so it stays between 0 and
    /// btnTab.Count - 1.
    /// </summary>
    private int tabId = 0;
    /// <summary>
    /// Entries in tab order: entry i feeds tab i, so the JSON needs at least as many entries as
    /// btnTab.
    /// </summary>
    private List<KhoBauBiThuatInfoJson> khoBauBiThuatInfoJsons;
    [SerializeField] private RectTransform contenGif;
    [SerializeField] private Button buttonLeft;
    [SerializeField] private Button buttonRight;
    // Icon and count label of the support item beside the rolls.
    [SerializeField] private Image IG_SLVp;
    [SerializeField] private TextMeshProUGUI TxtValueSLVp;
    public override void Close()
    {
        GameManager.Instance.Vequay = GameManager.Instance.Item_Veu;
        GameManager.Instance.Vequay10 = GameManager.Instance.Item_Veu10;
        base.Close();
    }

    public override void Dispose()
    {
        // Removing the roll listeners keeps a later Init from stacking a second handler on each
        // button.
        btnRoll_1.onClick.RemoveAllListeners();
        btnRoll_10.onClick.RemoveAllListeners();
        GameManager.Instance.Vequay = GameManager.Instance.Item_Veu;
        GameManager.Instance.Vequay10 = GameManager.Instance.Item_Veu10;
    }

    public override void Init(UiManager _uiManager)
    {
        // Every reward slot starts as item 0 with value 0 until a tab fills it.
        foreach (var slot in itemSlotUis)
        {
            slot.InitShowSmallInfo(0, 0);
        }
        Get_KhoBuuBiThuatJson();
        DelayBtnRoll(.5f);
        btnRoll_1.onClick.AddListener(() =>
        {
            // With the Button component disabled, further clicks do nothing until IEM_DelayBtnRoll
            // turns it back on; type 1 is the single roll.
            btnRoll_1.enabled = false;
            Onclick_Roll(1);
        });

        btnRoll_10.onClick.AddListener(() =>
        {
            btnRoll_10.enabled = false;
            // Type 2 is the ten-roll, priced by PriceVequay10.
            Onclick_Roll(2);
        });


        tabId = 0;
        // Both local functions capture index and keep it equal to tabId after each press.
        int index = tabId;
        buttonLeft.gameObject.SetActive(false);
        buttonRight.gameObject.SetActive(true);
        void left()
        {
            
            UnActiveAllTab();
            tabId -= 1;
            index = tabId;
            buttonLeft.gameObject.SetActive(true);
            // Reaching tab 0 hides the left arrow; the right arrow shows again because index is
            // now below btnTab.Count.
            if (index < 1)
            {
                buttonLeft.gameObject.SetActive(false);

            }
            if (index >= btnTab.Count)
            {
                buttonRight.gameObject.SetActive(false);
            }
            if (index < btnTab.Count)
            {
                buttonRight.gameObject.SetActive(true);
            }
            Onclick_ShowTab(index);
        }

        void right()
        {
            UnActiveAllTab();
            tabId += 1;
            index = tabId;
            buttonRight.gameObject.SetActive(true);
            // With 3 tabs, pressing right from tab 1 gives index 2, which equals Count - 1, so the
            // right arrow hides.
            if (index >= btnTab.Count-1)
            {
                buttonRight.gameObject.SetActive(false);

            }
            if (index < 1)
            {
                buttonLeft.gameObject.SetActive(false);

            }
            if (index > 0)
            {
                buttonLeft.gameObject.SetActive(true);
            }
            Onclick_ShowTab(index);
        }
        buttonLeft.onClick.AddListener(left);
        buttonRight.onClick.AddListener(right);
    }

    public override void Show()
    {
        // GameManager's UPdateAfterVequay now calls UpdateValueItem, which stores the passed value
        // as item_SLVp.
        GameManager.Instance.UPdateAfterVequay = UpdateValueItem;
        IEnumerator IEM_Show()
        {
            yield return new WaitForEndOfFrame();
            UnActiveAllTab();

            // Each tab gets 390 units of width, and the height is the width divided by 2.167; 3
            // tabs give 1170 by about 540.
            contenGif.sizeDelta = new Vector2(390 * btnTab.Count, (390 * btnTab.Count) / 2.167f);
            UpdateSlVp();

            Onclick_ShowTab(0);

            SavePopupStar();
            eventFlyCoinName = IA_Names.FlyCoin;
            Vector3 getPos_1 = btnRoll_1.transform.position;
            lastPosGetTResouce = new Vector3(getPos_1.x, getPos_1.y+0.75f, getPos_1.z);
        }

        StartCoroutine(IEM_Show());
    }
    // reads its own.
    void Get_KhoBuuBiThuatJson()
    {
        khoBauBiThuatInfoJsons = Newtonsoft.Json.JsonConvert.DeserializeObject<List<KhoBauBiThuatInfoJson>>(LoadPrefab.Instance.Load<TextAsset>("Json/KhoBauBiThuat/KhoBauBiThuat").text);
    }

    // Marks this popup as the one on screen.
    void SavePopupStar()
    {
        currentPopup = this;
    }

    // Fly-coin effect name and target point; nothing in this game plays the effect yet.
    private string eventFlyCoinName;
    private Vector3 lastPosGetTResouce;

    // Count label text of an item, as the roll buttons show it ("x5").
    string GetValueItem(long value)
    {
        return $"x{value}";
    }

    void UpdateSlVp()
    {
        UpdateValueItem(GameManager.Instance.item_SLVp);
    }
    void UnActiveAllTab()
    {
        // contenGif needs at least btnTab.Count children, because child i is hidden for each tab.
        for (int i = 0; i < btnTab.Count; i++)
        {
            contenGif.transform.GetChild(i).gameObject.SetActive(false);
            btnTab[i].transform.GetChild(0).GetComponent<Animator>().enabled = false;
            btnTab[i].transform.GetChild(0).gameObject.SetActive(false);
            btnTab[i].transform.GetChild(0).GetChild(0).localRotation = Quaternion.identity;
            btnTab[i].transform.GetChild(0).GetChild(0).localScale = Vector3.one*0.8f;
        }
    }
    void Onclick_ShowTab(int id)
    {
        int index = id;
        
        UnActiveAllTab();
        contenGif.transform.GetChild(index).gameObject.SetActive(true);
        btnTab[index].transform.GetChild(0).GetComponent<Animator>().enabled = true;
        btnTab[index].transform.GetChild(0).gameObject.SetActive(true);
        // The chosen marker is turned 45 degrees at full scale; UnActiveAllTab leaves the others
        // unturned at 0.8.
        btnTab[index].transform.GetChild(0).GetChild(0).localRotation = Quaternion.Euler(0, 0, 45);
        btnTab[index].transform.GetChild(0).GetChild(0).localScale = Vector3.one;

        KhoBauBiThuatInfoJson infos = khoBauBiThuatInfoJsons[index];

        Sprite iconRoll = ResourceManager.IconItem(infos.iconBtn.ToString());
        IconRoll1.sprite = iconRoll;
        IconRoll10.sprite = iconRoll;
        idVongQuay = infos.id;
        typeVeQuay = infos.typeVeQuay;

        // Slot i takes itemId[i] and itemValue[i], so both lists need at least itemSlotUis.Count
        // entries.
        for (var i=0;i<itemSlotUis.Count;i++)
        {
            ItemSlotUI itemSlotUI = itemSlotUis[i];
            itemSlotUI.InitShowSmallInfo(infos.itemId[i],infos.itemValue[i]);
            
        }
    }
    void Onclick_Roll(int type)
    {
        long idRool = idVongQuay;
        // Sent as TaxGold; it stays 0 unless a ten-roll on a type-0 wheel has enough gold, and
        // then it is minus PriceVequay10.
        long valueGold = 0;
        if (type == 2)
        {
            if (typeVeQuay == 0)
            {


                if (GameManager.Instance._myInventory.MoneyGold >= GameManager.Instance.PriceVequay10)
                {
                    AudioManager.Instance.Play1Time(AudioManager.Instance.GetSoundFx(IA_Sounds.DropGold));
                    valueGold = -GameManager.Instance.PriceVequay10;
                }
                else
                {
                     // Without enough gold, the money popup opens and the method returns before
                     // any request is sent.
                     UiManager.Instance.ShowPopupMoney();
                    return;
                }
            }
        }
        else
        {
            // The single roll only checks gold and plays the sound; TaxGold stays 0.
            if (typeVeQuay == 0)
            {


                if (GameManager.Instance._myInventory.MoneyGold >= GameManager.Instance.PriceVequay)
                {
                    AudioManager.Instance.Play1Time(AudioManager.Instance.GetSoundFx(IA_Sounds.DropGold));
                }
                else
                {
                    UiManager.Instance.ShowPopupMoney();
                    return;
                }
            }
        }
            
        // The JSON is built by hand and Action is always 5; wheel id 3 with PriceVequay10 500
        // gives {"Id":3,"Action":5, "TaxGold":-500 }.
        GameManager.Instance.SendServerByNamekeyNew(CMDClient.VQBBT, "{\"Id\":" + idRool + ",\"Action\":5, \"TaxGold\":" + valueGold + " }");
        DelayBtnRoll(3f);

    }


    /// <summary>
    /// Stores the value, sets the support-item icon, then writes both roll labels twice; the second
    /// call runs last, so both labels end with Item_Veu10.
    /// </summary>
    public void UpdateValueItem(long id)
    {
        GameManager.Instance.item_SLVp = id;
        IG_SLVp.sprite =
            ResourceManager.IconItem(StringConfig.TEM_HO_TRO_NGAY_VIP.ToString());

        string value = GetValueItem(GameManager.Instance.item_SLVp);

        if (value == "x1")
            value = Utils.FormatNumber(GameManager.Instance.Item_SLVp);
        
        UpdateTxtValueItem(GameManager.Instance.Item_Veu);
        UpdateTxtValueItem(GameManager.Instance.Item_Veu10);
    }

    public void UpdateTxtValueItem(long value)
    {
        txtValueRoll_1.text = $"x{value}";
        txtValueRoll_10.text = $"x{value}";
    }

    void DelayBtnRoll(float time)
    {
        StartCoroutine(IEM_DelayBtnRoll(time));
    }

    IEnumerator IEM_DelayBtnRoll(float time)
    {
        // After the wait, both roll icons become item 0's icon, the counts become 1 and 10, and
        // the support-item label is refreshed from Item_SLVp.
        yield return new WaitForSeconds(time);
        
        
        IconRoll1.sprite = ResourceManager.IconItem(0.ToString());
        GameManager.Instance.Item_Veu = 1;
        txtValueRoll_1.text = $"x{GameManager.Instance.Item_Veu}";
        IconRoll10.sprite = ResourceManager.IconItem(0.ToString());
        GameManager.Instance.Item_Veu10 = 10;
        txtValueRoll_10.text = $"x{GameManager.Instance.Item_Veu10}";
        GameManager.Instance.item_SLVp = GameManager.Instance.Item_SLVp;
        IG_SLVp.sprite =
            ResourceManager.IconItem(StringConfig.TEM_HO_TRO_NGAY_VIP.ToString());
        TxtValueSLVp.text = Utils.FormatNumber(GameManager.Instance.Item_SLVp);
        // Both buttons are re-enabled only after every label is set.
        btnRoll_1.enabled = true;
        btnRoll_10.enabled = true;
    }
}

/// <summary>
/// One wheel entry: id and typeVeQuay drive the roll request, iconBtn picks the roll icon, and
/// itemId and itemValue pair by index into the reward slots.
/// </summary>
[Serializable]
public class KhoBauBiThuatInfoJson
{
    public int id;
    public int iconBtn;
    public int typeVeQuay;
    public List<int> itemId;
    public List<int> itemValue;
}
