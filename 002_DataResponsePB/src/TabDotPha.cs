/*
 * Works with PopupCuongHoa to run one upgrade request. The player picks an equipment item of level
 * 20 or above and a stack of protoId 1018 stones from bag lists. The matching row of a level
 * table, deserialized from the popup's dotPhaInfoJson, is shown as a rate, a loseLevel and a gold
 * or silver cost, and SenUpgrade sends the request to the game server. Init or Show(popup, items)
 * must run first, because every lookup goes through listDotPhaJson. The result comes back through
 * the popup's OnUpgradeResult event and reaches UpgradeResporn only when its id matches
 * lastItemIdUpgrade.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;
using TMPro;


public class TabDotPha : PopupBase
{
    /// <summary>
    /// Source of the table JSON, the bag items and the OnUpgradeResult event. It stays null until
    /// Init finds the popup or Show(popup, items) sets it, and Close does nothing while it is null.
    /// </summary>
    private PopupCuongHoa popupCuongHoa;
    [SerializeField] ItemSlotUI equipSlot;
    [SerializeField] public ItemSlotUI DaThanSyvazaSlot;
    /// <summary>
    /// Row last looked up. ChangeTypeRyo/Xu, InputEquipPb, InputEquip and SetupText all overwrite
    /// it, and SetupDownText shows whichever row is current, so the order of calls decides the
    /// loseLevel label.
    /// </summary>
    private DotPhaJson dotPhaJson;

    /// <summary>
    /// Rows are matched by level with Find, so for a repeated level the first row wins. The field
    /// is null after Dispose and until Init or Show(popup, items) fills it.
    /// </summary>
    private List<DotPhaJson> listDotPhaJson;

    /// <summary>
    /// The bag slots each of the tab's two slots offers to pick from (CreatItemSlot fills it).
    /// </summary>
    private readonly Dictionary<ItemSlotUI, List<ItemSlotUI>> itemSlotUIs = new Dictionary<ItemSlotUI, List<ItemSlotUI>>();

    /// <summary>
    /// Replaces the slot's pick list rather than adding to it; handlers subscribed on the old
    /// list's items are not taken off here.
    /// </summary>
    private void CreatItemSlot(ItemSlotUI slot, List<ItemSlotUI> items)
    {
        itemSlotUIs[slot] = items;
    }

    /// <summary>
    /// A tap on one of the slot's pick-list items runs handler with that item; Close takes the
    /// handlers off the bag again through PopupCuongHoa.RemoveInputEquip/RemoveInputDaThanSyvaza.
    /// </summary>
    private void OnClickEvent(ItemSlotUI slot, System.Action<ItemSlotUI> handler)
    {
        // Throws KeyNotFoundException for a slot that is not a key, which is why Init adds both
        // slots. Running this twice over the same items subscribes handler twice, so one tap would
        // call it twice.
        foreach (var item in itemSlotUIs[slot])
        {
            item.OnClickSlot += handler;
        }
    }

    
    [SerializeField] private TextMeshProUGUI DaThanSyvazaReq;
    [SerializeField] private TextMeshProUGUI ryoReq;
    [SerializeField] private TextMeshProUGUI rate;
    [SerializeField] private TextMeshProUGUI down;
    [SerializeField] private Button btnUpgrade;
    [SerializeField] private TextMeshProUGUI textTitleXuRyo;
    [SerializeField] Button ToggleXu;
    [SerializeField] Button ToggleRyo;
    [SerializeField] private TMP_Text _txtUseSilver;
    [SerializeField] private TMP_Text _txtUseGold;
    /// <summary>
    /// False pays with gold (numberRyo against MoneyGold), true with silver (numberXu against
    /// MoneySilver). Only the two toggle handlers change it; Init and Dispose leave it as is.
    /// </summary>
    private bool _isUseSilver;

    // Colours of the requirement labels: met, not met, and while only the condition is shown.
    private const string COLOR_STRING_TRUE = "#00FF00";
    private const string COLOR_STRING_FALSE = "#FF0000";
    private const string COLOR_STRING_CONDITION = "#FFFFFF";

    #region [FUNCTION]
    /// <summary>
    /// Switches to gold. It finds the row for the equipment's level, or the level-0 row with no
    /// equipment, refreshes the labels and shows the gold cost (0 when no row exists), with silver
    /// at 0.
    /// </summary>
    private void ChangeTypeRyo()
    {
        _isUseSilver = false;
        if ( equipSlot.itemInfo != null)
        {
            int daThan = equipSlot.itemInfo.itemSlotUI.level;
            dotPhaJson = listDotPhaJson.Find(e => e.level == daThan);

            if (dotPhaJson != null)
            {
                // SetupText finds the row again from this level, so the Find above only decides
                // whether the labels are refreshed. Without a row, the labels SetupText manages
                // keep their previous text.
                SetupText( equipSlot.itemInfo.itemSlotUI.enhance,daThan);
            }
            _txtUseGold.text = $"{dotPhaJson?.numberRyo ?? 0}";
            _txtUseSilver.text = "0";

        }
        else
        {
            dotPhaJson = listDotPhaJson.Find(e => e.level == 0);

            if (dotPhaJson != null)
            {
                // With no equipment SetupText ends in ClearReq, so the rate reads 0 and the button
                // stays off; only the currency labels below show the level-0 row.
                SetupText(0,0);
            }
            _txtUseGold.text = $"{dotPhaJson?.numberRyo ?? 0}";
            _txtUseSilver.text = "0";
        }

        ToggleRyo.image.enabled = true;
        // ToggleRyo's image marks gold as chosen, and its Button is disabled so it cannot be
        // pressed again; ChangeTypeXu reverses both.
        ToggleRyo.enabled = false;
    }
       
    /// <summary>
    /// Silver counterpart of ChangeTypeRyo, with numberXu in place of numberRyo.
    /// </summary>
    private void ChangeTypeXu()
    {
        _isUseSilver = true;
        if (equipSlot.itemInfo != null)
        {
            int daThan = equipSlot.itemInfo.itemSlotUI.level;
            dotPhaJson = listDotPhaJson.Find(e => e.level == daThan);

            if (dotPhaJson != null)
            {
                SetupText( equipSlot.itemInfo.itemSlotUI.enhance, daThan);
            }
            _txtUseSilver.text = $"{dotPhaJson?.numberXu ?? 0}";
            _txtUseGold.text = "0";

        }
        else
        {
            dotPhaJson = listDotPhaJson.Find(e => e.level == 0);

            if (dotPhaJson != null)
            {
                SetupText(0,0);
            }
            _txtUseSilver.text = $"{dotPhaJson?.numberXu ?? 0}";
            _txtUseGold.text = "0";
        }

        ToggleRyo.image.enabled = false;
        ToggleRyo.enabled = true;
    }

    #endregion
    
    /// <summary>
    /// Unlike Dispose, it keeps the OnUpgradeResult subscription, the table and the button
    /// listeners. It only empties the slots, calls the popup's two Remove methods and hides the
    /// tab.
    /// </summary>
    public override void Close()
    {
        if (popupCuongHoa == null)
            return;
        equipSlot.Dispose();
        DaThanSyvazaSlot.Dispose();
        popupCuongHoa.RemoveInputEquip(this);
        popupCuongHoa.RemoveInputDaThanSyvaza(this);
        AudioManager.Instance.PlayClickUI();
        gameObject.SetActive(false);
    }
    public override void Dispose() 
    {
        // Reset first so that a result arriving after disposal cannot match in UpgradeResporn.
        lastItemIdUpgrade = -1; 
        if (popupCuongHoa != null)
        {
            popupCuongHoa.OnUpgradeResult -= UpgradeResporn;
            popupCuongHoa = null;
        }

        if (btnUpgrade != null)
        {
            btnUpgrade.onClick.RemoveAllListeners();
        }
        if(ToggleRyo != null)
        {
            ToggleRyo.onClick.RemoveListener(ChangeTypeRyo);
        }
        if(ToggleXu != null)
        {
            ToggleXu.onClick.RemoveListener(ChangeTypeXu);
        }

        dotPhaJson = null;
        listDotPhaJson = null;

        equipSlot?.Dispose();
        DaThanSyvazaSlot?.Dispose();

    }

    public void ClearItemSlotDotPha()
    {
        equipSlot?.Dispose();
        DaThanSyvazaSlot?.Dispose();
    }

    /// <summary>
    /// Order matters: the old slots are emptied, fresh slots are created, and the pick lists are
    /// rekeyed to the new slot objects before OnClickEvent or InputEquipPb index them by slot. Old
    /// subscriptions and listeners are removed before being added again, so repeated Init calls
    /// leave one of each.
    /// </summary>
    public override void Init(UiManager _uiManager)
    {
        base.Init(_uiManager);

        ClearItemSlotDotPha();
        equipSlot = new ItemSlotUI();
        equipSlot.Init(this);
        DaThanSyvazaSlot = new ItemSlotUI();
        DaThanSyvazaSlot.Init(this);
        // Clearing drops keys that point at the previous slot objects.
        itemSlotUIs.Clear();
        itemSlotUIs[equipSlot] = new List<ItemSlotUI>();
        itemSlotUIs[DaThanSyvazaSlot] = new List<ItemSlotUI>();

        if (popupCuongHoa != null)
        {
            popupCuongHoa.OnUpgradeResult -= UpgradeResporn;
            popupCuongHoa = null;
        }

        if (btnUpgrade != null)
        {
            btnUpgrade.onClick.RemoveAllListeners();
        }
        if(ToggleRyo != null)
        {
            ToggleRyo.onClick.RemoveListener(ChangeTypeRyo);
        }
        if(ToggleXu != null)
        {
            ToggleXu.onClick.RemoveListener(ChangeTypeXu);
        }

        dotPhaJson = null;
        listDotPhaJson = null;

        // When the popup is not found, popupCuongHoa and listDotPhaJson stay null until
        // Show(popup, items) supplies them.
        uiManager.TryGetPopup<PopupCuongHoa>(out var popup);
        if (popup != null)
        {
            popupCuongHoa = popup.GetComponent<PopupCuongHoa>();
            popupCuongHoa.OnUpgradeResult += UpgradeResporn;
            var dotPhaInfoJson = popupCuongHoa.itemEnhanceJson.dotPhaInfoJson;
            listDotPhaJson = JsonConvert.DeserializeObject<List<DotPhaJson>>(dotPhaInfoJson);
        }
        
        btnUpgrade.onClick.AddListener(()=>
        {
            SenUpgrade();
        });
        ToggleXu.onClick.AddListener(ChangeTypeXu);
        ToggleRyo.onClick.AddListener(ChangeTypeRyo);
    }

    /// <summary>
    /// Empties the slots and labels but keeps the pick lists, the table and the currency choice.
    /// </summary>
    public override void Show()
    {
        base.Show();
        ClearItemSlotDotPha();

        ClearReq();
        btnUpgrade.interactable = false;

        // The gold and silver balances the costs are checked against are MyInventory's, which the
        // server keeps up to date, so nothing is requested here.
    }

    /// <summary>
    /// Builds both pick lists from the given bag items and wires their taps: the equipment list
    /// feeds InputEquip and the stone list feeds InputDaThanSyvaza.
    /// </summary>
    public void Show(PopupCuongHoa _popupDotPha, List<ItemSlotUI> itemSlotUIs)
    {
        popupCuongHoa = _popupDotPha;
        popupCuongHoa.OnUpgradeResult += UpgradeResporn;
        var dotPhaInfoJson = popupCuongHoa.itemEnhanceJson.dotPhaInfoJson;
        listDotPhaJson = JsonConvert.DeserializeObject<List<DotPhaJson>>(dotPhaInfoJson);
       
        base.Show();
        ClearItemSlotDotPha();

            var itemSlots = new List<ItemSlotUI>(itemSlotUIs);

            // Only items at level 20 or above can be picked as equipment; a level-19 item is left
            // out.
            var itemValid = itemSlots.ToList().FindAll(i => i.level >= 20);
            CreatItemSlot(equipSlot, itemValid);
            OnClickEvent(equipSlot, InputEquip);
        
            // Only protoId 1018 items go to the stone list; InputEquip later narrows it by level.
            var itemDaThanThanhs = itemSlots.ToList().FindAll(x => x.protoId == 1018);
            CreatItemSlot(DaThanSyvazaSlot, itemDaThanThanhs);
            OnClickEvent(DaThanSyvazaSlot, InputDaThanSyvaza);
        
        ClearReq();
        btnUpgrade.interactable = false;
        ReloadText();
    }

    /// <summary>
    /// SetupText calls this when the level has no row or no equipment is chosen, so the button
    /// stays off in both cases.
    /// </summary>
    public void ClearReq()
    {
        DaThanSyvazaReq.text = "-";
        ryoReq.text = "-";
        rate.text = "0";
        btnUpgrade.interactable = false;
    }
    
    /// <summary>
    /// Refreshes the labels when a bag item changes. ReloadText runs only when id equals the first
    /// stone pick-list item's IdItem, and the SetupText after it overwrites those labels. For id 12
    /// the stone slot's count and level are used; otherwise the equipment slot's are.
    /// </summary>
    public void PushItemInBag(long id,long value)
    {
        var data = itemSlotUIs[DaThanSyvazaSlot];
        if(data.Count>0 && id == data[0].IdItem)
        {
            ReloadText();
        }
        SetupText(id == 12 ? DaThanSyvazaSlot.valueCount : equipSlot.valueCount,id == 12 ? DaThanSyvazaSlot.level : equipSlot.level);
    }

    /// <summary>
    /// Reacts to the equipment slot's content: id -1 empties it, and any other id cuts the stone
    /// pick list down to the allowed stone level.
    /// </summary>
    public void InputEquipPb (long id,long value)
    {
        var itemsdotpha =   popupCuongHoa.itemEnhanceJson.dotPha;

        if(id ==-1 )
        {
            equipSlot.Dispose();
        }
        else
        {
            // itemsdotpha is indexed by position with equipSlot.level, not matched on level as
            // listDotPhaJson is. The stone slot is emptied unless its level equals this maximum.
            int maxDaThan = itemsdotpha[equipSlot.level].numberDaThanSyvaza;
            if(DaThanSyvazaSlot.level != maxDaThan)
            {
                DaThanSyvazaSlot.Dispose();
            }

            var data = itemSlotUIs[DaThanSyvazaSlot];
            // Narrowing only removes stones; removed ones come back only when InputEquip or
            // Show(popup, items) rebuilds the list.
            data = data.Where(x => x.level <= maxDaThan).ToList();
            itemSlotUIs[DaThanSyvazaSlot] = data;
            DaThanSyvazaSlot.PushInBagItems();
        }

        // The larger of the two slot levels picks the row, so equipment level 3 and stone level 5
        // give 5. This only decides whether SetupText runs, because SetupText looks the row up
        // again by the equipment level.
        int daThan = equipSlot.level < DaThanSyvazaSlot.level ? DaThanSyvazaSlot.level :  equipSlot.level;
        dotPhaJson = listDotPhaJson.Find(e => e.level == daThan);

        if(dotPhaJson != null)
        {
            SetupText(equipSlot.valueCount,equipSlot.level);
        }
    }

    /// <summary>
    /// A stone picked from the stone slot's picker: the costs are refreshed for its level.
    /// </summary>
    public void InputDaThanSyvaza(ItemSlotUI itemSlotUI)
    {
        // The stone's level becomes the table level for the costs, as UpdateRespurce shows.
        UpdateRespurce(itemSlotUI.level);
    }

    public void ClearItemInBag(long id)
    {
          if(equipSlot.itemInfo!=null)    
             equipSlot.ClearItemInBag(id, true);

          if(DaThanSyvazaSlot.itemInfo!=null)  
              DaThanSyvazaSlot.ClearItemInBag(id, true);
    }

    /// <summary>
    /// Opens the stone picker for the chosen item, listing only stones whose level does not exceed
    /// the row's numberDaThanSyvaza. Throws when the table has no row for the item's level.
    /// </summary>
    public void InputEquip(ItemSlotUI itemSlotUI)
    {
        var m_pack = popupCuongHoa;

        // This local shadows the field; the field is set further down from the equipment slot's
        // level.
        var dotPhaJson = listDotPhaJson.Find(e => e.level == itemSlotUI.level);
        var maxDaThan = dotPhaJson.numberDaThanSyvaza;

        {
            var item = DaThanSyvazaSlot.GetPopupItemSlot();
            item.GetComponent<PopupShowInfoItem>().Init(uiManager);
            uiManager.ShowPopupNoButton(item);

            DaThanSyvazaSlot.Dispose();
            itemSlotUIs[DaThanSyvazaSlot].Clear();
            var items = m_pack.GetItems();
            // Rebuilt from every item PopupCuongHoa holds, not from the list given to Show:
            // protoId 1018 stones up to maxDaThan, so a maximum of 3 keeps levels 0 to 3.
            items = items.FindAll(x => x.protoId == 1018);
            items = items.FindAll(i => i.level <= maxDaThan);
            DaThanSyvazaSlot.isEnterItemSlot = false;

            // When the popup rejects the item, all popups close and the stone pick list stays
            // empty.
            if (popupCuongHoa.CheckInputPhaLeItem(itemSlotUI))
            {
                CreatItemSlot(DaThanSyvazaSlot, items);
                OnClickEvent(DaThanSyvazaSlot, InputDaThanSyvaza);
                DaThanSyvazaSlot.LayoutElement.enabled = (false);
                DaThanSyvazaSlot.CancelSeclectItem();
                DaThanSyvazaSlot.LayoutElement.enabled = (true);
            }
            else
            {
                uiManager.CloseAllPopup();
            }
        }

        
        
        // Costs follow the equipment slot's level, not the tapped item's, unless the two are the
        // same.
        int daThan = equipSlot.level;
        dotPhaJson = listDotPhaJson.Find(e => e.level == daThan);

        if(dotPhaJson != null)
        {
            SetupText( equipSlot.itemInfo.itemSlotUI.enhance,daThan);
        }
    }

    /// <summary>
    /// Puts the row for level into the labels. The rate is lowered by DaDotPhaValue, the stone and
    /// currency costs turn green when met and red when not, and the upgrade button is enabled only
    /// with a positive rate and chosen equipment.
    /// </summary>
    public void SetupText( long DaDotPhaValue, int level)
    {
        // Runs before the lookup below, so the loseLevel label shows the row that was current when
        // SetupText was called, not the row for level.
        SetupDownText();
        // The long is cast to int, so values beyond the int range wrap.
        int dpValue = (int)DaDotPhaValue;
        dotPhaJson = listDotPhaJson.Find(e => e.level == level);
        
        if(dotPhaJson == null)
        {            
            ClearReq();
            return;
        }

        int currrentRate = dotPhaJson.rate;

        // Each decimal digit d of loseLevel subtracts dpValue shifted right by d. For example,
        // rate 60, loseLevel 12 and dpValue 16 give 60 - 8 - 4 = 48; with dpValue 0 the rate stays
        // as in the table.
        foreach(var y in dotPhaJson.loseLevel.ToString())
        {
            currrentRate -= (int)(dpValue >> (y - '0'));
        }
        // Clamped so the label never shows a negative percentage; a rate of 0 also turns the
        // button off.
        if(currrentRate < 0)
        {
            currrentRate = 0;
        }
        rate.text = $"{currrentRate}%";

        if (currrentRate > 0)
        {
            btnUpgrade.interactable = true;
        }
        else
        {
            btnUpgrade.interactable = false;
        }
        Color c = new Color();
        // Both requirement labels start white and are recoloured below only when equipment is
        // chosen.
        ColorUtility.TryParseHtmlString(COLOR_STRING_CONDITION, out c);
        DaThanSyvazaReq.color = c;
        ryoReq.color = c;


        if (equipSlot.itemInfo == null)
        {
            // Runs after the rate was set, so without equipment the rate reads 0 and the button is
            // off whatever the row says.
            ClearReq();
            return;
        }

        {
            int matchValue = dotPhaJson.numberDaThanSyvaza;
            DaThanSyvazaReq.text = "" + matchValue;
            ColorUtility.TryParseHtmlString(COLOR_STRING_FALSE, out c);
            DaThanSyvazaReq.color = c;
            // Green once the slot holds at least the required count, for example 5 needed and 5
            // held; SenUpgrade accepts only an exact match.
            if(matchValue <= DaThanSyvazaSlot.valueCount)
            {
                ColorUtility.TryParseHtmlString(COLOR_STRING_TRUE, out c);
                DaThanSyvazaReq.color = c;
            }
        }

        {
            var silverValue = GameManager.Instance._myInventory.MoneySilver;
            var goldValue = GameManager.Instance._myInventory.MoneyGold;
            ryoReq.text = _isUseSilver ? $"{dotPhaJson.numberXu}" : $"{dotPhaJson.numberRyo}";
            ColorUtility.TryParseHtmlString(COLOR_STRING_FALSE, out c);
            ryoReq.color = c;
            // Balances are cast to int before the comparison; both the cost shown and the balance
            // checked follow _isUseSilver.
            int _ryoSilverValue = _isUseSilver ? (int)silverValue : (int)goldValue;
            int matchValue = _isUseSilver? dotPhaJson.numberXu : dotPhaJson.numberRyo;
            if (matchValue <= _ryoSilverValue)
            {
                ColorUtility.TryParseHtmlString(COLOR_STRING_TRUE, out c);
                ryoReq.color = c;
            }
        }
    }
    /// <summary>
    /// Equipment id of the last request sent, or -1 when none; UpgradeResporn ignores results for
    /// any other id.
    /// </summary>
    private long lastItemIdUpgrade = -1; 

    /// <summary>
    /// Checks in order that equipment is chosen, that the stone count equals the row's
    /// numberDaThanSyvaza, and that the chosen currency covers the cost. At the first failed check
    /// it shows a notice and stops; otherwise it sends the request. It needs a row for the
    /// equipment level and an item in the stone slot. The reply handler only reports failures;
    /// success is handled when OnUpgradeResult reaches UpgradeResporn.
    /// </summary>
    public void SenUpgrade()
    {
        if (equipSlot.itemInfo == null)
        {
          CanvasNotice.Instance.ShowTextNotice("Chưa chọn trang bị");
          return;
        }

        var silverValue = GameManager.Instance._myInventory.MoneySilver;
        var goldValue = GameManager.Instance._myInventory.MoneyGold;

        int daThan = equipSlot.level ;

        var dotPhaJson = listDotPhaJson.Find(e => e.level == daThan);

            // Stored on UiManager.itemShort before the checks below, so it is set even when a
            // check stops the request.
            UiManager.Instance.itemShort = equipSlot.itemInfo.itemSlotUI;
            ItemSlotUI itemDotPha = DaThanSyvazaSlot.itemInfo != null? DaThanSyvazaSlot.itemInfo.itemSlotUI : null;
            if(dotPhaJson.numberDaThanSyvaza != DaThanSyvazaSlot.valueCount)
            {
                CanvasNotice.Instance.ShowTextNotice("Chưa đủ số lượng đá đột phá!");
                return;
            }

            int _ryoSilverValue = _isUseSilver ? (int)silverValue : (int)goldValue;
            int matchValue = _isUseSilver? dotPhaJson.numberXu : dotPhaJson.numberRyo;
            if(matchValue> _ryoSilverValue)
            {
                CanvasNotice.Instance.ShowTextNotice("Không đủ số đồng!");
                return;
            }

                // The selected stone fills Value1 (its definition) and Value2 (its id), the equipment
            // Value3, and Value4 is 1 to pay with silver.
            var data = new DataResponsePB.PBIntIntIntInt{
                Value1 = (int)itemDotPha.protoId,
                Value2 = (int)itemDotPha.IdItem,
                Value3 = (int)equipSlot.IdItem,
                Value4 = _isUseSilver ? 1 : 0,
            };
             // Recorded before sending so the result can be matched in UpgradeResporn.
             lastItemIdUpgrade = data.Value3;
                System.Action<object> once = null;
                once = (object reply) => {
                // The handler takes itself off first, so it runs for one reply only.
                MessageCenter.Instance.RemoveHandler(CMDClient.BREAKTHROUGH_EQUIP, once);
                // The reply: Key the status (1 for success), Value the server's text.
                DataResponsePB.PBIntString resp = reply as DataResponsePB.PBIntString;

                // A reply that is not a PBIntString, or a status other than 1, shows the server's
                // text; success needs nothing here.
                if (resp == null || resp.Key != 1)
                {
                    CanvasNotice.Instance.ShowTextNotice(resp?.Value);
                    return;
                }
            };
                MessageCenter.Instance.AddHandler(CMDClient.BREAKTHROUGH_EQUIP, once);
                NetworkManager.Instance.SendOut(data, NetworkManager.GameServerTarget, CMDClient.BREAKTHROUGH_EQUIP);
    }
    /// <summary>
    /// Keeps the upgrade button off for one second of scaled game time, then turns it on.
    /// </summary>
    IEnumerator RealoadBtn()
    {
        btnUpgrade.interactable = false;
        yield return new WaitForSeconds(1f);
        btnUpgrade.interactable = true;
    }

    public void UpgradeResporn(long id)
    {
        // Results with id -1, results for other equipment, and results arriving with no equipment
        // chosen are ignored.
        if(equipSlot.itemInfo == null ||  id == -1  || id != lastItemIdUpgrade)
            return;

        StartCoroutine(RealoadBtn());
        if (popupCuongHoa != null)
                popupCuongHoa.ItemEnhanceRoleChanged();

        // The info popup is read before the slot is disposed and handed back after the slot is
        // rebuilt from the same item.
        PopupShowInfoItem popup = equipSlot.itemInfo.popup;
        
        equipSlot.Dispose();
        equipSlot.CreatItemSlot(equipSlot.itemInfo.itemSlotUI);
        equipSlot.ShowItemSlotDetailBase(popup);
        equipSlot.EquipAttackInfo(popup);

        DaThanSyvazaSlot.Dispose();
        // The stone pick list is emptied; picking equipment again through InputEquip rebuilds it.
        itemSlotUIs[DaThanSyvazaSlot].Clear();
        DaThanSyvazaSlot.LayoutElement.enabled = (false);
        DaThanSyvazaSlot.CancelSeclectItem();
        DaThanSyvazaSlot.LayoutElement.enabled = (true);

        ClearReq();
    }

    public long GetEquipSlotId()
    {
        return equipSlot.IdItem;
    }

    public void UpdateRespurce(long daThanSyvaza)
    {
        // Without equipment nothing is refreshed.
        if(equipSlot.itemInfo == null)
            return;
        // Uses daThanSyvaza as the level unless it equals the equipment level, which gives the same
        // value.
        int daThan = equipSlot.level == daThanSyvaza? equipSlot.level : (int)daThanSyvaza;
        SetupText(equipSlot.itemInfo.itemSlotUI.enhance,daThan);
        // Called after SetupText so the loseLevel label shows the row SetupText just found;
        // SetupText's own call runs before its lookup and does not.
        SetupDownText();
    }

    /// <summary>
    /// Refreshes the cost labels for the slots' present items.
    /// </summary>
    private void ReloadText()
    {
        SetupText(equipSlot.valueCount, equipSlot.level);
    }

    /// <summary>
    /// Shows how many levels a failed breakthrough loses, by the row last looked up ("-" without one).
    /// </summary>
    private void SetupDownText()
    {
        down.text = dotPhaJson != null ? $"{dotPhaJson.loseLevel}" : "-";
    }
}
