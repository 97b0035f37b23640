/*
 * Runs an upgrade tab: the requirement table is read from the "CUONG_HOA_BST" text asset in Init,
 * and the player then places a stone item (cateId 50) and a crystal item (cateId 98) into two
 * slots while labels show each resource as "have/need". Show resets the labels to the level-1 row,
 * and InputItem or InputEquip picks the row that applies. Once both slots hold items,
 * UpdateRespurce redraws the labels with the modifiers of the NetworkManager.playerconform entry
 * whose TypeBST matches the tab's type. Every path shares cUONG_HOA_INFO_JSON, valuePhaLe,
 * LevelReq and _isUseSilver, and Init must run first because the table and button handlers are set
 * up there. ClearHandle hands slot items back to the bag on Close, Dispose and Show.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Cysharp.Threading.Tasks;
using DataResponsePB;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TabCuongHoaBST : PopupBase
{
    /// <summary>
    /// One row of the requirement table, deserialized by Newtonsoft from the JSON array, and looked
    /// up by level. The cost label pairs numberXu with MoneySilver and numberRyo with MoneyGold,
    /// and numberKimCuong is compared with MoneyDiamond.
    /// </summary>
    public class CUONG_HOA_BST
    {
        public int level;
        public int numberRyo;
        public int numberXu;
        public int numberPhaLe;
        public int numberKimCuong;
        public int loseLevel;
        /// <summary>
        /// Shown as a percent in the rate label. InputItem and UpdateRespurce overwrite it with 100
        /// in some cases, and because the row is the object held in the list, the 100 stays for any
        /// later lookup of that level.
        /// </summary>
        public int rate;
        /// <summary>
        /// Item index values that the row accepts as a stone; labels count only the non-zero
        /// entries, so {12, 15, 0} is shown as a need of 2.
        /// </summary>
        public int[] daCuongHoa;
    }

    /// <summary>
    /// The whole table, filled once in Init; every row lookup uses Find on it, so it must not be
    /// null when a Show or Input method runs.
    /// </summary>
    private List<CUONG_HOA_BST> cUONG_HOA_INFO_JSONs;
    /// <summary>
    /// The row that all label updates read. Show, InputItem, InputEquip, ClearReq and
    /// UpdateRespurce replace it, and it stays null until one of them has run.
    /// </summary>
    private CUONG_HOA_BST cUONG_HOA_INFO_JSON;
    /// <summary>
    /// Set by Show; InputItem reads isDaberQuai from it, and UpdateRespurce reads isOpenWithItem
    /// and globalRate.
    /// </summary>
    private PopupBST _popupBST;
    /// <summary>
    /// Set by Show; it selects which playerconform entry applies, and whether the rate text takes
    /// the Bankawaki form.
    /// </summary>
    private TypeBST _typeBST;

    [SerializeField] private TextMeshProUGUI EquipLevelTitle;
    [SerializeField] private ItemSlotUI DaCuongHoaSlot;
    [SerializeField] private ItemSlotUI PhaLeSlot;
    [SerializeField] public ItemSlotUI CoMayManSlot;
    [SerializeField] public ItemSlotUI DaBaoVeSlot;
    [SerializeField] private TextMeshProUGUI DaCuongHoaReq;
    [SerializeField] private TextMeshProUGUI PhaLeReq;
    [SerializeField] private TextMeshProUGUI DaBaoVeReq;
    [SerializeField] private TextMeshProUGUI CoMayManReq;
    [SerializeField] private TextMeshProUGUI ryoReq;
    [SerializeField] private TextMeshProUGUI rate;
    [SerializeField] private TextMeshProUGUI downUpgrade;
    [SerializeField] private Button btnUpgrade;
    [SerializeField] private TextMeshProUGUI textTitleXuRyo;
    [SerializeField] private Button ToggleBac;
    [SerializeField] private Button ToggleVang;

    [SerializeField] private TMP_Text _txtUseSilver;
    [SerializeField] private TMP_Text _txtUseGold;
    [SerializeField] private TMP_Text _txtLvCur;
    [SerializeField] private TMP_Text _txtLvNext;

    /// <summary>
    /// The level of the current row. It stays 0 until a row is chosen, and ChangeTypeVang and
    /// ChangeTypeBac only touch the cost label while it is above 0, which is what lets Init call
    /// ChangeTypeVang before the table exists.
    /// </summary>
    private int LevelReq;
    /// <summary>
    /// True means the cost label is built from numberXu and MoneySilver, and false means numberRyo
    /// and MoneyGold. Init sets it false through ChangeTypeVang, but ClearHandle sets it back to
    /// true on every Show, Close and Dispose.
    /// </summary>
    private bool _isUseSilver = true;

    /// <summary>
    /// The count that came with the stone put in DaCuongHoaSlot.
    /// </summary>
    private long valueDaCuongHoa;
    /// <summary>
    /// The count passed in with the last crystal placed in PhaLeSlot, compared against numberPhaLe,
    /// plus any adviseEnhanced, to pick the label tag.
    /// </summary>
    private long valuePhaLe;

    /// <summary>
    /// The slot items go back to the bag before the base class closes the tab.
    /// </summary>
    public override void Close()
    {
        ClearHandle();
        base.Close();
    }

    /// <summary>
    /// Same hand-back as Close, done before the base Dispose.
    /// </summary>
    public override void Dispose()
    {
        ClearHandle();
        base.Dispose();
    }

    /// <summary>
    /// Redraws the money and level labels, returns the items in the stone and crystal slots to the
    /// bag, and removes their entries from the matching bag popup's ready list. It then empties
    /// both slots, so a slot never keeps an item that was already pushed back.
    /// </summary>
    private void ClearHandle()
    {
        // This early return is taken only when both money labels are missing.
        if (_txtUseSilver == null && _txtUseGold == null)
        {
            Debug.Log("l???i ???? t???i ????y");
            return;
        }

        // Every reset falls back to silver mode, whatever toggle was last pressed.
        _isUseSilver = true;

        _txtUseSilver.text = GameManager.Instance._myInventory.MoneySilver.ToString();
        _txtUseGold.text = GameManager.Instance._myInventory.MoneyGold.ToString();
        // With _BSTSP.Level at 7, these two labels read 7 and 8.
        _txtLvCur.text = GameManager.Instance._BSTSP.Level.ToString();
        _txtLvNext.text = (GameManager.Instance._BSTSP.Level + 1).ToString();

        #region xoa3Item

        var item0 = DaCuongHoaSlot.GetItemData();
        if (item0 != null)
        {
            // BagDauSi is the popup whose ready list holds placed stones.
            uiManager.TryGetPopup<BagDauSi>(out var popup);

            // Move the item back only to the bag it belongs to
            if (item0.cateId == 50)
            {
                PushItemInBag(item0.itemId, item0.value);
                // The slot item's id is matched against the index field of AllItemInGame to get a
                // base id, and the ready entry whose item.itemId equals that base id is removed
                // from listready.
                long idBaseItem = GameManager.Instance.AllItemInGame.Where(b => b.index == item0.id)
                    .Select(b => b.id).FirstOrDefault();
                popup.listready.Remove(popup.listitem.Find(a => a.item.itemId == idBaseItem));
            }
        }

        // Runs whatever the category, so the slot is always empty after ClearHandle.
        DaCuongHoaSlot.RemoveItemData();

        var item1 = PhaLeSlot.GetItemData();
        if (item1 != null)
        {
            // BagPhaLe is the popup whose ready list holds placed crystals.
            uiManager.TryGetPopup<BagPhaLe>(out var popup);

            // Move the item back only to the bag it belongs to
            if (item1.cateId == 98)
            {
                PushItemInBag(item1.itemId, item1.value);
                long idBaseItem = GameManager.Instance.AllItemInGame.Where(b => b.index == item1.id)
                    .Select(b => b.id).FirstOrDefault();
                popup.listready.Remove(popup.listitem.Find(a => a.item.itemId == idBaseItem));
            }
        }

        // As with the stone slot, it is cleared unconditionally.
        PhaLeSlot.RemoveItemData();

        #endregion
    }

    /// <summary>
    /// Base Init runs first so that uiManager is set for the popup lookups. ChangeTypeVang runs
    /// while LevelReq is still 0, so it only sets gold mode. The tab also registers itself on
    /// ItemInventoryloaiThuongPopup so that popup can reach it.
    /// </summary>
    public override void Init(UiManager _uiManager)
    {
        base.Init(_uiManager);
        ChangeTypeVang();
        _uiManager.TryGetPopup<ItemInventoryloaiThuongPopup>(out var temPopup);
        temPopup.tabCuongHoaBST = this;

        // The listeners are removed before they are added, so calling Init more than once does not
        // attach the same handler twice.
        btnUpgrade.onClick.RemoveAllListeners();

        btnUpgrade.onClick.AddListener(Onclick_Upgrade);

        ToggleBac.onClick.RemoveAllListeners();
        ToggleBac.onClick.AddListener(ChangeTypeBac);

        ToggleVang.onClick.RemoveAllListeners();
        ToggleVang.onClick.AddListener(ChangeTypeVang);

        // Loaded through LoadPrefab as a TextAsset. Every later Find reads this list, so Init must
        // come before any Show or Input call.
        cUONG_HOA_INFO_JSONs = Newtonsoft.Json.JsonConvert.DeserializeObject<List<CUONG_HOA_BST>>(LoadPrefab.Instance.Load<TextAsset>("CUONG_HOA_BST").text);

        textTitleXuRyo.text = StringConfig.Money_Bac;
    }

    /// <summary>
    /// The loader is closed first, and ClearHandle empties the slots before the base class makes the
    /// tab visible.
    /// </summary>
    public override void Show()
    {
        CanvasNotice.Instance.CloseLoad();

        ClearHandle();

        base.Show();
    }

    /// <summary>
    /// Resets the tab for a new session on the level-1 row with zero counts. ClearReq runs first,
    /// and its main lasting effect is setting the row to level 1 when the stone slot is empty,
    /// because the labels below are written after it and are what stay shown.
    /// </summary>
    public void Show(List<ItemSlotUI> itemSlotUIs, PopupBST popupBST, TypeBST type)
    {
        ClearReq();

        downUpgrade.text = "";

        _popupBST = popupBST;

        _typeBST = type;

        EquipLevelTitle.text = $"???? C?????ng H??a 0";
        // Only the first slot in the list is un-highlighted, so the list must hold at least one
        // element.
        itemSlotUIs[0]._isHightLigh = false;
        itemSlotUIs[0].SetHighLight(false);

        // The table must contain a level-1 row; without one Find returns null and the next line
        // throws.
        cUONG_HOA_INFO_JSON = cUONG_HOA_INFO_JSONs.Find(a => a.level == 1);
        LevelReq = cUONG_HOA_INFO_JSON.level;
        // With daCuongHoa {12, 15, 0} this reads a have of 0 and a need of 2.
        DaCuongHoaReq.text = $"??\n\n({0}/{cUONG_HOA_INFO_JSON.daCuongHoa.Where(a => a != 0).Count()})";
        DaCuongHoaSlot.nangCap = false;

        PhaLeReq.text = $"{0}/{cUONG_HOA_INFO_JSON.numberPhaLe}";
        DaBaoVeReq.text = $"{0}";
        CoMayManReq.text = $"{0}/{cUONG_HOA_INFO_JSON.numberKimCuong}";

        // The cost label follows the current currency mode: numberXu for silver, numberRyo for
        // gold.
        if (_isUseSilver)
        {
            ryoReq.text = $"{0}/{cUONG_HOA_INFO_JSON.numberXu}";
        }
        else
        {
            ryoReq.text = $"{0}/{cUONG_HOA_INFO_JSON.numberRyo}";
        }


        downUpgrade.text = $"------";
        // The rate starts at 0 until a stone is placed, while loseLevel is already taken from the
        // level-1 row.
        rate.text = $"[80FF80]- T??? L??? Th??nh C??ng: {0} %[-][-]\n\n[FF4000]- M???t C???p N???u Th???t B???i: {cUONG_HOA_INFO_JSON.loseLevel}[-][FFFFFF]";
    }

    /// <summary>
    /// Updates the tab from a GalleryPB according to pb.Id. An Id of -1 only sets downUpgrade, Ids
    /// 1, 2, 4 and 5 each refresh one requirement label, and any other Id returns with nothing
    /// changed. After cases 1, 2, 4 and 5 the title and rate are rebuilt from pb.GalleryPlus.
    /// </summary>
    public void SetupText(GalleryPB pb)
    {
        switch (pb.Id)
        {
            case -1:
                downUpgrade.text = "???? Tr??n C???p";
                return;
            case 1:
                DaCuongHoaReq.text = $"??\n\n({0}/{cUONG_HOA_INFO_JSON.daCuongHoa.Where(a => a != 0).Count()})";
                break;
            case 2:
                // Uses the stored valuePhaLe rather than reading the slot.
                PhaLeReq.text = $"{valuePhaLe}/{cUONG_HOA_INFO_JSON.numberPhaLe}";
                break;
            case 4:
                // Cases 4 and 5 refresh the owned-money label and the cost label together, showing
                // the owned amount as the have side.
                _txtUseSilver.text = GameManager.Instance._myInventory.MoneySilver.ToString();
                ryoReq.text = $"{GameManager.Instance._myInventory.MoneySilver}/{cUONG_HOA_INFO_JSON.numberXu}";
                break;
            case 5:
                _txtUseGold.text = GameManager.Instance._myInventory.MoneyGold.ToString();
                ryoReq.text = $"{GameManager.Instance._myInventory.MoneyGold}/{cUONG_HOA_INFO_JSON.numberRyo}";
                break;
            default:
                return;
        }


        // pb.Id itself is printed before the slash, so Id 2 with GalleryPlus.Level 9 ends in
        // "2/9".
        EquipLevelTitle.text = $"???? C?????ng H??a {pb.Id}/{pb.GalleryPlus.Level}";

        rate.text = $"[80FF80]- T??? L??? Th??nh C??ng: {pb.GalleryPlus.Success} %[-]";

        // Only a negative Success takes this path. The text built just above loses its last two
        // characters and is wrapped again with " ++".
        if (pb.GalleryPlus.Success < 0)
        {
            rate.text = $"[80FF80]- TL Th??nh C??ng:{rate.text.Substring(0, rate.text.Length - 2)} ++[-]";
        }

        // Appended in every case that reaches this point, so the loss line always follows the
        // rate.
        rate.text += $"\n\n[FF4000]- M???t C???p N???u Th???t B???i: {cUONG_HOA_INFO_JSON.loseLevel}[-][FFFFFF]";
    }

    /// <summary>
    /// Places the item with this id, carrying count value, into the stone slot (category 50) or the
    /// crystal slot (category 98), picks the table row and redraws the labels. Throughout, the
    /// [d30f42] tag marks a need the player falls short of, and [80FF80] marks one that is met.
    /// Items of other categories skip the switch and reach only the final two-slot check.
    /// </summary>
    public void InputItem(long id, long value)
    {
        // Both bag popups are fetched up front. temp serves the stone ready list, and temBankBst
        // serves the crystal ready list and the globalRate read later.
        uiManager.TryGetPopup<BagDauSi>(out var temp);
        uiManager.TryGetPopup<BagPhaLe>(out var temBankBst);
        // The id must exist in AllItemInGame, since the cateId is read from the lookup result
        // directly.
        switch (GameManager.Instance.AllItemInGame.Where(a => a.id == id).FirstOrDefault().cateId)
        {
            case 50:
                if (DaCuongHoaSlot.GetItemData() != null)
                {
                    // Placing the stone that is already in the slot acts as a toggle. It goes back
                    // to the bag, leaves the ready list, the slot empties and the labels fall back
                    // to the level-1 row, and the method returns before UpdateRespurce.
                    if (DaCuongHoaSlot.GetItemData().itemId == id)
                    {
                        var itemAssigned = DaCuongHoaSlot.GetItemData();
                        if (itemAssigned != null)
                        {
                            // Return item to correct bag (daCuongHoa = BagDauSi)
                            PushItemInBag(itemAssigned.itemId, itemAssigned.value);
                            temp.listready.Remove(temp.listready.Find(a => a.item.itemId == id));
                        }

                        DaCuongHoaSlot.RemoveItemData();
                        // With no crystal placed every count shows 0. With a crystal, the next
                        // branch keeps valuePhaLe on the crystal label and tags the cost label
                        // when money is short.
                        if (PhaLeSlot.GetItemData() == null)
                        {
                            cUONG_HOA_INFO_JSON = cUONG_HOA_INFO_JSONs.Find(a => a.level == 1);
                            LevelReq = cUONG_HOA_INFO_JSON.level;
                            DaCuongHoaReq.text = $"??\n\n({0}/{cUONG_HOA_INFO_JSON.daCuongHoa.Where(a => a != 0).Count()})";

                            PhaLeReq.text = $"{0}/{cUONG_HOA_INFO_JSON.numberPhaLe}";
                            DaBaoVeReq.text = $"/{0}";
                            CoMayManReq.text = $"{0}/{cUONG_HOA_INFO_JSON.numberKimCuong}";

                            if (_isUseSilver)
                            {
                                ryoReq.text = $"{0}/{cUONG_HOA_INFO_JSON.numberXu}";
                            }
                            else
                            {
                                ryoReq.text = $"{0}/{cUONG_HOA_INFO_JSON.numberRyo}";
                            }


                            downUpgrade.text = $"------";
                            rate.text = $"[80FF80]- T??? L??? Th??nh C??ng: {0}%[-][-]\n\n[FF4000]- M???t C???p N???u Th???t B???i: {cUONG_HOA_INFO_JSON.loseLevel}[-][FFFFFF]";
                            return;
                        }
                        else
                        {
                            cUONG_HOA_INFO_JSON = cUONG_HOA_INFO_JSONs.Find(a => a.level == 1);
                            LevelReq = cUONG_HOA_INFO_JSON.level;
                            DaCuongHoaReq.text = $"??\n\n({0}/{cUONG_HOA_INFO_JSON.daCuongHoa.Where(a => a != 0).Count()})";

                            PhaLeReq.text = $"{valuePhaLe}/{cUONG_HOA_INFO_JSON.numberPhaLe}";
                            DaBaoVeReq.text = $"/{0}";
                            CoMayManReq.text = $"{0}/{cUONG_HOA_INFO_JSON.numberKimCuong}";

                            if (_isUseSilver)
                            {
                                ryoReq.text = $"{0}/{cUONG_HOA_INFO_JSON.numberXu}";

                                if (GameManager.Instance._myInventory.MoneySilver < cUONG_HOA_INFO_JSON.numberXu)
                                {
                                    ryoReq.text = $"[d30f42]{0}/{cUONG_HOA_INFO_JSON.numberXu}[-]";
                                }
                            }
                            else
                            {
                                ryoReq.text = $"{0}/{cUONG_HOA_INFO_JSON.numberRyo}";

                                if (GameManager.Instance._myInventory.MoneyGold < cUONG_HOA_INFO_JSON.numberRyo)
                                {
                                    ryoReq.text = $"[d30f42]{0}/{cUONG_HOA_INFO_JSON.numberRyo}[-]";
                                }
                            }


                            downUpgrade.text = $"------";
                            rate.text = $"[80FF80]- T??? L??? Th??nh C??ng: {0}%[-][-]\n\n[FF4000]- M???t C???p N???u Th???t B???i: {cUONG_HOA_INFO_JSON.loseLevel}[-][FFFFFF]";
                            return;
                        }
                    }
                }

                // Row choice: an id equal to DalenhID takes the row with level 11, because level -
                // 1 == 10. Otherwise, with no crystal the row is level 1, and with a crystal of lv
                // 4 it is the level-5 row.
                if (PhaLeSlot.GetItemData() == null)
                {
                    if (id == GameManager.DalenhID)
                    {
                        cUONG_HOA_INFO_JSON = cUONG_HOA_INFO_JSONs.Find(a => a.level - 1 == 10);
                    }
                    else
                    {
                        cUONG_HOA_INFO_JSON = cUONG_HOA_INFO_JSONs.Find(a => a.level == 1);
                    }
                }
                else
                {
                    if (id == GameManager.DalenhID)
                    {
                        cUONG_HOA_INFO_JSON = cUONG_HOA_INFO_JSONs.Find(a => a.level - 1 == 10);
                    }
                    else
                    {
                        cUONG_HOA_INFO_JSON = cUONG_HOA_INFO_JSONs.Find(a => a.level - 1 == PhaLeSlot.GetItemData().lv);
                    }
                }

                LevelReq = cUONG_HOA_INFO_JSON.level;

                // A different stone already in the slot is returned to the bag and dropped from
                // the ready list before the new one can replace it.
                var itemAssigned1 = DaCuongHoaSlot.GetItemData();
                if (itemAssigned1 != null && itemAssigned1.itemId != id)
                {
                    // Return the previously assigned daCuongHoa back to BagDauSi
                    PushItemInBag(itemAssigned1.itemId, itemAssigned1.value);
                    temp.listready.Remove(temp.listready.Find(a => a.item.itemId == itemAssigned1.itemId));
                }

                // The stone is accepted only when its index appears in the chosen row's daCuongHoa
                // list.
                if (cUONG_HOA_INFO_JSON.daCuongHoa.Contains(GameManager.Instance.AllItemInGame
                        .Where(a => a.id == id).FirstOrDefault().index))
                {
                    if (GameManager.Instance.AllItemInGame.Where(a => a.id == id).FirstOrDefault().index ==
                        GameManager.DalenhID)
                    {
                        // The object reached by this fixed child path gets scale 4.2 and a
                        // rotation that depends on whether the index equals DalenhID. The path
                        // relies on the prefab's child order, so reordering the hierarchy moves
                        // this to a different object.
                        gameObject.transform.GetChild(0).GetChild(0).GetChild(1).GetChild(2).GetChild(0).GetChild(0)
                            .localScale = Vector3.one * 4.2f;

                        gameObject.transform.GetChild(0).GetChild(0).GetChild(1).GetChild(2).GetChild(0).GetChild(0)
                            .eulerAngles = new Vector3(-25, 140, 50);
                    }
                    else
                    {
                        gameObject.transform.GetChild(0).GetChild(0).GetChild(1).GetChild(2).GetChild(0).GetChild(0)
                            .localScale = Vector3.one * 4.2f;

                        gameObject.transform.GetChild(0).GetChild(0).GetChild(1).GetChild(2).GetChild(0).GetChild(0)
                            .eulerAngles = new Vector3(0, 0, 0);
                    }

                    // The count is kept in valueDaCuongHoa, and the slot is filled with the
                    // AllItemInGame entry tagged with PopupBST.TabCuongHoa.
                    valueDaCuongHoa = value;
                    DaCuongHoaSlot.SetItemData(GameManager.Instance.AllItemInGame.Where(a => a.id == id)
                        .FirstOrDefault(), PopupBST.TabCuongHoa, value);
                    DaCuongHoaReq.text = $"??\n\n({1}/{cUONG_HOA_INFO_JSON.daCuongHoa.Where(a => a != 0).Count()})";
                }
                else
                {
                    // A rejected stone resets the label, empties the slot, goes back to the bag
                    // and ends the call without UpdateRespurce.
                    DaCuongHoaReq.text = $"??\n\n({0}/{cUONG_HOA_INFO_JSON.daCuongHoa.Where(a => a != 0).Count()})";
                    DaCuongHoaSlot.RemoveItemData();
                    DaCuongHoaSlot.nangCap = false;
                    PushItemInBag(id, value);
                    return;
                }

                if (PhaLeSlot.GetItemData() == null)
                {
                    PhaLeReq.text = $"{0}/{cUONG_HOA_INFO_JSON.numberPhaLe}";
                }
                else
                {
                    // With numberPhaLe at 3, a valuePhaLe of 2 shows "2/3" untagged, while 3 or
                    // more gets the met tag.
                    if (valuePhaLe < cUONG_HOA_INFO_JSON.numberPhaLe)
                    {
                        PhaLeReq.text = $"{valuePhaLe}/{cUONG_HOA_INFO_JSON.numberPhaLe}";
                    }
                    else
                    {
                        PhaLeReq.text = $"[80FF80]{valuePhaLe}/{cUONG_HOA_INFO_JSON.numberPhaLe}[-]";
                    }

                    // The preview line is built from the placed crystal's lv. The DalenhID id
                    // shows a fixed 10 and lv + 1, and other stones show lv - 1 and lv.
                    if (id == GameManager.DalenhID)
                    {
                        downUpgrade.text =
                            $"[00FFFF]{PhaLeSlot.GetItemData().lv}  ???? C?????ng H??a 10  ???? C?????ng H??a {PhaLeSlot.GetItemData().lv + 1}[-]";
                    }
                    else
                    {
                        downUpgrade.text =
                            $"[00FFFF]{PhaLeSlot.GetItemData().lv}  ???? C?????ng H??a {PhaLeSlot.GetItemData().lv - 1}  ???? C?????ng H??a {PhaLeSlot.GetItemData().lv}[-]";
                    }
                }

                if (DaBaoVeSlot.GetItemData() == null)
                {
                    DaBaoVeReq.text = $"{0}";
                }


                // The have side of the cost label is always printed as 0, and only the tag
                // reflects whether money covers the need. For example, MoneySilver 500 against
                // numberXu 800 takes the short tag.
                if (_isUseSilver)
                {
                    if (GameManager.Instance._myInventory.MoneySilver < cUONG_HOA_INFO_JSON.numberXu)
                    {
                        ryoReq.text = $"[d30f42]{0}/{cUONG_HOA_INFO_JSON.numberXu}[-]";
                    }
                    else
                    {
                        ryoReq.text = $"[80FF80]{0}/{cUONG_HOA_INFO_JSON.numberXu}[-]";
                    }
                }
                else
                {
                    if (GameManager.Instance._myInventory.MoneyGold < cUONG_HOA_INFO_JSON.numberRyo)
                    {
                        ryoReq.text = $"[d30f42]{0}/{cUONG_HOA_INFO_JSON.numberRyo}[-]";
                    }
                    else
                    {
                        ryoReq.text = $"[80FF80]{0}/{cUONG_HOA_INFO_JSON.numberRyo}[-]";
                    }
                }


                // Diamonds take one of three forms: the short tag when owned is below the need,
                // the met tag when the need is above 0 and covered, and no tag when the need is 0,
                // such as "25/0".
                if (GameManager.Instance._myInventory.MoneyDiamond < cUONG_HOA_INFO_JSON.numberKimCuong)
                {
                    CoMayManReq.text =
                        $"[d30f42]{GameManager.Instance._myInventory.MoneyDiamond}/{cUONG_HOA_INFO_JSON.numberKimCuong}[-]";
                }
                else if (cUONG_HOA_INFO_JSON.numberKimCuong > 0)
                {
                    CoMayManReq.text =
                        $"[80FF80]{GameManager.Instance._myInventory.MoneyDiamond}/{cUONG_HOA_INFO_JSON.numberKimCuong}[-]";
                }
                else
                {
                    CoMayManReq.text = $"{GameManager.Instance._myInventory.MoneyDiamond}/{cUONG_HOA_INFO_JSON.numberKimCuong}";
                }


                // isDaberQuai, or a stone whose index equals DalenhID, forces the rate to 100 and
                // the diamond label to the met tag. The write lands in the row object inside the
                // list.
                if (_popupBST.isDaberQuai == true)
                {
                    cUONG_HOA_INFO_JSON.rate = 100;
                    CoMayManReq.text = $"[80FF80]{GameManager.Instance._myInventory.MoneyDiamond}/{cUONG_HOA_INFO_JSON.numberKimCuong}[-]";
                }
                else
                {
                    if (GameManager.Instance.AllItemInGame.Where(a => a.id == id).FirstOrDefault().index ==
                        GameManager.DalenhID)
                    {
                        cUONG_HOA_INFO_JSON.rate = 100;
                        CoMayManReq.text = $"[80FF80]{GameManager.Instance._myInventory.MoneyDiamond}/{cUONG_HOA_INFO_JSON.numberKimCuong}[-]";
                    }
                }

                // Bankawaki shows the row's rate as is. Other types add BagPhaLe's
                // globalRate.rateSuccess, so a rate of 60 with a bonus of 10 shows 70.
                if (_typeBST == TypeBST.Bankawaki)
                {
                    rate.text = $"[80FF80]- T??? L??? Th??nh C??ng: {cUONG_HOA_INFO_JSON.rate} %[-][-]";
                    if (GameManager.Instance.AllItemInGame.Where(a => a.id == id).FirstOrDefault().index ==
                        GameManager.DalenhID)
                    {
                        rate.text += $"\n\n[FF4000]- M???t C???p N???u Th???t B???i: {cUONG_HOA_INFO_JSON.loseLevel}[-][FFFFFF]";
                    }
                    else
                    {
                        rate.text += $"\n\n[FF4000]- B??? ????? gi??p b???o v???: m???if c???p OK[-][FFFFFF]";
                    }
                }
                else
                {
                    rate.text = $"[80FF80]- T??? L??? Th??nh C??ng: {cUONG_HOA_INFO_JSON.rate + temBankBst.globalRate.rateSuccess} %[-][-]";

                    // A rateLose of 1 chooses a different loss line, and its wording depends on
                    // whether the stone's index equals DalenhID.
                    if (temBankBst.globalRate.rateLose == 1)
                    {
                        if (GameManager.Instance.AllItemInGame.Where(a => a.id == id).FirstOrDefault().index ==
                            GameManager.DalenhID)
                        {
                            rate.text += $"\n\n[FF4000]- M???t C???p N???u Th???t B???i: {cUONG_HOA_INFO_JSON.loseLevel}  Gi???m[-][FFFFFF]";
                        }
                        else
                        {
                            rate.text += $"\n\n[FF4000]- M???t C???p N???u Th???t B???i: Gi???m\"\"\n{{ \"\"Tip\nModelEnhancedEquipmentEnhancedBase1[-][FFFFFF]";
                        }
                    }
                    else
                    {
                        rate.text += $"\n\n[FF4000]- M???t C???p N???u Th???t B???i: {cUONG_HOA_INFO_JSON.loseLevel}[-][FFFFFF]";
                    }
                }

                // The ScrollRect's normalizedPosition of (0, 1) puts the content back at its
                // top-left, so new requirements are seen from the start.
                gameObject.transform.GetChild(0).GetChild(0).GetChild(1).GetChild(0).GetComponent<ScrollRect>()
                    .normalizedPosition = new Vector2(0f, 1f);

                break;
            // Crystals are placed only while the stone slot is empty. With a stone already in, a
            // crystal whose index equals DalenhID brings up the notice and returns, and any other
            // crystal goes unplaced but still reaches the final two-slot check.
            case 98:
                if (DaCuongHoaSlot.GetItemData() == null)
                {
                    if (PhaLeSlot.GetItemData() != null)
                    {
                        // Placing the crystal already in the slot toggles it out: it goes back to
                        // the bag, leaves the ready list, and the label returns to 0.
                        if (PhaLeSlot.GetItemData().itemId == id)
                        {
                            var item = PhaLeSlot.GetItemData();
                            if (item != null)
                            {
                                // Return the previously assigned PhaLe back to BagPhaLe
                                PushItemInBag(item.itemId, item.value);
                                temBankBst.listready.Remove(temBankBst.listready.Find(a => a.item.itemId == id));
                            }

                            PhaLeSlot.RemoveItemData();
                            PhaLeSlot.nangCap = false;
                            PhaLeReq.text = $"{0}/{cUONG_HOA_INFO_JSON.numberPhaLe}";
                        }
                        else
                        {
                            // Return the PhaLe item that was left in PhaLeSlot back to BagPhaLe
                            var previousItem = PhaLeSlot.GetItemData();
                            if (previousItem != null)
                            {
                                PushItemInBag(previousItem.itemId, previousItem.value);
                                temBankBst.listready.Remove(temBankBst.listready.Find(a => a.item.itemId == previousItem.itemId));
                            }

                            // Assign the new PhaLe
                            valuePhaLe = value;
                            PhaLeSlot.SetItemData(GameManager.Instance.AllItemInGame.Where(a => a.id == id)
                                .FirstOrDefault(), PopupBST.TabCuongHoa, value);
                            PhaLeReq.text = $"{1}/{cUONG_HOA_INFO_JSON.numberPhaLe}";
                        }
                    }
                    else
                    {
                        // PhaLeSlot was empty, assign new PhaLe
                        valuePhaLe = value;
                        PhaLeSlot.SetItemData(GameManager.Instance.AllItemInGame.Where(a => a.id == id)
                            .FirstOrDefault(), PopupBST.TabCuongHoa, value);
                        PhaLeReq.text = $"{1}/{cUONG_HOA_INFO_JSON.numberPhaLe}";
                    }

                    // Overwrites the "1/need" text set just above with the stored count, using the
                    // same tag rule as for stones.
                    if (valuePhaLe < cUONG_HOA_INFO_JSON.numberPhaLe)
                    {
                        PhaLeReq.text = $"{valuePhaLe}/{cUONG_HOA_INFO_JSON.numberPhaLe}";
                    }
                    else
                    {
                        PhaLeReq.text = $"[80FF80]{valuePhaLe}/{cUONG_HOA_INFO_JSON.numberPhaLe}[-]";
                    }

                    // Same cost-label rule as in the stone case: a have of 0 and a tag decided by
                    // the money check.
                    if (_isUseSilver)
                    {
                        if (GameManager.Instance._myInventory.MoneySilver < cUONG_HOA_INFO_JSON.numberXu)
                        {
                            ryoReq.text = $"[d30f42]{0}/{cUONG_HOA_INFO_JSON.numberXu}[-]";
                        }
                        else
                        {
                            ryoReq.text = $"[80FF80]{0}/{cUONG_HOA_INFO_JSON.numberXu}[-]";
                        }
                    }
                    else
                    {
                        if (GameManager.Instance._myInventory.MoneyGold < cUONG_HOA_INFO_JSON.numberRyo)
                        {
                            ryoReq.text = $"[d30f42]{0}/{cUONG_HOA_INFO_JSON.numberRyo}[-]";
                        }
                        else
                        {
                            ryoReq.text = $"[80FF80]{0}/{cUONG_HOA_INFO_JSON.numberRyo}[-]";
                        }
                    }


                    if (GameManager.Instance._myInventory.MoneyDiamond < cUONG_HOA_INFO_JSON.numberKimCuong)
                    {
                        CoMayManReq.text =
                            $"[d30f42]{GameManager.Instance._myInventory.MoneyDiamond}/{cUONG_HOA_INFO_JSON.numberKimCuong}[-]";
                    }
                    else if (cUONG_HOA_INFO_JSON.numberKimCuong > 0)
                    {
                        CoMayManReq.text =
                            $"[80FF80]{GameManager.Instance._myInventory.MoneyDiamond}/{cUONG_HOA_INFO_JSON.numberKimCuong}[-]";
                    }
                    else
                    {
                        CoMayManReq.text = $"{GameManager.Instance._myInventory.MoneyDiamond}/{cUONG_HOA_INFO_JSON.numberKimCuong}";
                    }


                    // The preview reads the lv of whatever PhaLeSlot now holds, choosing the form
                    // by whether the placed item's index equals DalenhID.
                    if (GameManager.Instance.AllItemInGame.Where(a => a.id == id).FirstOrDefault().index ==
                        GameManager.DalenhID)
                    {
                        downUpgrade.text =
                            $"[00FFFF]{PhaLeSlot.GetItemData().lv}  ???? C?????ng H??a 10  ???? C?????ng H??a {PhaLeSlot.GetItemData().lv + 1}[-]";
                    }
                    else
                    {
                        downUpgrade.text =
                            $"[00FFFF]{PhaLeSlot.GetItemData().lv}  ???? C?????ng H??a {PhaLeSlot.GetItemData().lv - 1}  ???? C?????ng H??a {PhaLeSlot.GetItemData().lv}[-]";
                    }
                }
                else
                {
                    if (GameManager.Instance.AllItemInGame.Where(a => a.id == id).FirstOrDefault().index ==
                        GameManager.DalenhID)
                    {
                        // The notice is shown only while the tab is active in the hierarchy, and
                        // the return skips UpdateRespurce.
                        if (gameObject.activeInHierarchy)
                        {
                            CanvasNotice.Instance.ShowTextNotice("___Kh??ng th??? gh???p danh thi???p n??y v??o. N?? c?? lo???i kh??c v???i danh thi???p ??ang gh???p.");
                        }

                        return;
                    }
                }

                break;
        }


        // Once both slots are filled, the server-side modifiers are applied, for the stone's and
        // the crystal's item ids.
        if (DaCuongHoaSlot.GetItemData() != null && PhaLeSlot.GetItemData() != null)
        {
            // These are the AllItemInGame id fields of the slot items, which UpdateRespurce looks
            // up again by id.
            UpdateRespurce(DaCuongHoaSlot.GetItemData().id, PhaLeSlot.GetItemData().id);
        }
    }

    /// <summary>
    /// Sets the tab for an equipment item: it highlights the slot, titles it with the item's lv
    /// over _BSTSP.Level, and picks the row for the next level, so lv 3 selects row 4. The labels
    /// are rebuilt with the same tag rules as InputItem, and UpdateRespurce is not called here, so
    /// playerconform modifiers are not applied.
    /// </summary>
    public void InputEquip(ItemSlotUI itemSlotUI)
    {
        downUpgrade.text = $"------";
        EquipLevelTitle.text = $"???? C?????ng H??a {itemSlotUI.GetItemData().lv}/{GameManager.Instance._BSTSP.Level}";
        itemSlotUI._isHightLigh = true;
        itemSlotUI.SetHighLight(true);

        cUONG_HOA_INFO_JSON = cUONG_HOA_INFO_JSONs.Find(a => a.level == itemSlotUI.GetItemData().lv + 1);

        LevelReq = cUONG_HOA_INFO_JSON.level;

        if (DaCuongHoaSlot.GetItemData() == null)
        {
            DaCuongHoaReq.text = $"??\n\n({0}/{cUONG_HOA_INFO_JSON.daCuongHoa.Where(a => a != 0).Count()})";
        }
        else
        {
            // The stone label shows a have of 1 whenever the slot holds anything, without checking
            // it against daCuongHoa.
            DaCuongHoaReq.text = $"??\n\n({1}/{cUONG_HOA_INFO_JSON.daCuongHoa.Where(a => a != 0).Count()})";
        }

        if (PhaLeSlot.GetItemData() == null)
        {
            PhaLeReq.text = $"{0}/{cUONG_HOA_INFO_JSON.numberPhaLe}";
        }
        else
        {
            if (valuePhaLe < cUONG_HOA_INFO_JSON.numberPhaLe)
            {
                PhaLeReq.text = $"{valuePhaLe}/{cUONG_HOA_INFO_JSON.numberPhaLe}";
            }
            else
            {
                PhaLeReq.text = $"[80FF80]{valuePhaLe}/{cUONG_HOA_INFO_JSON.numberPhaLe}[-]";
            }
        }

        if (DaBaoVeSlot.GetItemData() == null)
        {
            DaBaoVeReq.text = $"{0}";
        }
        else
        {
            // A filled protection slot shows 1 with no need value beside it.
            DaBaoVeReq.text = $"1";
        }

        if (_isUseSilver)
        {
            if (GameManager.Instance._myInventory.MoneySilver < cUONG_HOA_INFO_JSON.numberXu)
            {
                ryoReq.text = $"[d30f42]{0}/{cUONG_HOA_INFO_JSON.numberXu}[-]";
            }
            else
            {
                ryoReq.text = $"[80FF80]{0}/{cUONG_HOA_INFO_JSON.numberXu}[-]";
            }
        }
        else
        {
            if (GameManager.Instance._myInventory.MoneyGold < cUONG_HOA_INFO_JSON.numberRyo)
            {
                ryoReq.text = $"[d30f42]{0}/{cUONG_HOA_INFO_JSON.numberRyo}[-]";
            }
            else
            {
                ryoReq.text = $"[80FF80]{0}/{cUONG_HOA_INFO_JSON.numberRyo}[-]";
            }
        }


        if (GameManager.Instance._myInventory.MoneyDiamond < cUONG_HOA_INFO_JSON.numberKimCuong)
        {
            CoMayManReq.text = $"[d30f42]{GameManager.Instance._myInventory.MoneyDiamond}/{cUONG_HOA_INFO_JSON.numberKimCuong}[-]";
        }
        else if (cUONG_HOA_INFO_JSON.numberKimCuong > 0)
        {
            CoMayManReq.text = $"[80FF80]{GameManager.Instance._myInventory.MoneyDiamond}/{cUONG_HOA_INFO_JSON.numberKimCuong}[-]";
        }
        else
        {
            CoMayManReq.text = $"{GameManager.Instance._myInventory.MoneyDiamond}/{cUONG_HOA_INFO_JSON.numberKimCuong}";
        }

        gameObject.transform.GetChild(0).GetChild(0).GetChild(1).GetChild(0).GetComponent<ScrollRect>()
            .normalizedPosition = new Vector2(0f, 1f);
    }

    /// <summary>
    /// Looks up the AllItemInGame entry whose id matches and hands its itemId, with the given
    /// count, to the bag inventory popup. The id must exist in AllItemInGame, since the lookup
    /// result is read directly.
    /// </summary>
    public void PushItemInBag(long id, long value)
    {
        var temp = GameManager.Instance.AllItemInGame.Where(a => a.id == id).FirstOrDefault();
        uiManager.bagInventoryPopup.AddItemInBag(temp.itemId, value);
    }

    public void UpgradeResporn(long id)
    {
    }

    /// <summary>
    /// Only the button animation changes here: frames2 is swapped in, and RealoadBtn puts frames1
    /// back after the animation's speed in seconds.
    /// </summary>
    public void Onclick_Upgrade()
    {
        btnUpgrade.GetComponent<AnimateButton>().frames = btnUpgrade.GetComponent<AnimateButton>().frames2;
        StartCoroutine(RealoadBtn());
    }

    /// <summary>
    /// Switches to gold and redraws only the cost label, as a have of 0 against numberRyo. The
    /// other labels and the playerconform additions are not recomputed.
    /// </summary>
    private void ChangeTypeVang()
    {
        _isUseSilver = false;

        if (LevelReq > 0)
        {
            if (GameManager.Instance._myInventory.MoneyGold < cUONG_HOA_INFO_JSON.numberRyo)
            {
                ryoReq.text = $"[d30f42]{0}/{cUONG_HOA_INFO_JSON.numberRyo}[-]";
            }
            else
            {
                ryoReq.text = $"[80FF80]{0}/{cUONG_HOA_INFO_JSON.numberRyo}[-]";
            }
        }
    }

    /// <summary>
    /// The silver counterpart of ChangeTypeVang, drawing the cost label against numberXu and
    /// MoneySilver.
    /// </summary>
    private void ChangeTypeBac()
    {
        _isUseSilver = true;

        if (LevelReq > 0)
        {
            if (GameManager.Instance._myInventory.MoneySilver < cUONG_HOA_INFO_JSON.numberXu)
            {
                ryoReq.text = $"[d30f42]{0}/{cUONG_HOA_INFO_JSON.numberXu}[-]";
            }
            else
            {
                ryoReq.text = $"[80FF80]{0}/{cUONG_HOA_INFO_JSON.numberXu}[-]";
            }
        }
    }

    /// <summary>
    /// Redraws the labels in two phases. First, the first playerconform entry whose TypeBST equals
    /// _typeBST adds its modifiers to the needs, and the loop breaks after it. Then, when
    /// _popupBST.isOpenWithItem is non-zero, the row is re-chosen from the crystal and most labels
    /// are rewritten from the plain row, overwriting phase one.
    /// </summary>
    public void UpdateRespurce(long dacuonghoa, long Phale)
    {
        foreach (var item in NetworkManager.Instance.playerconform)
        {
            Debug.Log("item.Value.TypeBST " + item.Value.TypeBST);
            Debug.Log("  _typeBST " + _typeBST);
            if (item.Value != null && item.Value.TypeBST == _typeBST)
            {
                if (_typeBST == TypeBST.Bankawaki)
                {
                    rate.text = $"[80FF80]- T??? L??? Th??nh C??ng: {cUONG_HOA_INFO_JSON.rate} %[-][-]\n\n[FF4000]- M???t C???p N???u Th???t B???i: {cUONG_HOA_INFO_JSON.loseLevel}[-][FFFFFF]";
                }
                else
                {
                    // Non-Bankawaki types add the entry's rateSuccess to the row rate, so 50 plus
                    // 15 shows 65.
                    rate.text = $"[80FF80]- T??? L??? Th??nh C??ng: {cUONG_HOA_INFO_JSON.rate + item.Value.rateSuccess} %[-][-]";

                    if (item.Value.rateLose == 1)
                    {
                        rate.text +=
                            $"\n\n[FF4000]- M???t C???p N???u Th???t B???i: {cUONG_HOA_INFO_JSON.loseLevel}  Gi???m[-][FFFFFF]";
                    }
                    else
                    {
                        rate.text += $"\n\n[FF4000]- M???t C???p N???u Th???t B???i: {cUONG_HOA_INFO_JSON.loseLevel}[-][FFFFFF]";
                    }
                }

                // Bankagamahachi entries show the stone requirement as met, with a have of 1.
                if (item.Value != null && item.Value.TypeBST == TypeBST.Bankagamahachi)
                {
                    DaCuongHoaReq.text = $"??\n\n({1}/{cUONG_HOA_INFO_JSON.daCuongHoa.Where(a => a != 0).Count()})";
                }

                if (PhaLeSlot.GetItemData() == null)
                {
                    PhaLeReq.text = $"{0}/{cUONG_HOA_INFO_JSON.numberPhaLe + item.Value.adviseEnhanced}";
                }
                else
                {
                    // The crystal need includes adviseEnhanced. With numberPhaLe 3, adviseEnhanced
                    // 2 and valuePhaLe 4 this shows "4/5" untagged, and a valuePhaLe of 5 takes
                    // the met tag.
                    if (valuePhaLe < cUONG_HOA_INFO_JSON.numberPhaLe + item.Value.adviseEnhanced)
                    {
                        PhaLeReq.text =
                            $"{valuePhaLe}/{cUONG_HOA_INFO_JSON.numberPhaLe + item.Value.adviseEnhanced}";
                    }
                    else
                    {
                        PhaLeReq.text =
                            $"[80FF80]{valuePhaLe}/{cUONG_HOA_INFO_JSON.numberPhaLe + item.Value.adviseEnhanced}[-]";
                    }

                    if (item.Value != null && item.Value.TypeBST == TypeBST.Bankagamahachi)
                    {
                        // For Bankagamahachi, a crystal whose itemId equals pbHolder[4][4] shows
                        // its own count as both have and need, so it always reads as met.
                        if (PhaLeSlot.GetItemData().itemId == item.Value.pbHolder[4][4])
                        {
                            PhaLeReq.text = $"[80FF80]{valuePhaLe}/{valuePhaLe}[-]";
                        }
                    }
                }

                if (DaBaoVeSlot.GetItemData() == null)
                {
                    // With an empty protection slot the need shown is the entry's ProtectEnhance.
                    DaBaoVeReq.text = $"{0}/{item.Value.ProtectEnhance}";
                }
                else
                {
                    if (item.Value != null && item.Value.TypeBST == TypeBST.Bankagamahachi)
                    {
                        // A Bankagamahachi entry marks the protection slot as 1/1 only for the
                        // item matching pbHolder[2][4]. Any other item leaves the label as it was.
                        if (DaBaoVeSlot.GetItemData().itemId == item.Value.pbHolder[2][4])
                        {
                            DaBaoVeReq.text = $"[80FF80]{1}/{1}[-]";
                        }
                    }
                    else
                    {
                        DaBaoVeReq.text = $"[80FF80]{1}/{item.Value.ProtectEnhance}[-]";
                    }
                }

                if (_isUseSilver)
                {
                    // The short tag shows the need with additionSilver included, while the met tag
                    // shows the base numberXu. With numberXu 100 and additionSilver 50, 120 silver
                    // reads "0/150" short and 200 reads "0/100" met.
                    if (GameManager.Instance._myInventory.MoneySilver <
                        this.cUONG_HOA_INFO_JSON.numberXu + item.Value.additionSilver)
                    {
                        ryoReq.text =
                            $"[d30f42]{0}/{this.cUONG_HOA_INFO_JSON.numberXu + item.Value.additionSilver}[-]";
                    }
                    else
                    {
                        ryoReq.text = $"[80FF80]{0}/{this.cUONG_HOA_INFO_JSON.numberXu}[-]";
                    }

                    // For Bankagamahachi the cost label is forced to a met 0/0, whatever the money
                    // check set.
                    if (item.Value != null && item.Value.TypeBST == TypeBST.Bankagamahachi)
                    {
                        ryoReq.text = $"[80FF80]{0}/{0}[-]";
                    }
                }
                else
                {
                    if (GameManager.Instance._myInventory.MoneyGold <
                        this.cUONG_HOA_INFO_JSON.numberRyo + item.Value.additionGold)
                    {
                        ryoReq.text = $"[d30f42]{0}/{this.cUONG_HOA_INFO_JSON.numberRyo + item.Value.additionGold}[-]";
                    }
                    else
                    {
                        ryoReq.text = $"[80FF80]{0}/{this.cUONG_HOA_INFO_JSON.numberRyo}[-]";
                    }

                    if (item.Value != null && item.Value.TypeBST == TypeBST.Bankagamahachi)
                    {
                        ryoReq.text = $"[80FF80]{0}/{0}[-]";
                    }
                }

                // The diamond need includes priceStarBao. Unlike InputItem, a total need of 0
                // still takes the met tag here.
                if (GameManager.Instance._myInventory.MoneyDiamond < cUONG_HOA_INFO_JSON.numberKimCuong + item.Value.priceStarBao)
                {
                    CoMayManReq.text = $"[d30f42]{GameManager.Instance._myInventory.MoneyDiamond}/{this.cUONG_HOA_INFO_JSON.numberKimCuong + item.Value.priceStarBao}[-]";
                }
                else
                {
                    CoMayManReq.text = $"[80FF80]{GameManager.Instance._myInventory.MoneyDiamond}/{this.cUONG_HOA_INFO_JSON.numberKimCuong + item.Value.priceStarBao}[-]";
                }

                if (item.Value != null && item.Value.TypeBST == TypeBST.Bankagamahachi)
                {
                    CoMayManReq.text = $"[80FF80]{0}/{0}[-]";
                }


                break;
            }
        }

        // Phase two runs only when the popup was opened with an item. Both slot items are looked
        // up by id to get their index values.
        if (_popupBST != null && _popupBST.isOpenWithItem != 0)
        {
            var index1 = GameManager.Instance.AllItemInGame.Where(a => a.id == dacuonghoa).FirstOrDefault().index;
            var index2 = GameManager.Instance.AllItemInGame.Where(a => a.id == Phale).FirstOrDefault().index;

            // The row is the one whose level is the crystal's index plus one, so an index of 6
            // selects level 7.
            cUONG_HOA_INFO_JSON = cUONG_HOA_INFO_JSONs.Find(a => a.level - 1 == index2);

            LevelReq = cUONG_HOA_INFO_JSON.level;

            // The stone label changes only when the stone's index is listed in the new row, and
            // otherwise keeps its phase-one text.
            if (cUONG_HOA_INFO_JSON.daCuongHoa.Contains(index1))
            {
                DaCuongHoaReq.text =
                    $"??\n\n({1}/{cUONG_HOA_INFO_JSON.daCuongHoa.Where(a => a != 0).Count()})";
            }

            if (PhaLeSlot.GetItemData() == null)
            {
                PhaLeReq.text = $"{0}/{cUONG_HOA_INFO_JSON.numberPhaLe}";
            }
            else
            {
                if (valuePhaLe < cUONG_HOA_INFO_JSON.numberPhaLe)
                {
                    PhaLeReq.text = $"{valuePhaLe}/{cUONG_HOA_INFO_JSON.numberPhaLe}";
                }
                else
                {
                    PhaLeReq.text = $"[80FF80]{valuePhaLe}/{cUONG_HOA_INFO_JSON.numberPhaLe}[-]";
                }
            }

            if (DaBaoVeSlot.GetItemData() == null)
            {
                DaBaoVeReq.text = $"{0}";
            }


            if (_isUseSilver)
            {
                // A positive additionSilver in the popup's globalRate gives the cost label the
                // [FF4000] form, whatever money is owned. Gold follows the same rule with
                // additionGold.
                if (_popupBST.globalRate.additionSilver > 0)
                {
                    ryoReq.text = $"[FF4000]{0}/{cUONG_HOA_INFO_JSON.numberXu}[-][FFFFFF]";
                }
                else
                {
                    if (GameManager.Instance._myInventory.MoneySilver < cUONG_HOA_INFO_JSON.numberXu)
                    {
                        ryoReq.text = $"[d30f42]{0}/{cUONG_HOA_INFO_JSON.numberXu}[-]";
                    }
                    else
                    {
                        ryoReq.text = $"[80FF80]{0}/{cUONG_HOA_INFO_JSON.numberXu}[-]";
                    }
                }
            }
            else
            {
                if (_popupBST.globalRate.additionGold > 0)
                {
                    ryoReq.text = $"[FF4000]{0}/{cUONG_HOA_INFO_JSON.numberRyo}[-][FFFFFF]";
                }
                else
                {
                    if (GameManager.Instance._myInventory.MoneyGold < cUONG_HOA_INFO_JSON.numberRyo)
                    {
                        ryoReq.text = $"[d30f42]{0}/{cUONG_HOA_INFO_JSON.numberRyo}[-]";
                    }
                    else
                    {
                        ryoReq.text = $"[80FF80]{0}/{cUONG_HOA_INFO_JSON.numberRyo}[-]";
                    }
                }
            }

            if (GameManager.Instance._myInventory.MoneyDiamond < cUONG_HOA_INFO_JSON.numberKimCuong)
            {
                CoMayManReq.text = $"[d30f42]{GameManager.Instance._myInventory.MoneyDiamond}/{cUONG_HOA_INFO_JSON.numberKimCuong}[-]";
            }
            else if (cUONG_HOA_INFO_JSON.numberKimCuong > 0)
            {
                CoMayManReq.text = $"[80FF80]{GameManager.Instance._myInventory.MoneyDiamond}/{cUONG_HOA_INFO_JSON.numberKimCuong}[-]";
            }
            else
            {
                CoMayManReq.text = $"{GameManager.Instance._myInventory.MoneyDiamond}/{cUONG_HOA_INFO_JSON.numberKimCuong}";
            }

            // A stone whose index equals DalenhID forces the rate to 100 before the rate text is
            // built.
            if (index1 == GameManager.DalenhID)
            {
                cUONG_HOA_INFO_JSON.rate = 100;
                CoMayManReq.text = $"[80FF80]{GameManager.Instance._myInventory.MoneyDiamond}/{cUONG_HOA_INFO_JSON.numberKimCuong}[-]";
            }

            if (_typeBST == TypeBST.Bankawaki)
            {
                // The text reads the rate before the isDaberQuai check below sets it to 100, so
                // that 100 shows only on a later redraw of this row.
                rate.text = $"[80FF80]- T??? L??? Th??nh C??ng: {cUONG_HOA_INFO_JSON.rate} %[-][-]";
                if (_popupBST.isDaberQuai == true)
                {
                    cUONG_HOA_INFO_JSON.rate = 100;
                }

                if (index1 == GameManager.DalenhID)
                {
                    rate.text +=
                        $"\n\n[FF4000]- M???t C???p N???u Th???t B???i: {cUONG_HOA_INFO_JSON.loseLevel}[-][FFFFFF]";
                }
                else
                {
                    rate.text += $"\n\n[FF4000]- B??? ????? gi??p b???o v???: m???if c???p OK[-][FFFFFF]";
                }
            }
            else
            {
                // In this phase the non-Bankawaki rate shows the row's value without any
                // rateSuccess bonus.
                rate.text = $"[80FF80]- T??? L??? Th??nh C??ng: {cUONG_HOA_INFO_JSON.rate} %[-][-]";
                if (_popupBST.globalRate.rateLose == 1)
                {
                    if (_popupBST.isDaberQuai == true)
                    {
                        cUONG_HOA_INFO_JSON.rate = 100;
                    }

                    if (index2 == GameManager.DalenhID)
                    {
                        rate.text +=
                            $"\n\n[FF4000]- M???t C???p N???u Th???t B???i: {cUONG_HOA_INFO_JSON.loseLevel}  Gi???m[-][FFFFFF]";
                    }
                    else
                    {
                        rate.text +=
                            $"\n\n[FF4000]- M???t C???p N???u Th???t B???i: {cUONG_HOA_INFO_JSON.loseLevel}  Gi???m[-][FFFFFF]";
                    }
                }
                else
                {
                    if (_popupBST.isDaberQuai == true)
                    {
                        cUONG_HOA_INFO_JSON.rate = 100;
                    }

                    rate.text += $"\n\n[FF4000]- M???t C???p N???u Th???t B???i: {cUONG_HOA_INFO_JSON.loseLevel}[-][FFFFFF]";
                }
            }
        }
    }

    /// <summary>
    /// Waits the AnimateButton's speed in seconds, then restores frames1, undoing the swap made in
    /// Onclick_Upgrade.
    /// </summary>
    private IEnumerator RealoadBtn()
    {
        yield return new WaitForSeconds(btnUpgrade.GetComponent<AnimateButton>().speed);

        btnUpgrade.GetComponent<AnimateButton>().frames = btnUpgrade.GetComponent<AnimateButton>().frames1;
    }

    /// <summary>
    /// Runs only while at least one of the stone and crystal slots is empty. Each playerconform
    /// entry whose TypeBST matches _typeBST redraws the labels, with no break, so the last match
    /// wins. With both slots filled nothing changes.
    /// </summary>
    public void ClearReq()
    {
        if (DaCuongHoaSlot.GetItemData() == null || PhaLeSlot.GetItemData() == null)
        {
            foreach (var item in NetworkManager.Instance.playerconform)
            {
                Debug.Log("item.Value.TypeBST: " + item.Value.TypeBST);
                Debug.Log("_typeBST: " + _typeBST);
                if (item.Value != null && item.Value.TypeBST == _typeBST)
                {
                    if (DaCuongHoaSlot.GetItemData() == null)
                    {
                        // The row falls back to level 1 only when the stone slot is empty.
                        // Otherwise the row already chosen is kept.
                        cUONG_HOA_INFO_JSON = cUONG_HOA_INFO_JSONs.Find(a => a.level == 1);

                        DaCuongHoaReq.text = $"??\n\n({0}/{cUONG_HOA_INFO_JSON.daCuongHoa.Where(a => a != 0).Count()})";
                    }

                    if (PhaLeSlot.GetItemData() == null)
                    {
                        // The crystal need includes adviseEnhanced, the same rule UpdateRespurce
                        // uses.
                        PhaLeReq.text = $"{0}/{cUONG_HOA_INFO_JSON.numberPhaLe + item.Value.adviseEnhanced}";
                    }

                    if (DaBaoVeSlot.GetItemData() == null)
                    {
                        DaBaoVeReq.text = $"{0}";
                        // Bankagamahachi shows the protection requirement as a met 1/1 even with
                        // an empty slot.
                        if (item.Value != null && item.Value.TypeBST == TypeBST.Bankagamahachi)
                        {
                            DaBaoVeReq.text = $"[80FF80]{1}/{1}[-]";
                        }
                    }

                    // The cost label here uses the base row values without additionSilver or
                    // additionGold.
                    if (_isUseSilver)
                    {
                        if (GameManager.Instance._myInventory.MoneySilver < cUONG_HOA_INFO_JSON.numberXu)
                        {
                            ryoReq.text = $"[d30f42]{0}/{cUONG_HOA_INFO_JSON.numberXu}[-]";
                        }
                        else
                        {
                            ryoReq.text = $"[80FF80]{0}/{cUONG_HOA_INFO_JSON.numberXu}[-]";
                        }
                    }
                    else
                    {
                        if (GameManager.Instance._myInventory.MoneyGold < cUONG_HOA_INFO_JSON.numberRyo)
                        {
                            ryoReq.text = $"[d30f42]{0}/{cUONG_HOA_INFO_JSON.numberRyo}[-]";
                        }
                        else
                        {
                            ryoReq.text = $"[80FF80]{0}/{cUONG_HOA_INFO_JSON.numberRyo}[-]";
                        }
                    }

                    // The diamond need includes priceStarBao, and a total of 0 takes the met tag,
                    // as in UpdateRespurce.
                    if (GameManager.Instance._myInventory.MoneyDiamond <
                        cUONG_HOA_INFO_JSON.numberKimCuong + item.Value.priceStarBao)
                    {
                        CoMayManReq.text =
                            $"[d30f42]{GameManager.Instance._myInventory.MoneyDiamond}/{cUONG_HOA_INFO_JSON.numberKimCuong + item.Value.priceStarBao}[-]";
                    }
                    else
                    {
                        CoMayManReq.text =
                            $"[80FF80]{GameManager.Instance._myInventory.MoneyDiamond}/{cUONG_HOA_INFO_JSON.numberKimCuong + item.Value.priceStarBao}[-]";
                    }
                }
            }
        }
    }
}
