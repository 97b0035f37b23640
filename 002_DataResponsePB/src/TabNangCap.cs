/*
 * Runs the equipment upgrade tab inside the strengthening popup. It holds an equipment slot and a
 * material slot, works out the costs for the equipment's current level, marks any amount the
 * player lacks, and sends an upgrade request. Show(popup, list) receives the owning PopupCuongHoa
 * and the two chosen items, and hides that popup's content while this tab is up; Close shows it
 * again and reopens the cuongHoa grid. Slot clicks, the currency toggles and money updates all
 * work on shared state: the slot structs, idTinhThachSlot and the current cost row
 * cUONG_HOA_INFO_JSON. SetupText reads that cost row and greys the upgrade button on a shortfall,
 * and _Upgrade checks the same colour before it builds a CuongHoaEquipReq for GameManager. Init
 * must run before the slots and buttons respond.
 */
using ProtoBuf;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Cysharp.Threading.Tasks;
using DG.Tweening;
using Newtonsoft.Json;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TabNangCap : PopupBase {
    /// <summary>
    /// Id of the item in the material slot, 0 when that slot is empty; every reset path sets it
    /// back to 0.
    /// </summary>
    public long idTinhThachSlot;
    /// <summary>
    /// Owning popup, set by Show(popup, list); Show and Close toggle its Content, so it must be set
    /// before they run.
    /// </summary>
    private PopupCuongHoa popupCuongHoa;
    /// <summary>
    /// Cost rows for the held equipment's kind, one per level, built in InputEquipPb from
    /// upgradeConfigs.
    /// </summary>
    private List<NangCapUiDataJson> cUONG_HOA_INFO_JSONs;
    /// <summary>
    /// Cost row for the held equipment's current Enchant level, null whenever no equipment is held;
    /// SetupText reads it without a null check, so callers set it first.
    /// </summary>
    private NangCapUiDataJson cUONG_HOA_INFO_JSON;
    /// <summary>
    /// Equipment type from the previous Show(popup, list) call, so toggle visibility is recomputed
    /// only when the type changes.
    /// </summary>
    private ItemType lastItemType;

    [SerializeField] private ItemSlotUI equipSlot;
    [SerializeField] private ItemSlotUI nextEquipSlot;
    [SerializeField] private ItemSlotUI TinhThachSlot;
    [SerializeField] public ItemSlotUI CoMayManSlot;
    [SerializeField] private TextMeshProUGUI EquipLevelTitle;
    [SerializeField] private TextMeshProUGUI TinhThachReq;
    [SerializeField] private TextMeshProUGUI CoMayManReq;
    [SerializeField] private TextMeshProUGUI ryoReq;
    [SerializeField] private TextMeshProUGUI kcReq;
    [SerializeField] private TextMeshProUGUI rate;
    [SerializeField] private Button btnUpgrade;
    private long LevelReq;

    [SerializeField] private TextMeshProUGUI textTitleXuRyo;
    [SerializeField] private Button ToggleXu;
    [SerializeField] private Button ToggleRyo;
    /// <summary>
    /// Currency mode: false shows costs in Ryo, true in Xu; only ChangeTypeRyo and ChangeTypeXu
    /// flip it.
    /// </summary>
    private bool IsUseXu = false;

    // Upgrade cost tables per equipment kind, read by InputEquipPb; nothing in this client loads them yet.
    private List<UpgradeConfigJson> upgradeConfigs = new List<UpgradeConfigJson>();

    /// <summary>
    /// Display slots for owned TinhThach items of levels 1, 2 and 3; UpdateHonThietDisplay does no
    /// work unless all three are assigned in the Inspector.
    /// </summary>
    [Header("Hồn Thiết (Làng Thợ Rèn)")]
    [SerializeField] private ItemSlotUI honThietSoSlot;
    [SerializeField] private ItemSlotUI honThietTrungSlot;
    [SerializeField] private ItemSlotUI honThietCaoSlot;

    /// <summary>
    /// Switches to Ryo mode. The Ryo toggle is disabled so the active mode can't be picked again,
    /// and moved to last sibling so it draws over its neighbours. The Ryo cost text replaces the
    /// diamond one. Does nothing when Ryo mode is already active.
    /// </summary>
    private void ChangeTypeRyo() {
        if (IsUseXu) {
            IsUseXu = false;
            ToggleRyo.interactable = false;
            ToggleRyo.transform.SetAsLastSibling();

            ToggleXu.interactable = true;
            ryoReq.gameObject.SetActive(true);
            ryoReq.transform.SetAsLastSibling();
            kcReq.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Mirror of ChangeTypeRyo for Xu: enables the Ryo toggle and disables the Xu one. It moves the
    /// Xu toggle and the diamond cost text to last sibling and shows kcReq instead of ryoReq.
    /// </summary>
    private void ChangeTypeXu() {
        if (!IsUseXu) {
            IsUseXu = true;
            ToggleRyo.interactable = true;
            ToggleXu.transform.SetAsLastSibling();

            ToggleXu.interactable = false;
            ryoReq.gameObject.SetActive(false);
            kcReq.transform.SetAsLastSibling();
            kcReq.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Clears every slot and reopens the cuongHoa grid through ClearItemSlotCuongHoa, then shows
    /// the popup content that Show(popup, list) hid.
    /// </summary>
    public override void Close() {
        base.Close();
        ClearItemSlotCuongHoa();
        popupCuongHoa.Content.SetActive(true);
    }

    /// <summary>
    /// Detaches the slot callbacks and toggle listeners attached in Init.
    /// </summary>
    public override void Dispose() {
        equipSlot.OnClickSlot = null;
        equipSlot.OnClearItem = null;
        TinhThachSlot.OnClickSlot = null;
        TinhThachSlot.OnClearItem = null;
        nextEquipSlot.OnClickSlot = null;
        ToggleRyo.onClick.RemoveAllListeners();
        ToggleXu.onClick.RemoveAllListeners();
    }

    public long GetEquipSlotId() {
        return 0;
    }

    public long GetDaBaoVeSlotId() {
        return 0;
    }

    /// <summary>
    /// Wires the callbacks. Each slot click first empties that slot, then fills it with the first
    /// matching item in inventory order, and raises OnOpenTabTinhThachEvent with "nangcap".
    /// </summary>
    public override void Init(UiManager _uiManager) {
        // Any money change starts RealoadBtn, which empties both slots and the cost texts.
        GameManager.Instance.MyInventoryRef.AddSub_UpdateMoney(_ => StartCoroutine(RealoadBtn()));
        equipSlot.OnClickSlot = (ui) =>
        {
            ClearItemInBag(UiManager.Instance.openingEquipId);
            // Picks the first item in inventory order whose type is one of the eight Ryo or Xu
            // gear kinds; if none is found the slot stays empty.
            var equip = GameManager.Instance._myInventory.Items.Find(_t =>
                _t.ItemType == ItemType.WeaponRyo || _t.ItemType == ItemType.WeaponXu ||
                _t.ItemType == ItemType.HatRyo || _t.ItemType == ItemType.HatXu ||
                _t.ItemType == ItemType.ArmorRyo || _t.ItemType == ItemType.ArmorXu ||
                _t.ItemType == ItemType.ShoeRyo || _t.ItemType == ItemType.ShoeXu);
            if (equip != null) this.PushCommonItemSlotUIsInPopup(equip.Id, ItemActionType.CuongHoa);
            GameManager.Instance.OnOpenTabTinhThachEvent("nangcap");
        };
        // Removing the equipment also drops the material and the cost row, then Show rebuilds the
        // tab from empty.
        equipSlot.OnClearItem = (ui) =>
        {
            equipSlot._struct_InfoItemSlot = default;
            idTinhThachSlot = 0;
            TinhThachSlot._struct_InfoItemSlot = default;
            ClearItemInBag(UiManager.Instance.openingEquipId);
            cUONG_HOA_INFO_JSON = null;
            Show();
        };

        // Puts the tab back in Ryo mode if Xu was chosen earlier; while IsUseXu is still false it
        // changes nothing.
        ChangeTypeRyo();
        ToggleRyo.onClick.AddListener(ChangeTypeRyo);
        ToggleXu.onClick.AddListener(ChangeTypeXu);

        TinhThachSlot.OnClickSlot = (ui) =>
        {
            ClearItemInBag(UiManager.Instance.openingTinhThachSlot);
            // Material candidates are the four HonThiet kinds and TinhThach; the first one in
            // inventory order is used.
            var equip = GameManager.Instance._myInventory.Items.Find(_t =>
                _t.ItemType == ItemType.HonThietRyo || _t.ItemType == ItemType.HonThietXu ||
                _t.ItemType == ItemType.HonThietKimCuong || _t.ItemType == ItemType.HonThietKimKhai ||
                _t.ItemType == ItemType.TinhThach);
            if (equip != null) this.PushCommonItemSlotUIsInPopup(equip.Id, ItemActionType.TinhChuyen);
            GameManager.Instance.OnOpenTabTinhThachEvent("nangcap");
        };
        // Clearing the material keeps the equipment and the cost row, so SetupText can still run.
        TinhThachSlot.OnClearItem = (ui) =>
        {
            TinhThachSlot._struct_InfoItemSlot = default;
            idTinhThachSlot = 0;
            ClearItemInBag(UiManager.Instance.openingTinhThachSlot);
        };

        // Clicking the preview slot empties it and resets the whole tab via Show.
        nextEquipSlot.OnClickSlot = (ui) =>
        {
            nextEquipSlot._struct_InfoItemSlot = default;
            Show();
        };

        // Removing the listeners first keeps repeated Init calls from attaching Onclick_Upgrade
        // more than once.
        btnUpgrade.onClick.RemoveAllListeners();
        btnUpgrade.onClick.AddListener(Onclick_Upgrade);
    }

    /// <summary>
    /// Resets the tab to empty: slots, material id, cost row and texts. It then refreshes the bag
    /// for the six gem ids and closes all popups before showing itself.
    /// </summary>
    public override void Show() {
        if (popupCuongHoa.Content.activeSelf == false) popupCuongHoa.Content.SetActive(true);
        equipSlot._struct_InfoItemSlot = default;
        TinhThachSlot._struct_InfoItemSlot = default;
        nextEquipSlot._struct_InfoItemSlot = default;
        idTinhThachSlot = 0;
        UiManager.Instance.ClosePopupUi(UiManager.Instance.grid_box_item_strengthen_nangcap);
        ClearReq();
        cUONG_HOA_INFO_JSON = null;

        // For the two opening ids PushItemInBag empties the matching slot; the thuaGem ids go to
        // CommonFunction, which rebuilds the popup's bag.
        PushItemInBag(UiManager.Instance.openingEquipId, 0);
        PushItemInBag(UiManager.Instance.openingTinhThachSlot, 0);
        PushItemInBag(UiManager.Instance.thuaGem1Id, 0);
        PushItemInBag(UiManager.Instance.thuaGem2Id, 0);
        PushItemInBag(UiManager.Instance.thuaGem3Id, 0);
        PushItemInBag(UiManager.Instance.thuaGem4Id, 0);
        PushItemInBag(UiManager.Instance.thuaGem5Id, 0);
        PushItemInBag(UiManager.Instance.thuaGem6Id, 0);

        UiManager.Instance.CloseAllPopup();

        StartCoroutine(CallPopup());

        // base.Show runs one frame later, after the CloseAllPopup call above; the HonThiet slots
        // and the title are refreshed after it.
        IEnumerator CallPopup() {
            yield return null;
            base.Show();

            UpdateHonThietDisplay();

            popupCuongHoa.ShowTitle("Nâng cấp");
        }
    }

    /// <summary>
    /// Entry point from the strengthening popup: itemSlotUIs[0] is the equipment and itemSlotUIs[1]
    /// the material, so the list needs at least two entries. The popup's own content stays hidden
    /// while this tab shows.
    /// </summary>
    public void Show(PopupCuongHoa _popupCuongHoa, List<ItemSlotUI> itemSlotUIs) {
        // Compares with the type from the previous call, so toggle visibility is set again only
        // when the type changes.
        if (lastItemType != itemSlotUIs[0]._struct_InfoItemSlot.Type) {
            UpdateToggleVisibility(itemSlotUIs[0]._struct_InfoItemSlot.Type);
            lastItemType = itemSlotUIs[0]._struct_InfoItemSlot.Type;
        }

        PushItemInBag(UiManager.Instance.openingEquipId, 0);
        PushItemInBag(UiManager.Instance.openingTinhThachSlot, 0);

        popupCuongHoa = _popupCuongHoa;
        popupCuongHoa.Content.SetActive(false);
        equipSlot.Init(itemSlotUIs[0]._struct_InfoItemSlot);
        TinhThachSlot.Init(itemSlotUIs[1]._struct_InfoItemSlot);
        idTinhThachSlot = itemSlotUIs[1]._struct_InfoItemSlot.Id;
        PushItemInBag(UiManager.Instance.openingEquipId, itemSlotUIs[0]._struct_InfoItemSlot.Id);
        PushItemInBag(UiManager.Instance.openingTinhThachSlot, itemSlotUIs[1]._struct_InfoItemSlot.Id);
        Show();
    }

    /// <summary>
    /// Shows only the toggle for the other currency: Ryo gear gets the Xu toggle, Xu gear gets the
    /// Ryo toggle, and any other type hides both.
    /// </summary>
    private void UpdateToggleVisibility(ItemType itemType) {
        switch (itemType) {
            case ItemType.HatRyo:
            case ItemType.ArmorRyo:
            case ItemType.ShoeRyo:
            case ItemType.WeaponRyo:
                ToggleXu.gameObject.SetActive(true);
                ToggleRyo.gameObject.SetActive(false);
                break;
            //dùng đồng
            case ItemType.HatXu:
            case ItemType.ArmorXu:
            case ItemType.ShoeXu:
            case ItemType.WeaponXu:
                ToggleXu.gameObject.SetActive(false);
                ToggleRyo.gameObject.SetActive(true);
                break;
            default:
                ToggleXu.gameObject.SetActive(false);
                ToggleRyo.gameObject.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// Update the Hồn Thiết display slots.
    /// Shows the player's currently owned Hồn Thiết items in their respective slot (So/Trung/Cao).
    /// Only displays existing inventory items — does NOT preview potential rolled items.
    /// </summary>
    public void UpdateHonThietDisplay() {
        // Returns with the slots unchanged when any of the three is unassigned.
        if (honThietSoSlot == null || honThietTrungSlot == null || honThietCaoSlot == null)
            return;

        // Sorting by Id means the lowest Id of each level wins. Example: items with Id 5 at level
        // 2, Id 3 at level 2 and Id 9 at level 1 give Trung Id 3 and So Id 9, and Cao is hidden.
        var tinhThachItems = GameManager.Instance._myInventory.Items
            .Where(item => item.ItemType == ItemType.TinhThach)
            .OrderBy(item => item.Id) // oldest first
            .ToList();

        // Assign found items to slots (max 1 per type)
        // Track whether each slot was found
        bool foundSo = false, foundTrung = false, foundCao = false;
        foreach (var item in tinhThachItems) {
            // Levels other than 1, 2 and 3 match no case and are ignored.
            switch (item.level) {
                case 1: // So
                    if (!foundSo) { honThietSoSlot.UpdateData(item); honThietSoSlot.gameObject.SetActive(true); foundSo = true; }
                    break;
                case 2: // Trung
                    if (!foundTrung) { honThietTrungSlot.UpdateData(item); honThietTrungSlot.gameObject.SetActive(true); foundTrung = true; }
                    break;
                case 3: // Cao
                    if (!foundCao) { honThietCaoSlot.UpdateData(item); honThietCaoSlot.gameObject.SetActive(true); foundCao = true; }
                    break;
            }
        }

        // Only hide slots that are NOT found — keep found ones visible
        if (!foundSo) honThietSoSlot.gameObject.SetActive(false);
        if (!foundTrung) honThietTrungSlot.gameObject.SetActive(false);
        if (!foundCao) honThietCaoSlot.gameObject.SetActive(false);
    }

    /// <summary>
    /// Puts the bag item offered for an action into the slot that action fills: the equipment slot
    /// for CuongHoa, the material slot for TinhChuyen.
    /// </summary>
    private void PushCommonItemSlotUIsInPopup(long id, ItemActionType actionType) {
        var item = GameManager.Instance._myInventory.GetEquipData(id);
        // An id unknown to GetEquipData leaves both slots unchanged.
        if (item == null) return;
        if (actionType == ItemActionType.CuongHoa) {
            equipSlot.UpdateData(item);
        } else {
            idTinhThachSlot = id;
            TinhThachSlot.UpdateData(item);
        }
    }

    /// <summary>
    /// Sets the cost and rate texts back to zero and hides the luck charm requirement.
    /// </summary>
    public void ClearReq() {
        ryoReq.text = "0";
        kcReq.text = "0";
        TinhThachReq.text = "0";
        CoMayManReq.gameObject.SetActive(false);
        EquipLevelTitle = null;
        rate.text = "0%";
    }

    /// <summary>
    /// For the two opening ids this only empties the matching slot. Any other id goes to
    /// CommonFunction.PushItemInBag, which rebuilds the bag list.
    /// </summary>
    public void PushItemInBag(long id, long value) {
        if (id == UiManager.Instance.openingEquipId) {
            equipSlot._struct_InfoItemSlot = default;
        } else if (id == UiManager.Instance.openingTinhThachSlot) {
            TinhThachSlot._struct_InfoItemSlot = default;
        } else {
            CommonFunction.PushItemInBag(id, value);
        }
    }

    /// <summary>
    /// Handles a bag item placed into a slot. id says which slot (openingEquipId or
    /// openingTinhThachSlot), and value is the item id, with 0 meaning removed. The equipment
    /// branch must run first, because the material branch does nothing until it has set
    /// cUONG_HOA_INFO_JSON.
    /// </summary>
    public void InputEquipPb(long id, long value) {
        if (id == UiManager.Instance.openingEquipId) {
            // With no equipment already in the slot, the cost row is dropped and nothing else
            // happens.
            if (equipSlot._struct_InfoItemSlot.EquipData == null) {
                cUONG_HOA_INFO_JSON = null;
                return;
            }

            if (value != 0) {
                var item = GameManager.Instance._myInventory.GetEquipData(value);
                if (item != null) {
                    equipSlot.UpdateData(item);
                    EquipData itemInfos = item;
                    // The numeric type picks the currency layout: 1 to 4 share the Ryo layout and
                    // 6 to 9 the diamond layout; 5 and any other value disable both toggles. These
                    // branches change only the toggles and texts, not IsUseXu.
                    switch ((int)itemInfos.type) {
                        case 1:
                            ToggleRyo.interactable = false;
                            ToggleXu.transform.SetAsLastSibling();
                            ToggleXu.interactable = true;
                            ryoReq.gameObject.SetActive(true);
                            kcReq.gameObject.SetActive(false);
                            break;
                        //dùng đồng
                        case 6:
                            ToggleRyo.transform.SetAsLastSibling();
                            ToggleRyo.interactable = true;
                            ToggleXu.interactable = false;
                            ryoReq.gameObject.SetActive(false);
                            kcReq.gameObject.SetActive(true);
                            break;
                        case 2:
                            ToggleRyo.interactable = false;
                            ToggleXu.transform.SetAsLastSibling();
                            ToggleXu.interactable = true;
                            ryoReq.gameObject.SetActive(true);
                            kcReq.gameObject.SetActive(false);
                            break;
                        case 7:
                            ToggleRyo.transform.SetAsLastSibling();
                            ToggleRyo.interactable = true;
                            ToggleXu.interactable = false;
                            ryoReq.gameObject.SetActive(false);
                            kcReq.gameObject.SetActive(true);
                            break;
                        case 3:
                            ToggleRyo.interactable = false;
                            ToggleXu.transform.SetAsLastSibling();
                            ToggleXu.interactable = true;
                            ryoReq.gameObject.SetActive(true);
                            kcReq.gameObject.SetActive(false);
                            break;
                        case 8:
                            ToggleRyo.transform.SetAsLastSibling();
                            ToggleRyo.interactable = true;
                            ToggleXu.interactable = false;
                            ryoReq.gameObject.SetActive(false);
                            kcReq.gameObject.SetActive(true);
                            break;
                        case 4:
                            ToggleRyo.interactable = false;
                            ToggleXu.transform.SetAsLastSibling();
                            ToggleXu.interactable = true;
                            ryoReq.gameObject.SetActive(true);
                            kcReq.gameObject.SetActive(false);
                            break;
                        case 9:
                            ToggleRyo.transform.SetAsLastSibling();
                            ToggleRyo.interactable = true;
                            ToggleXu.interactable = false;
                            ryoReq.gameObject.SetActive(false);
                            kcReq.gameObject.SetActive(true);
                            break;
                        default:
                            ToggleXu.interactable = false;
                            ToggleRyo.interactable = false;
                            ryoReq.gameObject.SetActive(false);
                            break;
                    }

                    // The upgradeConfigs entry is the one whose itemType equals the item's
                    // ItemType number; each level row is copied, with NumberCopper going into
                    // numberRyo.
                    cUONG_HOA_INFO_JSONs =
                        upgradeConfigs.Find(u => u.itemType == (int) item.ItemType).chiPhiCapDos
                            .Select(c => new NangCapUiDataJson() {
                                increase = c.increase,
                                level = c.level,
                                numberKimCuong = c.numberKimCuong,
                                numberRyo = c.NumberCopper,
                                numberXu = c.numberXu,
                                numberTinhThach = c.numberTinhThach,
                                rate = c.rate
                            }).ToList();
                    // The row whose level equals the current Enchant holds the costs of the next
                    // upgrade; for Enchant 3 it is the level 3 row. If no row matches, the texts
                    // are cleared.
                    cUONG_HOA_INFO_JSON = cUONG_HOA_INFO_JSONs.Find(c => c.level == equipSlot._struct_InfoItemSlot.Enchant);
                    if (cUONG_HOA_INFO_JSON != null) {
                        SetupText(equipSlot._struct_InfoItemSlot.Enchant, LevelReq, cUONG_HOA_INFO_JSON.numberTinhThach);
                    } else {
                        ClearReq();
                    }
                } else {
                    ClearReq();
                }
            } else {
                ClearReq();
                cUONG_HOA_INFO_JSON = null;
            }
        }
        else if (id == UiManager.Instance.openingTinhThachSlot) {
            // Needs the equipment branch to have chosen a cost row first.
            if (cUONG_HOA_INFO_JSON == null) return;
            if (value != 0) {
                var item = GameManager.Instance._myInventory.GetEquipData(value);
                if (item != null) {
                    TinhThachSlot.UpdateData(item);
                    idTinhThachSlot = item.id;
                    SetupText(equipSlot._struct_InfoItemSlot.Enchant, LevelReq, cUONG_HOA_INFO_JSON.numberTinhThach);
                }
            } else {
                // Removing the material resets its id, then SetupText recomputes every cost,
                // including TinhThachReq.
                idTinhThachSlot = 0;
                TinhThachReq.text = "0";
                SetupText(equipSlot._struct_InfoItemSlot.Enchant, LevelReq, cUONG_HOA_INFO_JSON.numberTinhThach);
            }
        }
    }

    /// <summary>
    /// The equipment branch also drops the cost row; the material branch empties the slot only if
    /// it holds data, and leaves idTinhThachSlot as it is.
    /// </summary>
    public void ClearItemInBag(long id) {
        if (id == UiManager.Instance.openingEquipId) {
            equipSlot._struct_InfoItemSlot = default;
            cUONG_HOA_INFO_JSON = null;
        } else if (id == UiManager.Instance.openingTinhThachSlot) {
            if (TinhThachSlot._struct_InfoItemSlot.EquipData != null) TinhThachSlot._struct_InfoItemSlot = default;
        }
    }

    /// <summary>
    /// Empties the three slots, reopens the cuongHoa grid, and finally clears both opening slots
    /// through PushItemInBag.
    /// </summary>
    public void ClearItemSlotCuongHoa() {
        if (equipSlot._struct_InfoItemSlot.EquipData != null) equipSlot._struct_InfoItemSlot = default;
        if (nextEquipSlot._struct_InfoItemSlot.EquipData != null) nextEquipSlot._struct_InfoItemSlot = default;
        if (TinhThachSlot._struct_InfoItemSlot.EquipData != null) TinhThachSlot._struct_InfoItemSlot = default;
        idTinhThachSlot = 0;

        UiManager.Instance.OpenPopupUi(UiManager.Instance.grid_box_item_strengthen_cuongHoa, false);
        PushItemInBag(UiManager.Instance.openingEquipId, 0);
        PushItemInBag(UiManager.Instance.openingTinhThachSlot, 0);
    }

    /// <summary>
    /// Loads the equipment from the given slot UI and sets the currency mode from its type: Ryo
    /// gear selects Ryo and Xu gear selects Xu. Other types disable both toggles and hide the Ryo
    /// cost.
    /// </summary>
    public void InputEquip(ItemSlotUI itemSlotUI) {
        equipSlot.Init(itemSlotUI._struct_InfoItemSlot);

        switch (itemSlotUI._struct_InfoItemSlot.Type) {
            case ItemType.WeaponRyo:
                ChangeTypeRyo();
                break;
            case ItemType.WeaponXu:
                ChangeTypeXu();
                break;
            case ItemType.HatRyo:
                ChangeTypeRyo();
                break;
            case ItemType.HatXu:
                ChangeTypeXu();
                break;
            case ItemType.ArmorRyo:
                ChangeTypeRyo();
                break;
            case ItemType.ArmorXu:
                ChangeTypeXu();
                break;
            case ItemType.ShoeRyo:
                ChangeTypeRyo();
                break;
            case ItemType.ShoeXu:
                ChangeTypeXu();
                break;
            default:
                ToggleXu.interactable = false;
                ToggleRyo.interactable = false;
                ryoReq.gameObject.SetActive(false);
                break;
        }

        UpdateRespurce(UiManager.Instance.openingTinhThachSlot);
    }

    /// <summary>
    /// Checks the costs in a fixed order: material, Xu, Ryo, then diamonds. The button's grey
    /// colour is the shortfall flag; once it is set, later checks are skipped and their texts keep
    /// their previous values. _Upgrade reads the same colour, so any shortfall blocks the request.
    /// </summary>
    public void SetupText(int LevelEquip, long _LevelReq, long TinhThachValue) {
        string numberString = "";
        // Shows the Ryo cost line only in Ryo mode.
        ryoReq.gameObject.SetActive(!IsUseXu);

        // Kiểm tra Hồn Thiết
        bool IsNotEnough = CommonFunction.IsNotEnough((long) GameManager.Instance._myInventory.Items.Where(_t => _t.ItemType == ItemType.HonThietKimKhai).Sum(_t => _t.SumStackNumber()),
            TinhThachValue);
        if (IsNotEnough) {
            TinhThachReq.text = $"<color=#FF0000>{TinhThachValue}</color>";
            btnUpgrade.image.color = Color.gray;
        } else {
            TinhThachReq.text = TinhThachValue.ToString();
            btnUpgrade.image.color = Color.white;
        }

        // Reached only when the material is enough; Xu is compared with MoneySilver.
        if (btnUpgrade.image.color != Color.gray) {
            if (GameManager.Instance._myInventory.MoneySilver < cUONG_HOA_INFO_JSON.numberXu) {
                numberString = "<color=#FF0000>" + cUONG_HOA_INFO_JSON.numberXu + "</color>";
                textTitleXuRyo.text = $"{numberString}";
                btnUpgrade.image.color = Color.gray;
            } else {
                numberString = cUONG_HOA_INFO_JSON.numberXu.ToString();
                textTitleXuRyo.text = $"{numberString}";
            }
        }

        // Kiểm tra Ryo cho cường hóa từ bình dân
        if (btnUpgrade.image.color != Color.gray) {
            if ((long) GameManager.Instance._myInventory.MoneyGold < cUONG_HOA_INFO_JSON.numberRyo) {
                numberString = "<color=#FF0000>" + cUONG_HOA_INFO_JSON.numberRyo + "</color>";
                textTitleXuRyo.text = $"{numberString}";
                btnUpgrade.image.color = Color.gray;
            } else {
                numberString = cUONG_HOA_INFO_JSON.numberRyo.ToString();
                textTitleXuRyo.text = $"{numberString}";
            }
        }

        // Kim cương
        if (btnUpgrade.image.color != Color.gray) {
            // Diamonds are compared with MoneyDiamond; IsNotEnough is reused here as a plain flag.
            IsNotEnough = GameManager.Instance._myInventory.MoneyDiamond < cUONG_HOA_INFO_JSON.numberKimCuong;
            if (IsNotEnough) {
                kcReq.text = $"<color=#FF0000>{cUONG_HOA_INFO_JSON.numberKimCuong}</color>";
                btnUpgrade.image.color = Color.gray;
            } else {
                kcReq.text = cUONG_HOA_INFO_JSON.numberKimCuong.ToString();
            }
        }
        // Tỷ lệ

        if (nextEquipSlot == null && equipSlot._struct_InfoItemSlot.EquipData == null) return;
        EquipLevelTitle = null;

        // Adds a tenth of increase to rate and formats the sum as a percentage with one decimal.
        // Example: rate 0.5 and increase 2 give 0.7, shown as 70.0%.
        rate.text = (cUONG_HOA_INFO_JSON.rate + cUONG_HOA_INFO_JSON.increase * 0.1f).ToString("P1");
    }

    /// <summary>
    /// Without equipment the player gets a notice instead of a request.
    /// </summary>
    public void Onclick_Upgrade() {
        if (equipSlot._struct_InfoItemSlot.EquipData == null) CanvasNotice.Instance.ShowTextNotice("*Chưa chọn vật phẩm");
        else _Upgrade();
    }

    private void _Upgrade() {
        // Grey means SetupText found a shortfall, so no request is sent.
        if (btnUpgrade.image.color == Color.gray) return;

        //add vật liệu cường hóa
        var ids = new List<long>();
        CuongHoaEquipReq net = new CuongHoaEquipReq();
        net.isBgCoHoi = false;

        // Level the equipment will reach; gems are attached only when that level is in
        // listComamGemRegister.
        int lastLevel = equipSlot._struct_InfoItemSlot.Enchant + 1;

        if (UiManager.Instance.listComamGemRegister.Contains(lastLevel)) {
            var comaGem = GameManager.Instance._myInventory.Items.Where(item => item.ItemType == ItemType.ComaGem).FirstOrDefault();
            // Only the first ComaGem in inventory is considered, and only if its Id exceeds
            // 1000000000; otherwise listGemIDs stays null.
            if (comaGem != null && comaGem.Id > 1000000000) {
                ids.Add(comaGem.Id);
                net.listGemIDs = ids;
            }
        }
        
        net.itemID = equipSlot._struct_InfoItemSlot.Id;
        // TinhThachReq holds colour tags only when the material was short, which also greys the
        // button and returns above, so the text here is a plain number.
        net.price = long.Parse(TinhThachReq.text);
        // The level before the upgrade is sent, not the target level.
        net.currenLevel = equipSlot._struct_InfoItemSlot.Enchant;

        GameManager.Instance.SendCuongHoaEquip(net);
    }

    /// <summary>
    /// Runs on every money update: it re-enables the button and repeats Show's reset without
    /// showing the tab. All the work happens before the single yield, so it finishes as soon as
    /// StartCoroutine is called.
    /// </summary>
    private IEnumerator RealoadBtn() {
        btnUpgrade.interactable = true;
        equipSlot._struct_InfoItemSlot = default;
        TinhThachSlot._struct_InfoItemSlot = default;
        nextEquipSlot._struct_InfoItemSlot = default;
        idTinhThachSlot = 0;
        UiManager.Instance.ClosePopupUi(UiManager.Instance.grid_box_item_strengthen_nangcap);
        ClearReq();
        cUONG_HOA_INFO_JSON = null;

        PushItemInBag(UiManager.Instance.openingEquipId, 0);
        PushItemInBag(UiManager.Instance.openingTinhThachSlot, 0);
        PushItemInBag(UiManager.Instance.thuaGem1Id, 0);
        PushItemInBag(UiManager.Instance.thuaGem2Id, 0);
        PushItemInBag(UiManager.Instance.thuaGem3Id, 0);
        PushItemInBag(UiManager.Instance.thuaGem4Id, 0);
        PushItemInBag(UiManager.Instance.thuaGem5Id, 0);
        PushItemInBag(UiManager.Instance.thuaGem6Id, 0);

        UiManager.Instance.CloseAllPopup();

        yield return null;
    }

    /// <summary>
    /// Logs the upgraded id at error level.
    /// </summary>
    public void UpgradeResporn(long id) {
        Debug.LogError($"===CUONG HOA NGOC KHAM OK=== {id}");
    }

    public void UpdateRespurce(long tinhThach) {
    }
}

/// <summary>
/// One level's upgrade costs in the form the tab uses; InputEquipPb fills it from ChiPhiCapDoJson,
/// and SetupText compares the amounts with the inventory.
/// </summary>
[Serializable]
public class NangCapUiDataJson {
    public int level;
    public int numberTinhThach;
    public long numberKimCuong;
    public long numberRyo;
    public long numberXu;
    /// <summary>
    /// Base success chance as a fraction; SetupText adds increase times 0.1 before showing it as a
    /// percentage.
    /// </summary>
    public float rate;
    public int increase;
}

/// <summary>
/// Which slot of the upgrade tab a bag item is offered for.
/// </summary>
public enum ItemActionType {
    CuongHoa,
    TinhChuyen
}

/// <summary>
/// Upgrade costs of one equipment kind (itemType), one row per level.
/// </summary>
[Serializable]
public class UpgradeConfigJson {
    /// <summary>
    /// Matched against the numeric ItemType of the held equipment.
    /// </summary>
    public int itemType;
    public List<ChiPhiCapDoJson> chiPhiCapDos;
}

/// <summary>
/// One level's raw costs; NumberCopper ends up as numberRyo in NangCapUiDataJson.
/// </summary>
[Serializable]
public class ChiPhiCapDoJson {
    public int level;
    public int increase;
    public long numberKimCuong;
    public long NumberCopper;
    public long numberXu;
    public int numberTinhThach;
    public float rate;
}

/// <summary>
/// An equipment upgrade request: the item, its current level, the material price, whether a luck
/// charm is used and the gems attached.
/// </summary>
public class CuongHoaEquipReq {
    /// <summary>
    /// Set to false by _Upgrade.
    /// </summary>
    public bool isBgCoHoi;
    /// <summary>
    /// Null unless _Upgrade attached a ComaGem.
    /// </summary>
    public List<long> listGemIDs;
    public long itemID;
    /// <summary>
    /// Material count parsed from the TinhThachReq text.
    /// </summary>
    public long price;
    /// <summary>
    /// Enchant level before the upgrade.
    /// </summary>
    public int currenLevel;
}

/// <summary>
/// Gem upgrade costs, one row per gem count; SoLuong selects the row.
/// </summary>
[Serializable]
public class NangCapNgocKhamUiDataJson {
    public int level;
    public long numberMoney;
    public int nguyenlieu;
    public float rate;
    /// <summary>
    /// How many gems go into the upgrade; TabNangCapNgocKham picks the row whose SoLuong equals its
    /// filled gem slots, then reads the requirements for the next level from NhanhNguyenLieu.
    /// </summary>
    public int SoLuong;
    public Dictionary<int, NangCapNgocKhamReqJson> NhanhNguyenLieu;
}

/// <summary>
/// Luck charms and upgrade materials one gem upgrade needs at a level.
/// </summary>
[Serializable]
public class NangCapNgocKhamReqJson {
    public long Co_May_Man;
    public long Nguyen_Lieu_Nang_Cap;
}


/// <summary>
/// Helpers shared by the upgrade tabs (TabNangCap): cost checks and handing a held item back to
/// the upgrade popup's bag.
/// </summary>
public static class CommonFunction
{
    /// <summary>
    /// Strictly less: having exactly the needed amount counts as enough, so have 5 and need 5 give
    /// false.
    /// </summary>
    public static bool IsNotEnough(long have, long need)
    {
        return have < need;
    }

    /// <summary>
    /// The item a tab held goes back to the bag: the upgrade popup's bag rows are rebuilt from the
    /// inventory, so it shows there again with its count.
    /// </summary>
    public static void PushItemInBag(long id, long value)
    {
        // Searches the loaded scenes for the first PopupCuongHoa on each call; with none present
        // nothing happens, otherwise its bag is rebuilt from the full inventory slot list.
        PopupCuongHoa popup = UnityEngine.Object.FindFirstObjectByType<PopupCuongHoa>();
        if (popup != null) popup.UpdateListInBag(GameManager.Instance._myInventory.ListSlot);
    }
}
