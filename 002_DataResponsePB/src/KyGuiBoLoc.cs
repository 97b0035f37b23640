/*
 * Filter panel of the consignment market. It builds a type dropdown for the current view, turns
 * the chosen option into idSort or typeSort, and asks the game server for a fresh first page of
 * listings. Show is the entry point: it stores typeShow, arranges the header buttons and calls
 * LoadDropDown, which fills the options and at once runs EventDropDown on the first selectable
 * one. EventDropDown clears PopupKyGui's buy tab, resets it to page 1 and hands it typeShow before
 * sending the request, and KyGuiTabBuy's paging later sends idSort from this panel. The price sort
 * buttons and Accept only change what this panel shows.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class KyGuiBoLoc : MonoBehaviour
{
    [SerializeField] private PopupKyGui popupKyGui;
    [SerializeField] private Button btnClose;
    [SerializeField] private Button btnAccecp;
    [SerializeField] private Button btnDeny;

    /// <summary>
    /// Header button whose Group1 child is currently hidden; OnClick_Header_Btn_Top restores it
    /// when another header is chosen.
    /// </summary>
    Button lastbtnHeaderTop;
    [SerializeField] List<Button> listBtnHeaderTop;
    [SerializeField] private Button priceLowToHight;
    [SerializeField] private Button priceHightToLow;
    [SerializeField] private Button clearSortPrice;
    [SerializeField] private Button clearSortPrice1;
    [SerializeField] private TMP_Dropdown Dropdown;
    [SerializeField] GameObject objQuality;

    /// <summary>
    /// Fixed enhancement and star-grade filters, added after every view's own options;
    /// EventDropDown matches their titles back to them.
    /// </summary>
    List<Ky_Gui_Sort_Data> ky_Gui_Sort_Datas;

    /// <summary>
    /// Read by other code: KyGuiTabBuy sends idSort on page changes. EventDropDown always sets
    /// qualitysort to 0 and sets a non-zero typeSort only for a fixed filter.
    /// </summary>
    public int idSort, qualitysort, typeSort;
    int typeShow;
    /// <summary>
    /// Index of the first option that starts a search: 1 when LoadDropDown puts a header label at
    /// index 0, otherwise 0.
    /// </summary>
    int firstOptionIndex = 1;

    void Start()
    {
        this.btnClose.onClick.AddListener(() => Close());
        this.btnAccecp.onClick.AddListener(() => Onclick_Accecp());
        this.btnDeny.onClick.AddListener(() => Onclick_Deny());
        this.priceLowToHight.onClick.AddListener(() => OnclickSortPrice(true));
        this.priceHightToLow.onClick.AddListener(() => OnclickSortPrice(false));
        this.clearSortPrice.onClick.AddListener(() => OnclickClearSortPrice());
        this.clearSortPrice1.onClick.AddListener(() => OnclickClearSortPrice());
        // Records whether LoadDropDown already ran before Start, in which case the options it
        // built are not wiped.
        bool alreadyLoaded = ky_Gui_Sort_Datas != null;
        ky_Gui_Sort_Datas = GetKy_Gui_Sort_Datas();
        // Options are cleared at start unless already built, and rebuilt by LoadDropDown whenever the panel is shown.
        if (!alreadyLoaded) Dropdown.options.Clear();
        // Each change of the selection runs a new search for the chosen option.
        Dropdown.onValueChanged.AddListener(delegate
        {
            EventDropDown(Dropdown.value);
        });

        for (int a = 0; a < this.listBtnHeaderTop.Count; a++)
        {
            // Copied into a per-iteration local so each listener passes its own button.
            var btn = listBtnHeaderTop[a];
            btn.onClick.AddListener(() => this.OnClick_Header_Btn_Top(btn));
        }
        
        // The rank buttons of the gacha popup's group are rebound each time its buttonE is
        // clicked; RemoveAllListeners first keeps listeners from stacking up.
        var objRank = UiManager.Instance.uiPopupGacha.popup_gacha_group_button;
        objRank.buttonE.onClick.AddListener(() =>
        {
            for (int i = 0; i < objRank.equipRankRange.Length; i++)
            {
                // Copy of the loop index, so each closure keeps its own rank instead of the final
                // value of i.
                int ii = i;
                var btn = objRank.equipRankRange[i].GetComponent<Button>();
                btn.onClick.RemoveAllListeners();
                btn.onClick.AddListener(() => OnclickSortequipRank(ii));
            }
        });
    }

    /// <summary>
    /// Builds a new list on every call: three enhancement levels and three star grades, each with
    /// IdSort 0. Type is the value EventDropDown stores as typeSort.
    /// </summary>
    List<Ky_Gui_Sort_Data> GetKy_Gui_Sort_Datas()
    {
        return new List<Ky_Gui_Sort_Data>()
        {
            new Ky_Gui_Sort_Data()
            {
                Type = (int)ItemKyGuiAll.CUONG_HOA_CAP_1,
                IdSort = 0,
                Title = "Cường hóa cấp 1"
            },
            new Ky_Gui_Sort_Data()
            {
                Type = (int)ItemKyGuiAll.CUONG_HOA_CAP_2,
                IdSort = 0,
                Title = "Cường hóa cấp 2"
            },
            new Ky_Gui_Sort_Data()
            {
                Type = (int)ItemKyGuiAll.CUONG_HOA_CAP_3,
                IdSort = 0,
                Title = "Cường hóa cấp 3"
            },
            new Ky_Gui_Sort_Data()
            {
                Type = (int)ItemKyGuiAll.SAO_PHAN_CAP_1,
                IdSort = 0,
                Title = "Sao phân cấp 1"
            },
            new Ky_Gui_Sort_Data()
            {
                Type = (int)ItemKyGuiAll.SAO_PHAN_CAP_2,
                IdSort = 0,
                Title = "Sao phân cấp 2"
            },
            new Ky_Gui_Sort_Data()
            {
                Type = (int)ItemKyGuiAll.SAO_PHAN_CAP_3,
                IdSort = 0,
                Title = "Sao phân cấp 3"
            }
        };
    }

    /// <summary>
    /// Rebuilds the dropdown for a view type. View 0 adds a header and two fixed labels. View 2
    /// adds catalogue TypeNames, view 3 adds names of entries in PlayerStativIdValueablesDict, view
    /// 5 adds only VAN_PHONG_PHAM item names, and view 6 adds ItemType member names. View 1, or any
    /// other value, adds no view options.
    /// </summary>
    public void LoadDropDown(int type)
    {
        if (ky_Gui_Sort_Datas == null) ky_Gui_Sort_Datas = GetKy_Gui_Sort_Datas();
        // Index 0 is the header label such as "Loại" in views that add one, so selection starts at
        // the first real filter.
        firstOptionIndex = (type == 0 || type == 2 || type == 3 || type == 5 || type == 6) ? 1 : 0;
        // Set before the options are rebuilt; for view 1, index 0 is already the first enhancement
        // filter.
        Dropdown.value = firstOptionIndex;
        Dropdown.options.Clear();
        // The quality selector is visible only for views 2 and 6.
        if (type == 2 || type == 6)
        {
          
            objQuality.SetActive(true);
        }
        else
        {
            objQuality.SetActive(false);
        }

        switch (type)
        {
            case 0:
                Dropdown.options.Add(new TMP_Dropdown.OptionData { text = "Loại trang bị" });
                Dropdown.options.Add(new TMP_Dropdown.OptionData { text = "Trang bị" });
                Dropdown.options.Add(new TMP_Dropdown.OptionData { text = "Mảnh" });
                break;
            case 1:
                break;
            case 2:
                Dropdown.options.Add(new TMP_Dropdown.OptionData { text = "Loại" });
                // Each catalogue entry whose Type is not one of the nine excluded values adds its
                // TypeName; view 6 excludes the same nine ItemType values.
                foreach (var item in ItemManager.itemInfos.Values)
                {
                    if (item.Type != ItemType.NONE && item.Type != ItemType.Ai_ngoc_ban_phi &&
                        item.Type != ItemType.AN_KHAM && item.Type != ItemType.CUONG_HOA &&
                        item.Type != ItemType.MUA_DE_CUONG_HOA && item.Type != ItemType.MUA_DE_NANG_PHAM_CHAT &&
                        item.Type != ItemType.NANG_PHAM_CHAT && item.Type != ItemType.THAO_NGOC &&
                        item.Type != ItemType.TRANG_BI)
                    {
                        // Options are de-duplicated by text, so many items that share a type name
                        // add a single entry.
                        var _temp = Dropdown.options.FirstOrDefault(n => n.text == item.TypeName);
                        if (_temp == null)
                        {
                            Dropdown.options.Add(new TMP_Dropdown.OptionData { text = item.TypeName }); ;
                        }
                    }
                }
                break;
            case 3:
                Dropdown.options.Add(new TMP_Dropdown.OptionData { text = "Loại" });
                // The option text is the item name, so EventDropDown resolves it through
                // GetPlayerStaticPB, unless the name also equals a catalogue TypeName.
                foreach (System.Collections.Generic.KeyValuePair<long, ItemInfo> playerValueable in GameManager.Instance._myInventory.PlayerStativIdValueablesDict())
                {
                    if (playerValueable.Value.itemType != (int)ItemType.NONE && playerValueable.Value.itemType != (int)ItemType.AN_KHAM && playerValueable.Value.itemType != (int)ItemType.NANG_PHAM_CHAT)
                    {
                        var _temp = Dropdown.options.FirstOrDefault(n => n.text == playerValueable.Value.name);
                        if (_temp == null)
                        {
                            Dropdown.options.Add(new TMP_Dropdown.OptionData { text = playerValueable.Value.name }); ;
                        }
                    }

                }
                break;
            case 5:
                Dropdown.options.Add(new TMP_Dropdown.OptionData { text = "Loại văn phòng" });
                // Only items whose itemType is VAN_PHONG_PHAM are listed, one entry for each
                // distinct name.
                foreach (System.Collections.Generic.KeyValuePair<long, ItemInfo> playerValueable in GameManager.Instance._myInventory.PlayerStativIdValueablesDict())
                {
                    if (playerValueable.Value.itemType == (int)ItemType.VAN_PHONG_PHAM)
                    {
                        var _temp = Dropdown.options.FirstOrDefault(n => n.text == playerValueable.Value.name);
                        if (_temp == null)
                        {
                            Dropdown.options.Add(new TMP_Dropdown.OptionData { text = playerValueable.Value.name }); ;
                        }
                    }
                }
                break;
            case 6:
                Dropdown.options.Add(new TMP_Dropdown.OptionData { text = "Phụ tùng" });
                // Lists ItemType member names. NONE is excluded by its name, the others by value.
                // EventDropDown resolves such a name by catalogue TypeName first, then by static
                // item name, and finally by Enum.TryParse.
                foreach (int item in System.Enum.GetValues(typeof(ItemType)))
                {
                    var typeName = ((ItemType)item).ToString();
                    if (typeName != "NONE" && (ItemType)item != ItemType.Ai_ngoc_ban_phi &&
                        (ItemType)item != ItemType.AN_KHAM && (ItemType)item != ItemType.CUONG_HOA &&
                        (ItemType)item != ItemType.MUA_DE_CUONG_HOA && (ItemType)item != ItemType.MUA_DE_NANG_PHAM_CHAT &&
                        (ItemType)item != ItemType.NANG_PHAM_CHAT && (ItemType)item != ItemType.THAO_NGOC &&
                        (ItemType)item != ItemType.TRANG_BI)
                    {
                        var _temp = Dropdown.options.FirstOrDefault(n => n.text == typeName);
                        if (_temp == null)
                        {
                            Dropdown.options.Add(new TMP_Dropdown.OptionData { text = typeName }); ;
                        }
                    }

                }

                break;
        }

        // The fixed filters follow the view's own options. In view 0, for example, index 0 is the
        // header, indexes 1 and 2 are the two labels, and indexes 3 to 8 are the six fixed
        // filters.
        foreach (var k in ky_Gui_Sort_Datas)
        {
            Dropdown.options.Add(new TMP_Dropdown.OptionData { text = k.Title });
        }



        Dropdown.RefreshShownValue();
        // Starts the search for the first selectable option once the list is complete.
        EventDropDown(firstOptionIndex);
    }

    /// <summary>
    /// Turns the option text at index into filter values and requests listings. A fixed-filter
    /// title sets typeSort. Otherwise idSort comes, in this order, from a catalogue entry with that
    /// TypeName, a static item with that name, an ItemType member with that name, or else 0.
    /// </summary>
    void EventDropDown(int index)
    {
        int _idsort = 0;
        int _qualitysort = 0;
        int _typeSort = 0;

        // A header label, when present at index 0, starts no search.
        if (index < firstOptionIndex) return;
        string s = Dropdown.options[index].text;
        Debug.LogError(s + "|index =" + index);
        var ky_Gui_Sort_Data = ky_Gui_Sort_Datas.Find(x => x.Title == s);
        if (ky_Gui_Sort_Data != null)
        {
            _typeSort = ky_Gui_Sort_Data.Type;
        }
        else
        {
            // Looked up before the catalogue match, although a catalogue match takes priority over
            // it.
            var _staticPB = GameManager.Instance._myInventory.GetPlayerStaticPB(s);
            var item = ItemManager.itemInfos.Values.ToList().Find(x => x.TypeName == s);
            if (item != null)
            {
                _idsort = (int)item.Type;
            }
            else if (_staticPB != null)
            {
                _idsort = (int)_staticPB.id;
            }
            else
            {
                // Reached only for names that no catalogue entry or static item matches, such as
                // view 6's enum names; an unknown name gives 0.
                _idsort = Enum.TryParse(s, out ItemType parsedType) ? (int)parsedType : 0;
            }
        }

        idSort = _idsort;
        qualitysort = _qualitysort;
        Debug.LogError(idSort);
        // Old rows are hidden and paging reset to 1 before the request, so the response fills a
        // fresh first page; typeShow is handed to the tab at the same time.
        popupKyGui.tabBuy.ClearTab();
        popupKyGui.tabBuy.selectPage.CurrentPage = 1;
        popupKyGui.tabBuy.typeShow = typeShow;
        typeSort = _typeSort;
        Debug.LogError("idSort" + idSort + "qualitysort" + qualitysort + "typeSort" + typeSort);
        // Sent without a message body, unlike KyGuiTabBuy's page request, which sends idSort.
        NetworkManager.Instance.SendOut(NetworkManager.GameServerTarget, CMDClient.SHOP_KI_GUI_SEVER);
    }

    /// <summary>
    /// Only swaps which price button is visible: low-to-high hides itself and shows high-to-low,
    /// and the reverse. No request is sent.
    /// </summary>
    private void OnclickSortPrice(bool IsLowToHight)
    {
        this.priceLowToHight.gameObject.SetActive(!IsLowToHight);
        this.priceHightToLow.gameObject.SetActive(IsLowToHight);
    }

    /// <summary>
    /// Shows both price buttons again.
    /// </summary>
    private void OnclickClearSortPrice()
    {
        this.priceLowToHight.gameObject.SetActive(true);
        this.priceHightToLow.gameObject.SetActive(true);
    }

    void OnclickSortequipRank(int rank)
    {

    }

    /// <summary>
    /// Restores Group1 on the previous header and hides it on the chosen one. Choosing the same
    /// header again leaves it hidden, because the restore runs first. A header without a Group1
    /// child is still recorded as the last one.
    /// </summary>
    public void OnClick_Header_Btn_Top(Button btn)
    {
        if (lastbtnHeaderTop != null)
            lastbtnHeaderTop.transform.Find("Group1").gameObject.SetActive(true);
        if (btn.transform.Find("Group1") != null)
            btn.transform.Find("Group1").gameObject.SetActive(false);

        lastbtnHeaderTop = btn;
    }

    /// <summary>
    /// Disables Accept after one press and shows a notice; only Show enables it again.
    /// </summary>
    void Onclick_Accecp()
    {
        btnAccecp.interactable = false;
        CanvasNotice.Instance.ShowTextNotice("Hãy nạn kim cương hợp lệ và bắt đầu tìm kiếm !");
    }

    void Onclick_Deny()
    {
        Close();
    }

    /// <summary>
    /// Only _typeShow is used: it is stored for EventDropDown, decides which header buttons show,
    /// and picks the dropdown contents.
    /// </summary>
    public void Show(int _levelsort, int _qualitysort, int _typeSort, int _typeShow)
    {
        typeShow = _typeShow;
        //set dang phai disable
        if (_typeShow == 3)
        {
            // View 3 keeps the first header selected and hides the others. Headers that are
            // already inactive are skipped, so an inactive first header is not selected.
            for (int a = 0; a < this.listBtnHeaderTop.Count; a++)
            {
                if (!this.listBtnHeaderTop[a].gameObject.activeSelf) continue;
                if (a == 0)
                    this.OnClick_Header_Btn_Top(this.listBtnHeaderTop[a]);
                else
                    this.listBtnHeaderTop[a].gameObject.SetActive(false);
            }
        }
        else
        {
            // Every other view reactivates all headers and selects the first one.
            for (int a = 0; a < this.listBtnHeaderTop.Count; a++)
            {
                this.listBtnHeaderTop[a].gameObject.SetActive(true);
                if (a == 0)
                    this.OnClick_Header_Btn_Top(this.listBtnHeaderTop[a]);
            }
        }
        btnAccecp.interactable = true;
        gameObject.SetActive(true);
        // Runs last, after typeShow is stored, because the search it starts hands typeShow to the
        // buy tab.
        LoadDropDown(_typeShow);
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }

    #region dispose
    public void Dispose()
    {
    }
    #endregion

    [ContextMenu("AssignControls")]
    private void AssignControls()
    {
        // Editor menu helper that binds the controls by fixed child paths; a missing child makes
        // GetComponent throw.
        Dropdown = transform.Find("Panel/TypeSort/Dropdown").GetComponent<TMP_Dropdown>();
        clearSortPrice = transform.Find("Panel/PriceSort/ClearSortPrice").GetComponent<Button>();
        clearSortPrice1 = transform.Find("Panel/PriceSort/ClearSortPrice1").GetComponent<Button>();
        priceHightToLow = transform.Find("Panel/PriceSort/PriceHightToLow").GetComponent<Button>();
        priceLowToHight = transform.Find("Panel/PriceSort/PriceLowToHight").GetComponent<Button>();
        btnClose = transform.Find("Panel/ButtonHideContainer/ButtonHide/ButtonClose").GetComponent<Button>();
        btnAccecp = transform.Find("Btn/ButtonAccepted").GetComponent<Button>();
        btnDeny = transform.Find("Btn/ButtonCancel").GetComponent<Button>();
    }

    [ContextMenu("CollectHeaderButtons")]
    private void CollectHeaderButtons()
    {
        // Rebuilds the header list in child order from the Content children that are active right
        // now; inactive children are left out.
        listBtnHeaderTop = new List<Button>();
        var content = transform.Find("Panel/Headers/View/Content");
        for (int i = 0; i < content.childCount; i++)
        {
            var t = content.GetChild(i);
            if (t.gameObject.activeSelf)
                listBtnHeaderTop.Add(t.GetComponent<Button>());
        }
    }

    /// <summary>
    /// True for the three star-grade filters, whose titles share this prefix.
    /// </summary>
    private bool IsStarGradeSort(Ky_Gui_Sort_Data x)
    {
        return x.Title.Contains("Sao phân cấp");
    }
}

/// <summary>
/// One fixed filter entry: Title is both the dropdown text and the lookup key, and Type is stored
/// as typeSort. IdSort is 0 in every entry GetKy_Gui_Sort_Datas builds.
/// </summary>
public class Ky_Gui_Sort_Data
{
    public string Title;
    public int IdSort;
    public int Type;
}
