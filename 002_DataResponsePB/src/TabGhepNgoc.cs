/*
 * Runs a gem-merging tab inside PopupCuongHoa. The player picks a gem from the bag slots the popup
 * passes in, and the tab copies it into equipSlot. It shows the next-level result in nextEquipSlot
 * and measures progress against a required count: 7 in GHEP_NGOC mode, 9 in any other mode.
 * Requests go out through GameManager.SendMeltdownEquipment, and inventory changes come back
 * through OnChangeEquipOk, which is subscribed in the Show overloads and removed in Dispose. A
 * Show overload must run first, because it stores the bag list and mode. Selecting a gem assigns
 * equipSlot.OnClickSlot, which Onclick_Upgrade later invokes.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Cysharp.Text;
using Newtonsoft.Json;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TabGhepNgoc : PopupBase
{
    /// <summary>
    /// Owning popup stored by the Show overloads that take it; UpgradeResporn calls back into it,
    /// so it stays null until one of them has run.
    /// </summary>
    private PopupCuongHoa popupCuongHoa;
    /// <summary>
    /// Slot mirroring the chosen bag gem; IdItem, idInfoItem and valueCount hold -1 after ClearReq
    /// and are filled by InputEquip or InputEquipNangNgoc.
    /// </summary>
    [SerializeField] private ItemSlotUI equipSlot;
    /// <summary>
    /// Preview of the next-level gem; its idInfoItem is derived from equipSlot's info through
    /// EquipInfoManager.
    /// </summary>
    [SerializeField] private ItemSlotUI nextEquipSlot;
    /// <summary>
    /// Shows the selected count over the required count, formatted by ResetCountText.
    /// </summary>
    [SerializeField] private TextMeshProUGUI inputCount;
    [SerializeField] private TextMeshProUGUI valueCount;

    [SerializeField] private Button btnTaiChe;
    
    public long curentId;
    
    /// <summary>
    /// Selects the merge rule: SoNgocCan reads it for the required count, and InputEquip and
    /// Onclick_Upgrade branch on it. Close resets it to GHEP_NGOC.
    /// </summary>
    GhepNgocMode _mode;

    /// <summary>
    /// The bag slots handed over by PopupCuongHoa in Show.
    /// </summary>
    private List<ItemSlotUI> ItemSlotUIs;
    /// <summary>
    /// Slot objects taken from the pool for the gems shown in this tab; given back in ClearReq/Dispose.
    /// </summary>
    private List<GameObject> ListNgocRong = new List<GameObject>();

    /// <summary>
    /// Required count in GHEP_NGOC mode; every other mode uses SO_NGOC_NANG.
    /// </summary>
    private const int SO_NGOC_GHEP = 7;
    private const int SO_NGOC_NANG = 9;

    public override void Close()
    {
        base.Close();
        _mode = GhepNgocMode.GHEP_NGOC;
    }

    /// <summary>
    /// Teardown order: stop pending Delay coroutines so no queued request fires later, return
    /// pooled slot components, reset bag slot animations, unsubscribe from inventory updates, then
    /// return this tab itself to the pool.
    /// </summary>
    public override void Dispose()
    {
        StopAllCoroutines();
        if (ListNgocRong != null)
        {
            foreach (var obj in ListNgocRong)
            {
                // An entry may carry an EquipSlot, an ItemSlotUI or both, and each component found
                // is returned to the pool separately.
                var equipSlot = obj.GetComponent<EquipSlot>();
                if (equipSlot != null)
                {
                    JalnoVia.DesignPattern.PoolingObject.Instance.ReturnObject(equipSlot);
                }

                var itemSlotUI = obj.GetComponent<ItemSlotUI>();
                if (itemSlotUI != null)
                {
                    JalnoVia.DesignPattern.PoolingObject.Instance.ReturnObject(itemSlotUI);
                }
            }

            ListNgocRong.Clear();
        }

        if (ItemSlotUIs != null)
        {
            foreach (var item in ItemSlotUIs)
            {
                item.ResetAnim();
            }
        }


        base.Dispose();
        // Pairs with AddSub_UpdateItem in the Show overloads.
        GameManager.Instance._myInventory.RemoveSub_UpdateItem(OnChangeEquipOk);

        JalnoVia.DesignPattern.PoolingObject.Instance.ReturnObject(this);
    }
    public override void Init(UiManager _uiManager)
    {
        base.Init(_uiManager);
    }
    /// <summary>
    /// ClearReq resets the selection and count text on every show, and the recycle button starts
    /// hidden.
    /// </summary>
    public override void Show()
    {
        base.Show();
        ClearReq();
        btnTaiChe.gameObject.SetActive(false);
    }
    
    
    /// <summary>
    /// Default entry point: merge mode, with the selected slot hidden until a gem is picked.
    /// </summary>
    public void Show(PopupCuongHoa _popupCuongHoa, List<ItemSlotUI> itemSlotUIs)
    {
        this.popupCuongHoa = _popupCuongHoa;
        Show();

        equipSlot.gameObject.SetActive(false);
        this.ItemSlotUIs = itemSlotUIs;
        nextEquipSlot.FindNextNgoc();
        _mode = GhepNgocMode.GHEP_NGOC;
        SetupText();
        GameManager.Instance._myInventory.AddSub_UpdateItem(OnChangeEquipOk);
    }
    /// <summary>
    /// Same as the two-argument overload but with an explicit mode; any mode other than GHEP_NGOC
    /// fills the preview with FindNextNgocNangCap, and equipSlot's visibility is left unchanged.
    /// </summary>
    public void Show(PopupCuongHoa _popupCuongHoa, List<ItemSlotUI> itemSlotUIs, GhepNgocMode mode)
    {
        this.popupCuongHoa = _popupCuongHoa;
        Show();
        _mode = mode;

        this.ItemSlotUIs = itemSlotUIs;
        if(mode == GhepNgocMode.GHEP_NGOC)
        {
            nextEquipSlot.FindNextNgoc();
        }
        else
        {
            nextEquipSlot.FindNextNgocNangCap();
        }
        SetupText();
        GameManager.Instance._myInventory.AddSub_UpdateItem(OnChangeEquipOk);
    }
    
    public long GetEquipSlotId()
    {
        return equipSlot.IdItem;
    }
    public ItemSlotUI GetEquipSlot()
    {
        return equipSlot;
    }
    
    /// <summary>
    /// Count of pooled gem objects held; compared with SoNgocCan to decide whether a meltdown
    /// request is sent.
    /// </summary>
    int SoVien => ListNgocRong.Count;

    /// <summary>
    /// The data argument is not read; any inventory change just refreshes the enhance texts and the
    /// count.
    /// </summary>
    void OnChangeEquipOk(Dictionary<ItemState, Dictionary<long, Struct_InfoItemSlot>> data)
    {
        SetupText();
        ResetCountText();
    }

    int SoNgocCan()
    {
       return _mode == GhepNgocMode.GHEP_NGOC ? SO_NGOC_GHEP : SO_NGOC_NANG;
    }
    
    /// <summary>
    /// Red when the selection is short. For example, after InputEquip in GHEP_NGOC mode valueCount
    /// is 0, which gives a red 0/7, while a count of 7 or more drops the color tags.
    /// </summary>
    void ResetCountText()
    {
        int soNgocCan = SoNgocCan();
        if (equipSlot.valueCount < soNgocCan)
        {
            inputCount.text = ZString.Format("<color=red>{0}<size=40>/{1}</size></color>", equipSlot.valueCount, soNgocCan);
        }
        else
        {
            inputCount.text = ZString.Format("{0}<size=40>/{1}</size>", equipSlot.valueCount, soNgocCan);
        }
    }

    /// <summary>
    /// Resets both slots to the -1 sentinel and returns pooled gem objects. Entries that compare
    /// null, including destroyed Unity objects, are skipped.
    /// </summary>
    public void ClearReq()
    {
        equipSlot.IdItem = -1;
        equipSlot.idInfoItem = -1;
        equipSlot.valueCount = -1;
        nextEquipSlot.idInfoItem = -1;
        nextEquipSlot.valueCount = -1;
        ResetCountText();


        foreach (var item in ListNgocRong)
        {
            if (item != null)
            {
                var equipSlot = item.GetComponent<EquipSlot>();
                if (equipSlot != null)
                {
                    JalnoVia.DesignPattern.PoolingObject.Instance.ReturnObject(equipSlot);
                }

                var itemSlotUI = item.GetComponent<ItemSlotUI>();
                if (itemSlotUI != null)
                {
                    JalnoVia.DesignPattern.PoolingObject.Instance.ReturnObject(itemSlotUI);
                }
            }
        }

        ListNgocRong.Clear();
    }

    /// <summary>
    /// With enough gems held, asks the server to melt down the selected item. Otherwise, for a
    /// positive value, disposes the first bag slot whose equip id matches and stops; a value of
    /// zero or less, or no match, does nothing.
    /// </summary>
    public void PushItemInBag(long id, long value)
    {
        if (SoVien >= SoNgocCan())
        {
                GameManager.Instance.SendMeltdownEquipment(new List<long>() { equipSlot.IdItem });
           
        }
        else
        {
            if (value > 0)
            {
                foreach (var item in ItemSlotUIs)
                {
                    if (item._struct_InfoItemSlot.EquipData != null && item._struct_InfoItemSlot.EquipData.id == id)
                    {
                        item.Dispose();
                        item.ResetAnim();
                        return;
                    }
                }
                
            }
            
        }
    }
    
    
    /// <summary>
    /// The first non-meltdown bag slot with this equip id gets its animation reset. The request
    /// list then holds the selected item's id, only when value &gt; 0 and the inventory knows it,
    /// followed by the given id if the inventory knows it. The list is sent even when empty.
    /// </summary>
    public void ShowPopupInput(long id, long value)
    {
       
        var item = ItemSlotUIs.Where(t => !t.IsMeltdownMode).FirstOrDefault(t=> t._struct_InfoItemSlot.EquipData !=null &&  t._struct_InfoItemSlot.EquipData.id == id);
        
        if (!item.IsMeltdownMode)
        {
            item.ResetAnim();
           
        }
        else
        {
            item.AnimResetAll();
            item.ResetAnim();
            
        }
        List<long> list = new();
        if (value > 0)
        {
            if (GameManager.Instance._myInventory.GetEquipData(equipSlot.IdItem) != null)
            {
                list.Add(GameManager.Instance._myInventory.GetEquipData(equipSlot.IdItem).id);
            }
        }
        if (GameManager.Instance._myInventory.GetEquipData(id) != null)
        {
            list.Add(GameManager.Instance._myInventory.GetEquipData(id).id);
        }
        GameManager.Instance.SendMeltdownEquipment(list);
    }

    /// <summary>
    /// Deferred one frame through Delay. With enough gems the selected item is melted down;
    /// otherwise a red notice shows txt plus both counts, e.g. SoVien:3 SoNgocCan:7.
    /// </summary>
    public void SendPushSlotToBag(string txt)
    {
        StartCoroutine(Delay(() =>
        {
            if (SoVien >= SoNgocCan())
            {
                GameManager.Instance.SendMeltdownEquipment(new List<long>() { equipSlot.IdItem });
            }
            else
            {
                string alert = ZString.Format(
                    "{0}\n<color=red>Số viên ngọc chuyển hoá không hợp lệ</color> SoVien:{1} SoNgocCan:{2}", txt,
                    SoVien,
                    SoNgocCan());
                CanvasNotice.Instance.ShowTextNotice(alert);
            }
        }));
    }

    /// <summary>
    /// Needs equipSlot's visual id to resolve in ItemManager, else only a notice is shown. maximum
    /// is the room left: in GHEP_NGOC mode with SoVien 3 it is 7 - 3 = 4, so the input path runs.
    /// At 0 or below, every matching slot is collected and the first is melted down on the next
    /// frame.
    /// </summary>
    public void InputEquipPb(long id, long value)
    {
        ItemInfo characterVisualData =
            ItemManager.GetItemInfo(equipSlot.GetCharacterVisualId());

        if (characterVisualData == null)
        {
            CanvasNotice.Instance.ShowTextNotice("<color=red>characterVisualData == null</color>");
            return;
        }

        List<ItemSlotUI> item = new();
        var maximum = SoNgocCan() - SoVien;
        if (maximum <= 0)
        {
            foreach (var it in ItemSlotUIs)
            {
                if (it._struct_InfoItemSlot.EquipData != null && it._struct_InfoItemSlot.EquipData.id == id)
                {
                    //Set khung
                    item.Add(it);
                }
            }

            
            
            // The list is filled before the coroutine starts, and item[0] is read when it runs one
            // frame later.
            StartCoroutine(Delay(() => { GameManager.Instance.SendMeltdownEquipment(new List<long>() { item[0]._struct_InfoItemSlot.EquipData.id }); }));
        }
        else
        {
            foreach (var it in ItemSlotUIs)
            {
                if (it._struct_InfoItemSlot.EquipData != null && it._struct_InfoItemSlot.EquipData.id == id)
                {
                    //Set khung
                    if (it != null)
                    {
                        item.Add(it);
                        break;
                    }
                }
            }
            
           
            ShowPopupInput(item[0]._struct_InfoItemSlot.EquipData.id, value);
        }


        // In both paths the first matched bag slot is marked as selected.
        if (item.Count > 0)
        {
            item[0].IsEquip = true;
        }
    }
    
    /// <summary>
    /// Merge-mode selection: clears the selection flag on every bag slot, copies the gem's look and
    /// ids into equipSlot with a zero count, and fills nextEquipSlot with the next-level info id
    /// and icon. Null or meltdown-mode slots are ignored.
    /// </summary>
    public void InputEquip(ItemSlotUI itemSlotUI)
    {
        if (_mode == GhepNgocMode.NANG_NGOC_VAT_PHAM)
        {
            InputEquipNangNgoc(itemSlotUI);
            return;
        }

        if (itemSlotUI == null || itemSlotUI.IsMeltdownMode)
        {
            return;
        }

        foreach (var item in ItemSlotUIs)
        {
            item.IsEquip = false;
        }

        equipSlot.gameObject.SetActive(true);
        equipSlot.top.color = itemSlotUI.top.color;
        equipSlot.IconItem.color = itemSlotUI.IconItem.color;
        equipSlot.frontShadow.color = itemSlotUI.frontShadow.color;
        equipSlot.IconItem.sprite = itemSlotUI.IconItem.sprite;
        equipSlot.IdItem = itemSlotUI.IdItem;
        equipSlot.valueCount = 0;
        // The slot's click handler re-selects the same bag item and ignores the slot it is given.
        // Onclick_Upgrade relies on this handler.
        equipSlot.OnClickSlot = (idEquip) => { InputEquip(itemSlotUI); };

        itemSlotUI.IsEquip = true;


        equipSlot.top.enabled = itemSlotUI.GetMeltdownMode();
        equipSlot.bottom.enabled = true;


        equipSlot.txtLevelNgoc.transform.parent.gameObject.SetActive(true);


        equipSlot.idInfoItem = itemSlotUI.idInfoItem;
        // The level label reads idInfoItem, so idInfoItem must be copied first.
        equipSlot.txtLevelNgoc.text = "Lv." + EquipInfoManager.GetNgocLevel(equipSlot.idInfoItem);
        inputCount.transform.parent.gameObject.SetActive(true);

        ResetCountText();


        // The next-level icon is looked up by that info id as a string and used for both
        // background and icon.
        nextEquipSlot.idInfoItem = EquipInfoManager.GetInfoNextLevelInfoId(EquipInfoManager.GetInfo(equipSlot
            .idInfoItem));
        nextEquipSlot.BgItem.sprite = ResourceManager.IconItem(nextEquipSlot.idInfoItem.ToString());
        nextEquipSlot.IconItem.sprite = nextEquipSlot.BgItem.sprite;

        nextEquipSlot.top.color = itemSlotUI.top.color;
        nextEquipSlot.IconItem.color = itemSlotUI.IconItem.color;
        nextEquipSlot.frontShadow.color = itemSlotUI.frontShadow.color;
        nextEquipSlot.bottom.enabled = false;
        nextEquipSlot.top.enabled = nextEquipSlot.GetMeltdownMode();
        nextEquipSlot.IsEquip = nextEquipSlot.GetMeltdownMode();
    }

    /// <summary>
    /// Upgrade-mode selection. It differs from InputEquip by leaving equipSlot.valueCount
    /// unchanged, setting nextEquipSlot.valueCount to 1 and hiding both top badges. Its click
    /// handler calls InputEquip, which routes back here while the mode stays NANG_NGOC_VAT_PHAM.
    /// </summary>
    void InputEquipNangNgoc(ItemSlotUI itemSlotUI)
    {
        if (itemSlotUI == null || itemSlotUI.IsMeltdownMode)
        {
            return;
        }

        foreach (var item in ItemSlotUIs)
        {
            item.IsEquip = false;
        }

        equipSlot.gameObject.SetActive(true);
        equipSlot.top.color = itemSlotUI.top.color;
        equipSlot.IconItem.color = itemSlotUI.IconItem.color;
        equipSlot.frontShadow.color = itemSlotUI.frontShadow.color;
        equipSlot.IconItem.sprite = itemSlotUI.IconItem.sprite;
        equipSlot.IdItem = itemSlotUI.IdItem;
        nextEquipSlot.valueCount = 1;
        equipSlot.OnClickSlot = (idEquip) => { InputEquip(itemSlotUI); };

        itemSlotUI.IsEquip = true;


        equipSlot.top.enabled = itemSlotUI.GetMeltdownMode();
        equipSlot.bottom.enabled = true;

        equipSlot.badgeTopLeft.gameObject.SetActive(false);
        equipSlot.badgeTopRight.gameObject.SetActive(false);

        equipSlot.txtLevelNgoc.transform.parent.gameObject.SetActive(true);


        equipSlot.idInfoItem = itemSlotUI.idInfoItem;
        equipSlot.txtLevelNgoc.text = "Lv." + EquipInfoManager.GetNgocLevel(equipSlot.idInfoItem);
        inputCount.transform.parent.gameObject.SetActive(true);

        ResetCountText();


        nextEquipSlot.idInfoItem = EquipInfoManager.GetInfoNextLevelInfoId(EquipInfoManager.GetInfo(equipSlot
            .idInfoItem));
        nextEquipSlot.BgItem.sprite = ResourceManager.IconItem(nextEquipSlot.idInfoItem.ToString());
        nextEquipSlot.IconItem.sprite = nextEquipSlot.BgItem.sprite;

        nextEquipSlot.top.color = itemSlotUI.top.color;
        nextEquipSlot.IconItem.color = itemSlotUI.IconItem.color;
        nextEquipSlot.frontShadow.color = itemSlotUI.frontShadow.color;
        nextEquipSlot.bottom.enabled = false;
        nextEquipSlot.top.enabled = nextEquipSlot.GetMeltdownMode();
        nextEquipSlot.IsEquip = nextEquipSlot.GetMeltdownMode();
    }

    /// <summary>
    /// Reads equipSlot.info: cc_level and the +Enhance text appear only when Enhance is non-zero,
    /// so Enhance 3 shows +3. Each text field is optional and skipped when null.
    /// </summary>
    public void SetupText()
    {
        if (equipSlot.info != null)
        {
            if (equipSlot.cc_level_text != null)
            {
                equipSlot.cc_level_text.text = equipSlot.info.Enhance == 0 ? "" : equipSlot.info.cc_level.ToString();
            }

            if (equipSlot.txtCuongHoa != null)
            {
                equipSlot.txtCuongHoa.text = equipSlot.info.Enhance == 0 ? "" : "+" + equipSlot.info.Enhance;
            }

            if (equipSlot.txtEvolveLevel != null)
            {
                equipSlot.txtEvolveLevel.text = equipSlot.txtEvolveLevel.text;
            }
        }
    }

    /// <summary>
    /// OnClickSlot is assigned only by InputEquip or InputEquipNangNgoc, so a gem has to be
    /// selected before this button works.
    /// </summary>
    public void Onclick_Upgrade()
    {
        if (_mode == GhepNgocMode.GHEP_NGOC)
        {
            OnClick_GhepNgocRong();
        }
        else
        {
            OnClick_NangNgocVatPham();
        }
    }

    void OnClick_GhepNgocRong()
    {
        // For example, with valueCount 0 and SoVien 7 in GHEP_NGOC mode, 7 >= 7 picks equipSlot,
        // while with SoVien 6 it picks nextEquipSlot.
        var itemSelectSlot =
            (equipSlot.valueCount + SoVien >= SoNgocCan()) ? equipSlot : nextEquipSlot;

        equipSlot.OnClickSlot.Invoke(itemSelectSlot);
    }

    void OnClick_NangNgocVatPham()
    {
        equipSlot.OnClickSlot.Invoke(equipSlot);
    }

    /// <summary>
    /// Runs the action on the next frame.
    /// </summary>
    IEnumerator Delay(System.Action action)
    {
        yield return null;
        action();
    }

    IEnumerator RealoadBtn()
    {
        yield return new WaitForSeconds(1);
    }

    /// <summary>
    /// Hands the refresh after an upgrade response to the owning popup stored in Show.
    /// </summary>
    public void UpgradeResporn(long id)
    {
        
        popupCuongHoa.UpdateUpgradeEquipmentNgoc();
    }

    public void SetupTextSucess(bool isSucess)
    {
        InputEquip(null);
    }

    /// <summary>
    /// Disposes every bag slot holding this equip id and blanks its level text; slots without
    /// EquipData compare null to the id and are skipped.
    /// </summary>
    public void ClearItemInBag(long id)
    {
        foreach (var it in ItemSlotUIs.Where(it => it._struct_InfoItemSlot.EquipData?.id == id))
        {
            it.Dispose();
            it.cc_level_text.text = "";
        }
    }

    /// <summary>
    /// True when EquipInfoManager reports level 0 for the info id.
    /// </summary>
    public static bool IsNgocVatPham(int infoId)
    {
        return EquipInfoManager.GetNgocLevel(infoId) == 0;
    }

    /// <summary>
    /// Static pass-through to EquipInfoManager, callable without a tab instance.
    /// </summary>
    public static int GetNgocLevel(int infoId)
    {
        return EquipInfoManager.GetNgocLevel(infoId);
    }

    public static int GetNgocNextLevelInfoId(int infoId)
    {
        return EquipInfoManager.GetNgocNextLevelInfoId(infoId);
    }
}
