/*
 * Keeps the player's holdings per ItemState in three parallel tables: equipment objects by item
 * id, material counts by item info id, and the grid slots handed to subscribers, with each state's
 * table created up front in the constructor. The constructor fills them from a BagPB message, and
 * later updates go through UpdateVatPham, UpdateTrade, AddListItem, UpdateItem and RemoveListItem.
 * These edit the item tables and then either edit a slot grid or lay it out again by position.
 * SortedListSlot then re-packs equipment-backed stacks and material stacks of each kind, and
 * UpdateItem and RemoveListItem hand the live slot tables to subscribers. The counting helpers
 * read these tables, partly through the GameManager's MyInventoryRef, and the gallery updates copy
 * gallery fields onto the GameManager and can pull collection pieces into the tables through
 * UpdateItem.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using ItemType = ProtoBuf.ItemType;

/// <summary>
/// Most lookups index the tables by ItemState directly. Only states given a table in the
/// constructor may be passed in, and any other state throws KeyNotFoundException. A replacement
/// instance can take over this one's subscribers through TakeSubs.
/// </summary>
[Serializable]
public class MyInventory
{
    /// <summary>
    /// Set only through UpdateKickHoatBo. The constructor passes 1 when the gallery's idKhoiSinh is
    /// above zero and 0 otherwise. That includes a null gallery, since the lifted comparison of
    /// null with 0 is false.
    /// </summary>
    public int kickBoType { get; private set; }
    /// <summary>
    /// The owning GameManager. The gallery updates write their fields onto it, and
    /// LaySoLuongVatPham(long) reads most of its counts through its MyInventoryRef rather than
    /// through this instance's own tables.
    /// </summary>
    private GameManager _parent;
    
    /// <summary>
    /// Every ItemState from DROP through SUU_TAP gets its own inner dictionary in the constructor.
    /// Callers index these directly without a ContainsKey check.
    /// </summary>
    private Dictionary<ItemState, Dictionary<long, EquipData>> _listItem;
    /// <summary>
    /// Per state, item info id to count. Counts of zero or less are stored as given, not removed.
    /// UpdateTrade lays out no slot for them, so they stay in this table without showing in the
    /// grid.
    /// </summary>
    private Dictionary<ItemState, Dictionary<int, long>> _listResource;
    
    /// <summary>
    /// Per state, slot key to slot. The keys are item ids when AddItem or UpdateItem adds a slot,
    /// but grid positions after UpdateTrade, AddListItem or RemoveListItem lay a grid out, or after
    /// SortedListSlot re-keys a group. Code that looks a slot up by key has to know which of the
    /// two the table holds.
    /// </summary>
    private Dictionary<ItemState, Dictionary<long, Struct_InfoItemSlot>> _listSlot; 
    /// <summary>
    /// The same live dictionary GetListSlot returns. Changes made through it change the inventory
    /// and notify no one.
    /// </summary>
    public Dictionary<ItemState, Dictionary<long, Struct_InfoItemSlot>> ListSlot => _listSlot;
    /// <summary>
    /// Gold and diamond have public setters, while the other balances are set only in the
    /// constructor. CallSub_UpdateMoney is the only place that reports them, and nothing in this
    /// class calls it when a setter runs.
    /// </summary>
    public long MoneyGold { get; set; }
    public long MoneySilver { get; private set; }
    public long MoneyDiamond { get; set; }
    public long DiemNangDong { get; private set; }
    public long KimCuongDo { get; private set; }
    // Treasure-shop (CuaHangKhoBau) points a roll costs; nothing in this game fills it yet.
    public long KhoBauDiem { get; set; }
    /// <summary>
    /// Bag and box capacities, set by the constructor and UpdateMaxSlot. Their sum is the grid size
    /// IsFullSlotLeft checks against. UpdateTrade and AddListItem place some items at positions
    /// from ItemSlotMaxBag up to that sum.
    /// </summary>
    public int ItemSlotMaxBag { get; private set; }
    public int ItemSlotMaxBox { get; private set; }

    /// <summary>
    /// Subscriber delegates, combined with += and -=. TakeSubs moves all three to a replacement
    /// inventory.
    /// </summary>
    private UnityAction<Struct_UpdateMoney> _subUpdateMoney;
    /// <summary>
    /// A reused buffer, allocated on the first money notification that has subscribers and refilled
    /// each time. The same array instance goes into every Struct_UpdateMoney.
    /// </summary>
    private long[] dataMoney;
    private UnityAction<Dictionary<ItemState, Dictionary<long, Struct_InfoItemSlot>>> _subUpdateItem;
    private UnityAction<DataResponsePB.PBIntLong> _subBtnUseHp;

    /// <summary>
    /// The order of steps matters. Every table must exist before AddItem runs, and the bag and box
    /// are sorted only after all equipment is in. UpdateVatPham comes after the sort because, when
    /// the message carries bag materials, its UpdateTrade call discards the id-keyed bag grid and
    /// lays it out again by position. AddItem throws on an Equips entry whose state has no table or
    /// on an id repeated within a state.
    /// </summary>
    public MyInventory(GameManager parent, DataResponsePB.BagPB pb)
    {
        _parent = parent;
        MoneyGold = pb.gold;
        MoneySilver = pb.silver;
        MoneyDiamond = pb.diamond;
        DiemNangDong = pb.diem_nang_dong;
        KimCuongDo = pb.kimCuongDo;
        ItemSlotMaxBag = pb.maxSlotHanhTrang;
        ItemSlotMaxBox = pb.maxSlotRuongDo;
        
        
        _listItem = new Dictionary<ItemState, Dictionary<long, EquipData>>();
        _listResource = new Dictionary<ItemState, Dictionary<int, long>>();
        
        _listSlot = new Dictionary<ItemState, Dictionary<long, Struct_InfoItemSlot>>();
        
        // This relies on the ItemState values from DROP to SUU_TAP being contiguous. Any state
        // outside that range has no table, and indexing it throws.
        for (int i = (int)ItemState.DROP; i <= (int)ItemState.SUU_TAP; i++)
        {
            _listItem[(ItemState)i] = new Dictionary<long, EquipData>();
            _listSlot[(ItemState)i] = new Dictionary<long, Struct_InfoItemSlot>();
            _listResource[(ItemState)i] = new Dictionary<int, long>();
        }
        // The trade's staging items (UpdateTrade), a state outside that range.
        _listItem[ItemState.lock1] = new Dictionary<long, EquipData>();
        // The bag's enabled empty slots, which the bag screen's sorts read beside the bag and the worn items.
        _listSlot[ItemState.SlotEnable] = new Dictionary<long, Struct_InfoItemSlot>();

        // Bag and box equipment both go through AddItem, which files each item by its own state.
        // An entry in items_box therefore lands wherever its state field says, and bag and box
        // items also get a slot keyed by their id.
        foreach (var item in pb.Equips)
        {
            AddItem(new EquipData(item));
        }
        foreach (var item in pb.items_box)
        {
            AddItem(new EquipData(item));
        }

        SortedListSlot(ItemState.TUI_DO);
        SortedListSlot(ItemState.KHO_DO);
        
        if (pb.Resources != null)
            UpdateVatPham(pb.Resources, pb.resourcesBoxs);
        
        // Each entry carries its own state. AddResouce overwrites an existing count, so a repeated
        // state and type keeps the last value. Nothing here lays the grid out from these counts.
        if (pb.resource != null)
        {
            for (int i = 0; i < pb.resource.Count; i++)
            {
                AddResouce(pb.resource[i].state, pb.resource[i].type, pb.resource[i].value);
            }
        }
        
        // Both gallery calls pass syncInventory false. When the gallery is present, only the
        // GameManager fields are copied and its update hooks run; SyncCollectionWithGallery does
        // not run during construction.
        DataResponsePB.GalleryPB galleryPb = pb.gallery;
        UpdateKickHoatBo(galleryPb?.idKhoiSinh > 0 ? 1: 0);
        UpdateInfoBSTSuPhu(galleryPb, false);
        UpdateInfoBSTDT(galleryPb, false);
    }

    /// <summary>
    /// Only worn items whose definition is Pro and whose typePro equals typeCharUse are pooled, and
    /// typeSpecial picks the test applied to them. Because the pool already fixes typePro, a case
    /// that tests typePro returns the whole pool or nothing. With typeCharUse 2, typeSpecial 3 and
    /// 15 both return every pooled item, while typeSpecial 2 returns 0. Any typeSpecial without a
    /// case returns 0.
    /// </summary>
    public int GetSoMonTrangBiKichHoat(int typeSpecial, int typeCharUse)
    {
        List<EquipData> items = _listItem[ItemState.TRANG_BI].Values.Where(item => item.ItemInfo.state == EquipFeatureType.Pro && item.ItemInfo.typePro == typeCharUse).ToList();
        switch (typeSpecial)
        {
            case 1:
                return items.Count(item => item.BasicSkill.Name == "Sat_Thuong_Chi_Mang");
            case 2:
                return items.Count(item => item.ItemInfo.typePro == 1);
            case 3:
                return items.Count(item => item.ItemInfo.typePro == 2);
            case 4:
                return items.Count(item => item.ItemInfo.typePro == 3);
            case 5:
                return items.Count(item => item.ItemInfo.typePro == 4);
            case 6:
                return items.Count(item => item.ItemInfo.typePro == 5);
            case 7:
                return items.Count(item => item.ItemInfo.typePro == 6);
            case 8:
                return items.Count(item => item.BasicSkill.Name == "Xuyen_Giap");
            case 9:
                return items.Count(item => item.BasicSkill.Name == "Sat_Thuong_Cong_Dich_Tiem_Nang");
            case 10:
                return items.Count(item => item.BasicSkill.Name == "Sat_Thuong_Cong_Dich_MP");
            case 11:
                return items.Count(item => item.BasicSkill.Name == "Phan_Lam_Sat_Khi_Thuong_Tiem_Nang");
            case 12:
                return items.Count(item => item.BasicSkill.Name == "Sat_Thuong_Khi_Khoe");
            case 13:
                return items.Count(item => item.BasicSkill.Name == "Sat_Thuong_Khi_Yeu");
            case 14:
                return items.Count(item => item.BasicSkill.Name == "Loi_Hua_Sat_Thuong");
            case 15:
                return items.Count(item => item.ItemInfo.typePro == 2);
            case 16:
                return items.Count(item => item.BasicSkill.Name == "Tang_Item_Huyen_Thoai");
            case 17:
                return items.Count(item => item.BasicSkill.Name == "Tang_Item_Cao_Nhan");
            case 18:
                return items.Count(item => item.BasicSkill.Name == "Tang_Tien");
            case 19:
                return items.Count(item => item.BasicSkill.Name == "Tang_Diem_NDTL");
            case 20:
                return items.Count(item => item.BasicSkill.Name == "Hoi_Phuc_HP_Vinh_Cuu");
            case 21:
                return items.Count(item => item.BasicSkill.Name == "Hoi_Phuc_MP_Vinh_Cuu");
            case 22:
                return items.Count(item => item.ItemInfo.typePro == 1);
            case 23:
                return items.Count(item => item.ItemInfo.typePro == 2);
            case 24:
                return items.Count(item => item.ItemInfo.typePro == 3);
            case 25:
                return items.Count(item => item.ItemInfo.typePro == 4);
            case 26:
                return items.Count(item => item.BasicSkill.Name == "Hoan_Tra_Chi_Mang");
            case 27:
                return items.Count(item => item.BasicSkill.Name == "Tang_Kim_Cang_Do_DT");
            // Its id list is exactly the ids of cases 101 to 106 together, eighteen in all, so its
            // result equals the sum of those six counts.
            case 100:
                return items.Count(item => item.ItemInfo.id == 168
                                           || item.ItemInfo.id == 170
                                           || item.ItemInfo.id == 172
                                           || item.ItemInfo.id == 174
                                           || item.ItemInfo.id == 177
                                           || item.ItemInfo.id == 179
                                           || item.ItemInfo.id == 240
                                           || item.ItemInfo.id == 242
                                           || item.ItemInfo.id == 244
                                           || item.ItemInfo.id == 246
                                           || item.ItemInfo.id == 249
                                           || item.ItemInfo.id == 251
                                           || item.ItemInfo.id == 312
                                           || item.ItemInfo.id == 314
                                           || item.ItemInfo.id == 316
                                           || item.ItemInfo.id == 318
                                           || item.ItemInfo.id == 321
                                           || item.ItemInfo.id == 323);
            case 101:
                return items.Count(item => item.ItemInfo.id == 168
                                           || item.ItemInfo.id == 170
                                           || item.ItemInfo.id == 172);
            case 102:
                return items.Count(item => item.ItemInfo.id == 177
                                           || item.ItemInfo.id == 179
                                           || item.ItemInfo.id == 174);
            case 103:
                return items.Count(item => item.ItemInfo.id == 240
                                           || item.ItemInfo.id == 242
                                           || item.ItemInfo.id == 244);
            case 104:
                return items.Count(item => item.ItemInfo.id == 249
                                           || item.ItemInfo.id == 251
                                           || item.ItemInfo.id == 246);
            case 105:
                return items.Count(item => item.ItemInfo.id == 312
                                           || item.ItemInfo.id == 314
                                           || item.ItemInfo.id == 316);
            case 106:
                return items.Count(item => item.ItemInfo.id == 321
                                           || item.ItemInfo.id == 323
                                           || item.ItemInfo.id == 318);
            default:
                return 0;
        }            
    }

    /// <summary>
    /// Maps how many worn pieces carry the KichBoCuongHoaDaiSyvaza sub-type to a returned id. A
    /// count of 0, or more than 6, returns 0. The ids returned are not in count order.
    /// </summary>
    public int GetKichBoCuongHoaDT()
    {
        // The count is one per worn item whose definition lists that sub-type, since
        // LaySoLuongVatPham weighs only BuaCuong items by Amount.
        switch (LaySoLuongVatPham(ItemState.TRANG_BI, ItemType.KichBoCuongHoaDaiSyvaza))
        {
            case 1:
                return 377;
            case 2:
                return 373;
            case 3:
                return 255;
            case 4:
                return 257;
            case 5:
                return 259;
            case 6:
                return 261;
            default:
                return 0;
        }
    }

    public void UpdateKickHoatBo(int value)
    {
        kickBoType = value;
    } 

    /// <summary>
    /// Changes only the capacities. The grids are not laid out again and subscribers are not told.
    /// </summary>
    public void UpdateMaxSlot(int tuido, int khodo)
    {
        ItemSlotMaxBag = tuido;
        ItemSlotMaxBox = khodo;
    }

    /// <summary>
    /// Only ids known to ItemManager.itemInfos are applied; others are skipped silently. A value of zero or
    /// less for a bag id also removes equipment-backed bag slots of that id. The bag's counts then
    /// reach its grid through the trade's rebuild.
    /// </summary>
    public void UpdateVatPham(Dictionary<int, long> resource, Dictionary<int, long> resourceBox)
    {
        // The per-id counts go in first, so the copy handed to UpdateTrade already holds them.
        // That copy is the whole bag count table filtered to known ids, not only this message's
        // entries. It is a separate dictionary, so UpdateTrade can write counts back into
        // _listResource while walking it. No equipment changes are passed, so only the counts and
        // the grid layout take effect.
        if (resource.Count > 0)
        {
            foreach (var res in resource)
            {
                if (ItemManager.itemInfos.ContainsKey(res.Key) == false)
                {
                    continue;
                }
                
                SetNumberVatpham(res.Key, res.Value);
            }
            UpdateTrade(null, null, _listResource[ItemState.TUI_DO].Where(x => ItemManager.itemInfos.ContainsKey(x.Key)).ToDictionary(x => x.Key, x => x.Value));
        }
        
        // Box counts are stored, and box slots of emptied ids whose kind is not VatPham are
        // removed through RemoveListItem. The box grid is not laid out from these counts here.
        if (resourceBox.Count > 0)
        {
            foreach (var res in resourceBox)
            {
                if (ItemManager.itemInfos.ContainsKey(res.Key) == false)
                {
                    continue;
                }
                
                SetNumberVatphamBox(res.Key, res.Value);
            }
        }
    }

    /// <summary>
    /// Every call clears both GameManager flags, which UpdateSuuTam sets again. In each branch the
    /// count ends up stored as given. The ContainsKey split exists because Dictionary.Add throws on
    /// a key already present, while the indexer overwrites.
    /// </summary>
    void SetNumberVatpham(int id, long value)
    {
        GameManager.Instance.IsCheckBongDamMatTrang = false;
        GameManager.Instance.IsCheckBongDamMatDo = false;
        
        // Loai bo vat pham
        if (value <= 0)
        {
            // A zero or negative count first drops every bag slot of this item id whose kind is
            // not VatPham. This goes through RemoveListItem, which also lays out both grids again
            // and notifies item subscribers.
            List<long> temp = _listSlot[ItemState.TUI_DO].Where(data => data.Value.ItemInfo.id == id && data.Value.Type != ItemType.VatPham).Select(x => x.Value.Id).ToList();
            RemoveListItem(temp);
            
            if (_listResource[ItemState.TUI_DO].ContainsKey(id))
            {
                _listResource[ItemState.TUI_DO][id] = value;
                return;
            }
            _listResource[ItemState.TUI_DO].Add(id, value);
            return;
        }
        
        // Neu da co
        if (_listResource[ItemState.TUI_DO].ContainsKey(id))
        {
            _listResource[ItemState.TUI_DO][id] = value;
            return;
        }

        // Neu chua co
        _listResource[ItemState.TUI_DO].Add(id, value);
    }
    
    /// <summary>
    /// Box counterpart of SetNumberVatpham. It leaves the GameManager flags untouched.
    /// </summary>
    void SetNumberVatphamBox(int id, long value)
    {
        // Loai bo vat pham
        if (value <= 0)
        {
            List<long> temp = _listSlot[ItemState.KHO_DO].Where(data => data.Value.ItemInfo.id == id && data.Value.Type != ItemType.VatPham).Select(x => x.Value.Id).ToList();
            RemoveListItem(temp);
            
            if (_listResource[ItemState.KHO_DO].ContainsKey(id))
            {
                _listResource[ItemState.KHO_DO][id] = value;
                return;
            }
            _listResource[ItemState.KHO_DO].Add(id, value);
            return;
        }
        
        // Neu da co
        if (_listResource[ItemState.KHO_DO].ContainsKey(id))
        {
            _listResource[ItemState.KHO_DO][id] = value;
            return;
        }

        // Neu chua co
        _listResource[ItemState.KHO_DO].Add(id, value);
    }

    /// <summary>
    /// Returns the live per-state tables, not a copy. Items and the counting helpers read the same
    /// dictionaries.
    /// </summary>
    public Dictionary<ItemState, Dictionary<long, EquipData>> GetListItem()
    {
        return _listItem;
    }

    /// <summary>
    /// The live slot tables, as CallSub_UpdateItem hands them to subscribers.
    /// </summary>
    public Dictionary<ItemState, Dictionary<long, Struct_InfoItemSlot>> GetListSlot()
    {
        return _listSlot;
    }

    #region Kiểm tra item
    
    /// <summary>
    /// Dictionary.Add makes a repeated id within one state throw ArgumentException, and a state
    /// without a table throws KeyNotFoundException. Only bag and box items get a slot, keyed by the
    /// item id. The grid is not sorted here; the constructor and UpdateTrade sort afterwards, and
    /// neither notifies subscribers.
    /// </summary>
    public void AddItem(EquipData item)
    {
        _listItem[item.state].Add(item.id, item);
        if (item.state == ItemState.TUI_DO)
        {
            _listSlot[ItemState.TUI_DO].Add(item.id, new Struct_InfoItemSlot { EquipData = item, ItemInfo = item.ItemInfo, itemState = item.state });
        }

        if (item.state == ItemState.KHO_DO)
        {
            _listSlot[ItemState.KHO_DO].Add(item.id, new Struct_InfoItemSlot { EquipData = item, ItemInfo = item.ItemInfo, itemState = item.state });
        }
    }

    /// <summary>
    /// Re-packs the grid of the given state one non-equipment kind at a time. The outer loop walks
    /// a ToList snapshot because the table is changed inside it. An earlier pass may already have
    /// re-keyed a snapshot entry, but only its Type and ItemInfo are read, so each pass still finds
    /// the current slots of that kind. A kind with several slots in the snapshot is re-packed once
    /// per slot.
    /// </summary>
    private void SortedListSlot(ItemState state)
    {        
        foreach (var slot in _listSlot[state].ToList())
        {
            if (slot.Value.Type == ItemType.trang_bi)
                continue;
            
            // Slots of the same item id but another kind are written back keeping only EquipData,
            // ItemInfo and itemState, so their Value, Quality, price and InfoSlot return to
            // defaults.
            Dictionary<long, Struct_InfoItemSlot> dataSort = _listSlot[state].Where(x => x.Value.Type != slot.Value.Type && x.Value.EquipData != null && x.Value.EquipData.ItemInfo.id == slot.Value.ItemInfo.id).ToDictionary(x => x.Key, x => x.Value);

            foreach (var data in dataSort)
            {
                _listSlot[state][data.Key] = new Struct_InfoItemSlot { EquipData = data.Value.EquipData, ItemInfo = data.Value.ItemInfo, itemState = data.Value.itemState };
            }

            // Stacks backed by equipment are ordered by the slot's Value, largest first. Their
            // running total comes from each slot's item's Amount (the slots are keyed by position
            // once sorted).
            Dictionary<long, Struct_InfoItemSlot> lstTemp = _listSlot[state].Where(x => x.Value.Type == slot.Value.Type && x.Value.EquipData != null && x.Value.EquipData.ItemInfo.id == slot.Value.ItemInfo.id).ToDictionary(x => x.Key, x => x.Value);
            // A single stack has nothing to pack and keeps its key. The table holds at least the
            // group's two entries here, so Keys.Max has a value.
            if (lstTemp.Count > 1)
            {
                Dictionary<long, Struct_InfoItemSlot> newList = new Dictionary<long, Struct_InfoItemSlot>();
                lstTemp = lstTemp.OrderByDescending(x => x.Value.Value).ToDictionary(x => x.Key, x => x.Value);
                long temp = 0;
                // The group's new keys follow the grid's last key, so they hit no other slot's.
                long i = _listSlot[state].Keys.Max() + 1;
                foreach (var item in lstTemp)
                {
                    // Worked example with maxSlot 10, grid max key 4 and amounts 12 then 4. i
                    // starts at 5; the first stack goes to 5 and temp becomes 12, so i moves to 6.
                    // For the second, the while loop adds 10 to i and takes 10 from temp, giving
                    // key 16 and temp 2, which then becomes 6.
                    while (temp >= VatPham.VatPhams[item.Value.Type].maxSlot)
                    {
                        i += VatPham.VatPhams[item.Value.Type].maxSlot;
                        temp -= VatPham.VatPhams[item.Value.Type].maxSlot;
                    }

                    newList.Add(i, item.Value);
                    temp += item.Value.EquipData.Amount;

                    if (temp >= VatPham.VatPhams[item.Value.Type].maxSlot)
                    {
                        i++;
                    }
                }

                // The group's old keys are removed and the packed entries added. The new keys all
                // lie above the grid's previous maximum.
                foreach (var item in lstTemp)
                {
                    _listSlot[state].Remove(item.Key);
                }
                _listSlot[state].AddRange(newList);
            }
            

            // Material stacks of this kind are grouped regardless of item id and summed by their
            // own Value, since they have no equipment Amount.
            lstTemp = _listSlot[state].Where(x => x.Value.Type == slot.Value.Type && x.Value.EquipData == null).ToDictionary(x => x.Key, x => x.Value);
            if (lstTemp.Count > 1)
            {
                Dictionary<long, Struct_InfoItemSlot> newList = new Dictionary<long, Struct_InfoItemSlot>();
                // As for the stacks above, the new keys follow the grid's last key.
                long i = _listSlot[state].Keys.Max() + 1;
                long temp = 0;

                lstTemp = lstTemp.OrderByDescending(x => x.Value.Value).ToDictionary(x => x.Key, x => x.Value);
                foreach (var item in lstTemp)
                {
                    while (temp >= VatPham.VatPhams[item.Value.Type].maxSlot)
                    {
                        i += VatPham.VatPhams[item.Value.Type].maxSlot;
                        temp -= VatPham.VatPhams[item.Value.Type].maxSlot;
                    }

                    newList.Add(i, item.Value);
                    temp += item.Value.Value;

                    if (temp >= VatPham.VatPhams[item.Value.Type].maxSlot)
                    {
                        i++;
                    }
                }

                foreach (var item in lstTemp)
                {
                    _listSlot[state].Remove(item.Key);
                }
                _listSlot[state].AddRange(newList);
            }
        }
    }

    /// <summary>
    /// Upserts one count, and the state must have a table. The grid is not touched and nobody is
    /// notified.
    /// </summary>
    public void AddResouce(ItemState state, int type, long value)
    {
        if(_listResource[state].ContainsKey(type))
        {
            _listResource[state][type] = value;
            return;
        }
        _listResource[state].Add(type, value);
    }
    
    /// <summary>
    /// Applies a trade result. lock1 is treated as a staging area: incoming items already in lock1
    /// are replaced there, others go through AddItem, and removed ids leave both lock1 and the bag.
    /// The material counts given become the bag's counts. The bag grid is then rebuilt from
    /// scratch, with material stacks first and the bag's equipment (kept and received) and the
    /// staged lock1 items after them. lock1 is emptied afterwards.
    /// </summary>
    public void UpdateTrade(List<EquipData> equipAdd, List<long> equipSub, Dictionary<int, long> mapVatpham)
    {
        //Update item
        if (equipAdd != null)
        {
            // Items already staged in lock1 are swapped in place there. The rest go through
            // AddItem, so an id already present in its target state throws.
            foreach (var item in equipAdd)
            {
                if (_listItem[ItemState.lock1].ContainsKey(item.id))
                {
                    _listItem[ItemState.lock1][item.id] = item;
                    continue;
                }
                
                AddItem(item);
            }
        }
        // Dictionary.Remove ignores absent ids, so an id in neither table is skipped without
        // error. Ids leave lock1 and the bag only.
        if (equipSub != null)
        {
            foreach (var item in equipSub)
            {
                _listItem[ItemState.lock1].Remove(item);
                _listItem[ItemState.TUI_DO].Remove(item);
            }
        }

        //Update SLot
        Dictionary<long, Struct_InfoItemSlot> dataSlot = _listSlot[ItemState.TUI_DO];
        Dictionary<int, long> dataSlotNum = new Dictionary<int, long>();
        List<EquipData> dataItem = new List<EquipData>();

        // Existing bag slots are turned into their items' ids with count 0 (the slots are keyed by
        // position); each id is later looked up in ItemManager.itemInfos. A zero count produces no
        // slot.
        foreach (KeyValuePair<long, Struct_InfoItemSlot> item in dataSlot)
        {
            // Slots holding staged lock1 equipment are not turned into material ids.
            if (item.Value.EquipData?.state == ItemState.lock1) 
                continue;
            dataSlotNum[item.Value.ItemInfo.id] = 0;
        }
        

        // The equipment list is gathered before lock1 is replaced below. The staged items are
        // enumerated first, then the bag's own, and they are placed in that order.
        foreach (var item in _listItem[ItemState.lock1].Concat(_listItem[ItemState.TUI_DO]))
        {
            dataItem.Add(item.Value);
        }
        
        if (mapVatpham != null)
        {
            foreach (var item in mapVatpham)
            {
                // The trade's material counts, over the existing items' zero counts.
                dataSlotNum[item.Key] = item.Value;
                _listResource[ItemState.TUI_DO][item.Key] = item.Value;
            }
        }

        // From here the staged items exist only in dataItem. They get slots below but are not
        // moved into the bag's item table.
        _listItem[ItemState.lock1] = new Dictionary<long, EquipData>();

        _listSlot[ItemState.TUI_DO] = new Dictionary<long, Struct_InfoItemSlot>();
        int posSlot = 0;
        
        // Worked example: a count of 25 with a maxSlot of 10 gives slots of 10, 10 and 5 at the
        // next three positions, with remain going 25, 15, 5, 0. Every id here must be in
        // ItemManager.itemInfos and its kind in VatPham.VatPhams, or the lookups throw.
        foreach (var num in dataSlotNum)
        {
            int type = ItemManager.itemInfos[num.Key].itemType;
            int limit = VatPham.VatPhams[(ItemType)type].maxSlot;
            long remain = num.Value;
            while (remain > 0)
            {
                _listSlot[ItemState.TUI_DO].Add(posSlot, new Struct_InfoItemSlot { ItemInfo = ItemManager.itemInfos[num.Key], itemState = ItemState.TUI_DO, Value = System.Math.Min(limit, remain) });
                remain = System.Math.Max(0, remain - System.Math.Min(limit, remain));
                posSlot += 1;
            }
        }

        
        // Equipment continues one slot each at the position after the last material stack. Items
        // with info id 666 instead take the first free position from ItemSlotMaxBag up to
        // ItemSlotMaxBag plus ItemSlotMaxBox, and later items continue after it. With a bag of 30,
        // a box of 20 and positions 0 to 4 used, such an item lands at 30 and the next item at 31.
        foreach (var data in dataItem)
        {
            if (data.ItemInfo.id == 666)
            {
                int posSlot2 = 0;
                for (posSlot = ItemSlotMaxBag; posSlot < ItemSlotMaxBag + ItemSlotMaxBox; posSlot++)
                {
                    if (_listSlot[ItemState.TUI_DO].ContainsKey(posSlot)) continue;

                    posSlot2 = posSlot;

                    break;
                }
                _listSlot[ItemState.TUI_DO].Add(posSlot2, new Struct_InfoItemSlot { EquipData = data, ItemInfo = data.ItemInfo, itemState = data.state });
                posSlot = posSlot2 + 1;
            }
            else
            {
                _listSlot[ItemState.TUI_DO].Add(posSlot, new Struct_InfoItemSlot { EquipData = data, ItemInfo = data.ItemInfo, itemState = data.state });
                posSlot += 1;
            }
            
            
        }
        
        // The new grid is packed, but UpdateTrade itself notifies no subscribers.
        SortedListSlot(ItemState.TUI_DO);
    }

    /// <summary>
    /// Rebuilds the bag from its current equipment plus the new messages. The item table is
    /// refilled through the indexer, so a new item whose id is already in the bag replaces the
    /// older entry. Unlike UpdateTrade, no material stacks are laid out: the grid holds the bag's
    /// equipment only until SortedListSlot runs, and no subscriber is notified.
    /// </summary>
    public void AddListItem(List<DataResponsePB.EquipPB> listItem)
    {
            List<EquipData> dataItem = new List<EquipData>();
            
            foreach (var item in _listItem[ItemState.TUI_DO])
            {
                dataItem.Add(item.Value);
            }

            foreach (var item in listItem)
            {
                dataItem.Add(new EquipData(item));
            }
            _listItem[ItemState.TUI_DO] = new Dictionary<long, EquipData>();

            _listSlot[ItemState.TUI_DO] = new Dictionary<long, Struct_InfoItemSlot>();
            int posSlot = 0;

            foreach (var data in dataItem)
            {
                _listItem[ItemState.TUI_DO][data.id] = data;
                // Items with info id 666 or 693 take the first free position from ItemSlotMaxBag
                // upward, as in UpdateTrade, and later items continue after it.
                if (data.ItemInfo.id == 666 || data.ItemInfo.id == 693)
                {
                    int posSlot2 = 0;
                    for (posSlot = ItemSlotMaxBag; posSlot < ItemSlotMaxBag + ItemSlotMaxBox; posSlot++)
                    {
                        if (_listSlot[ItemState.TUI_DO].ContainsKey(posSlot)) continue;

                        posSlot2 = posSlot;

                        break;
                    }
                    _listSlot[ItemState.TUI_DO].Add(posSlot2, new Struct_InfoItemSlot { EquipData = data, ItemInfo = data.ItemInfo, itemState = data.state });
                    posSlot = posSlot2 + 1;
                }
                else
                {
                    _listSlot[ItemState.TUI_DO].Add(posSlot, new Struct_InfoItemSlot { EquipData = data, ItemInfo = data.ItemInfo, itemState = data.state });
                    posSlot += 1;
                }
            }
        
        SortedListSlot(ItemState.TUI_DO);
    }
    
    /// <summary>
    /// Three paths. If the id already exists in the item's state, the entry is replaced in place
    /// and its old slot keeps its key. Otherwise a bag or box item gets a new slot and the grid is
    /// re-sorted. Any other state only updates _listItem. Each path calls CallSub_UpdateItem
    /// exactly once.
    /// </summary>
    public void UpdateItem(EquipData item)
    {
            //Xoa bo item da co trong danh sach
            if (_listItem[item.state].ContainsKey(item.id))
            {
                // The replace path finds a slot only if it is keyed by the item id, which holds
                // for slots made by AddItem. On a grid keyed by position the lookup misses and no
                // slot is carried over. A found slot is put back under the same key unchanged.
                var newItem = _listItem[item.state][item.id];
                bool hasSlot = _listSlot[item.state].TryGetValue(item.id, out Struct_InfoItemSlot equipSlot);
                _listItem[item.state].Remove(item.id);
                _listSlot[item.state].Remove(item.id);
                newItem.state = item.state;
                _listItem[item.state].Add(item.id, item);
                if (hasSlot)
                {
                    if (_listSlot[item.state].ContainsKey(item.id) != true)
                    {
                        _listSlot[item.state].Add(item.id, equipSlot);
                    }
                    else _listSlot[item.state][item.id] = equipSlot;
                }
                CallSub_UpdateItem();
                return;
            }

            // A new bag item rebuilds the grid from every slot whose kind differs from the item's
            // type, in table order. The new slot is appended one above the last key enumerated:
            // with kept keys 0, 1 and 5 it goes to 6, and with none kept it goes to 1. Slots of
            // the item's own kind are left out of the new grid while their items stay in
            // _listItem, and SortedListSlot then packs what remains.
            if(item.state == ItemState.TUI_DO)
            {
                Struct_InfoItemSlot? old = null;
                if (_listSlot[ItemState.TUI_DO].ContainsKey(item.id))
                {
                    old = _listSlot[ItemState.TUI_DO][item.id];
                }

                Dictionary<long, Struct_InfoItemSlot> newList = new Dictionary<long, Struct_InfoItemSlot>();


                long j = 0;
                foreach (KeyValuePair<long, Struct_InfoItemSlot> pair in _listSlot[ItemState.TUI_DO].Where(x => x.Value.Type != (ItemType)item.type))
                {
                    j = pair.Key;
                    newList.Add(pair.Key, pair.Value);
                }
                j++;

                newList.Add(j, new Struct_InfoItemSlot { EquipData = item, ItemInfo = item.ItemInfo, itemState = item.state });

                _listSlot[ItemState.TUI_DO] = newList;
                // The first branch already ruled out this id in the bag table, so this Add meets
                // no duplicate.
                _listItem[ItemState.TUI_DO].Add(item.id, item);
                SortedListSlot(ItemState.TUI_DO);

                CallSub_UpdateItem();
                return;
            }

            // Same steps as the bag path, applied to the box grid.
            if (item.state == ItemState.KHO_DO)
            {
                Struct_InfoItemSlot? old = null;
                if (_listSlot[ItemState.KHO_DO].ContainsKey(item.id))
                {
                    old = _listSlot[ItemState.KHO_DO][item.id];
                }
                
                Dictionary<long, Struct_InfoItemSlot> newList = new Dictionary<long, Struct_InfoItemSlot>();
                long j = 0;
                foreach (KeyValuePair<long, Struct_InfoItemSlot> pair in _listSlot[ItemState.KHO_DO].Where(x => x.Value.Type != (ItemType)item.type))
                {
                    j = pair.Key;
                    newList.Add(pair.Key, pair.Value);
                }
                j++;
                newList.Add(j, new Struct_InfoItemSlot { EquipData = item, ItemInfo = item.ItemInfo, itemState = item.state });

                _listSlot[ItemState.KHO_DO] = newList;
                _listItem[ItemState.KHO_DO].Add(item.id, item);
                SortedListSlot(ItemState.KHO_DO);

                CallSub_UpdateItem();
                return;
            }

            // Any other state gets only the item-table entry, and it must be a state with a table.
            _listItem[item.state].Add(item.id, item);
            CallSub_UpdateItem();
    }

    /// <summary>
    /// Each item is applied and announced on its own, so subscribers are called once per item.
    /// </summary>
    public void UpdateListItem(List<EquipData> listItem)
    {
        foreach (var item in listItem)
        {
            UpdateItem(item);
        }
    }

    public void UpdateListItem(Dictionary<long, int> data)
    {
    }
    
    /// <summary>
    /// Removes the id from the first state that holds it, in both the item and slot tables. Ids are
    /// assumed to be unique across states. The slot is found by the item it holds, whether the grid
    /// is keyed by ids or by positions.
    /// </summary>
    public void RemoveItem(long itemID)
    {
        foreach (var state in _listItem.Keys)
        {
            if (_listItem[state] == null)
                continue;
            if (_listItem[state].ContainsKey(itemID) == false)
                continue;
            _listItem[state].Remove(itemID);
            break;
        }
        foreach (var state in _listSlot.Keys)
        {
            if (_listSlot[state] == null)
                continue;
            // A slot without equipment has Id 0, so an itemID of 0 matches the first such slot.
            long? slotKey = _listSlot[state].Where(x => x.Value.Id == itemID).Select(x => (long?)x.Key).FirstOrDefault();
            if (slotKey == null)
                continue;
            _listSlot[state].Remove(slotKey.Value);
            break;
        }
    }

    /// <summary>
    /// After the removals, both grids are laid out again by position and subscribers are notified
    /// once. In the bag, equipment slots are copied in grid order. At the first non-equipment slot,
    /// every slot of that kind is either merged into one slot or appended after it.
    /// </summary>
    public void RemoveListItem(List<long> listID)
    {
        List<Struct_InfoItemSlot> sortedListSlotBag = new List<Struct_InfoItemSlot>();
        List<Struct_InfoItemSlot> sortedListSlotBox = new List<Struct_InfoItemSlot>();
        foreach (long itemID in listID)
        {
            RemoveItem(itemID);
        }
        foreach (KeyValuePair<long,Struct_InfoItemSlot> item in _listSlot[ItemState.TUI_DO])
        {
            if (item.Value.Type == ItemType.trang_bi)
            {
                sortedListSlotBag.Add(item.Value);
            }
            else
            {
                long amount = 0;
                EquipData equipData = null;
                EquipData refItem = null;
                // For the chosen kind, material slots add their Value. Equipment-backed slots of
                // the same item id add that item's Amount from the bag table when the kind's value
                // is below 5, which needs the id to still be in the bag table; otherwise they add
                // one each.
                foreach (var data in _listSlot[ItemState.TUI_DO])
                {
                    if (data.Value.Type != item.Value.Type)
                        continue;

                    //Nếu là vật phẩm thường
                    if (data.Value.EquipData == null && item.Value.EquipData == null)
                    {
                        amount += data.Value.Value;
                        continue;
                    }

                    //Nếu là vật phẩm chiến lợi phẩm
                    if ((int) data.Value.Type < 5 && item.Value.EquipData != null && data.Value.EquipData != null &&
                        item.Value.EquipData.ItemInfo.id == data.Value.EquipData.ItemInfo.id)
                    {
                        amount += _listItem[ItemState.TUI_DO][data.Value.EquipData.id].Amount;
                        if (refItem == null)
                        {
                            refItem = data.Value.EquipData;
                        }
                        continue;
                    }

                    //Nếu là cữu hác
                    if (item.Value.EquipData != null && data.Value.EquipData != null &&
                        item.Value.EquipData.ItemInfo.id == data.Value.EquipData.ItemInfo.id)
                    {
                        amount++;
                        equipData = data.Value.EquipData;
                        refItem = data.Value.EquipData;
                    }

                }

                // The merged slot carries equipData only on the one-per-item path. Material stacks
                // and Amount-summed stacks get a null EquipData, so later code treats them as
                // material slots with their total in Value.
                if (amount > 0)
                {
                    sortedListSlotBag.Add(new Struct_InfoItemSlot { EquipData = equipData, ItemInfo = item.Value.ItemInfo, itemState = item.Value.itemState, Value = amount });
                }
    
                // Same-kind slots that were not merged are appended after the merged one, in grid
                // order.
                foreach (var data in _listSlot[ItemState.TUI_DO])
                {
                    if (data.Value.Type != item.Value.Type) continue;
                    if (data.Value.EquipData == null && item.Value.EquipData == null)
                    {
                        continue;
                    }
                    if (data.Value.EquipData != null &&
                        (int) data.Value.Type < 5 && item.Value.EquipData != null &&
                        item.Value.EquipData.ItemInfo.id == data.Value.EquipData.ItemInfo.id)
                    {
                        continue;
                    }
                    else if (data.Value.EquipData != null && item.Value.EquipData != null &&
                        item.Value.EquipData.ItemInfo.id == data.Value.EquipData.ItemInfo.id)
                    {
                        continue;
                    }
                    sortedListSlotBag.Add(data.Value);
                }

                break;
            }
           
        }
        _listSlot[ItemState.TUI_DO].Clear();
        // Slots without equipment advance the key by their Value, and others by one. Equipment at
        // 0 and a stack of 25 at 1 put the next slot at 26.
        long i = 0;
        foreach (Struct_InfoItemSlot value in sortedListSlotBag)
        {
            _listSlot[ItemState.TUI_DO].Add(i, value);
            i += value.EquipData == null ? value.Value : 1;
        }
        // The box uses a looser merge. Equipment-backed slots of the chosen item id add their slot
        // Value when that slot's kind value is below 5, and one each otherwise. Material slots are
        // not summed, and the follow-up loop appends every unmerged slot whatever its kind.
        foreach (KeyValuePair<long,Struct_InfoItemSlot> item in _listSlot[ItemState.KHO_DO])
        {
            if (item.Value.Type == ItemType.trang_bi)
            {
                sortedListSlotBox.Add(item.Value);
            }
            else
            {
                long amount = 0;
                EquipData equipData = null;
                EquipData refItem = null;
                foreach (var data in _listSlot[ItemState.KHO_DO])
                {
                    if ((int) data.Value.Type < 5 && item.Value.EquipData != null && data.Value.EquipData != null &&
                    item.Value.EquipData.ItemInfo.id == data.Value.EquipData.ItemInfo.id)
                    {
                        amount += data.Value.Value;
                        equipData = data.Value.EquipData;
                        continue;
                    }
                    else if(data.Value.EquipData != null && item.Value.EquipData != null &&
                             item.Value.EquipData.ItemInfo.id == data.Value.EquipData.ItemInfo.id)
                    {
                        amount++;
                        equipData = data.Value.EquipData;
                        refItem = data.Value.EquipData;
                    }
                }
                if (amount > 0)
                {
                    sortedListSlotBox.Add(new Struct_InfoItemSlot { EquipData = equipData, ItemInfo = item.Value.ItemInfo, itemState = item.Value.itemState, Value = amount });
                }
    
                foreach (var data in _listSlot[ItemState.KHO_DO])
                {
                    if (data.Value.EquipData != null &&
                        (int) data.Value.Type < 5 && item.Value.EquipData != null &&
                        item.Value.EquipData.ItemInfo.id == data.Value.EquipData.ItemInfo.id)
                    {
                        continue;
                    }
                    else if (data.Value.EquipData != null && item.Value.EquipData != null &&
                             item.Value.EquipData.ItemInfo.id == data.Value.EquipData.ItemInfo.id)
                    {
                        continue;
                    }
                    sortedListSlotBox.Add(data.Value);
                }

                break;
            }
           
        }
        _listSlot[ItemState.KHO_DO].Clear();
        // Box keys are consecutive, one per slot, unlike the bag's Value-based spacing.
        long j = 0;

        foreach (Struct_InfoItemSlot value in sortedListSlotBox)
        {
            _listSlot[ItemState.KHO_DO].Add(j, value);
            j += 1;
        }

        CallSub_UpdateItem();
    }

    /// <summary>
    /// For five fixed pairs of gallery group and equipment sub-type, the id listed in the gallery
    /// is looked up, marked IsBstPower and applied through UpdateItem, which announces each one.
    /// Groups 6 and 7 appear twice, with different sub-types. A missing group or an id of zero or
    /// less skips that pair.
    /// </summary>
    public void SyncCollectionWithGallery(DataResponsePB.GalleryPB gallery)
    {
        var data = _listItem[ItemState.SUU_TAP];
        for (int i = 0; i < 5; i++)
        {
            int typeGallery = -1;
            int subType = -1;
            switch (i)
            {
                case 0:
                {
                    typeGallery = 5;
                    subType = (int)TypeEquip.VU_KHI;
                    break;
                }
                case 1:
                {
                    typeGallery = 6;
                    subType = (int)TypeEquip.AO;
                    break;
                }
                case 2:
                {
                    typeGallery = 7;
                    subType = (int)TypeEquip.GANG;
                    break;
                }
                case 3:
                {
                    typeGallery = 6;
                    subType =(int) TypeEquip.GIAY;
                    break;
                }
                case 4:
                {
                    typeGallery = 7;
                    subType =(int) TypeEquip.MU;
                    break;
                }
            }

            // Takes the first group with that type and, within it, the first equipment of the
            // sub-type. A missing equipment match yields idInfo 0.
            DataResponsePB.EquipGroupPB e = gallery.arrGroup.FirstOrDefault(a => a.typeGroup == typeGallery);
            if (e == null)
                continue;
            int idInfo = e.lstEquip.FirstOrDefault(a => a.subType == subType)?.idInfo ?? 0;

            if (idInfo <= 0)
                continue;
            
            // Search order: the collection state first, then the inventory states for that gallery
            // group in the order listed. Only if none match is a fresh EquipData built from
            // ItemManager.itemInfos, which must contain idInfo.
            EquipData itemPower = data.Values.FirstOrDefault(a => a.ItemInfo.material == subType &&  idInfo == a.ItemInfo.id);
            ItemState[] states = GetInventoryStatesForGallery(typeGallery);
            if (itemPower == null)
            {
                foreach (ItemState state in states)
                {
                    itemPower = _listItem[state].Values.FirstOrDefault(a =>
                    {
                        if ((ItemType)a.type != ItemType.trang_bi)
                            return false;
                        
                        return a.ItemInfo.id == idInfo && a.ItemInfo.material == subType;
                    });
                    if (itemPower != null)
                        break;
                }

                if (itemPower == null)
                {
                    foreach (ItemState state in states)
                    {
                        itemPower = new EquipData(ItemManager.itemInfos[idInfo], GetTypeEquipForGallery(typeGallery));
                        if (itemPower != null)
                            break;
                    }

                }
            }

            // UpdateItem files the item by its own state, so an item found in another state is
            // replaced in place there, not moved into the collection state.
            if (itemPower == null)
                continue;
            itemPower.IsBstPower = true;
            UpdateItem(itemPower);
        }
        
        var dataPhuKien = _listItem[ItemState.SUU_TAP];
        // The two accessory passes use gallery groups 7 and 8. For 8, GetInventoryStatesForGallery
        // returns no states, so only an item already in the collection state can be used there.
        for (int i = 5; i < 7; i++)
        {
            int typeGallery = 7 + (i - 5);
            DataResponsePB.EquipGroupPB e = gallery.arrGroup.FirstOrDefault(a => a.typeGroup <= typeGallery);
            if (e == null)
                continue;
            
            if(e.lstEquip.Length <= 1)
                continue;

            // Only the second listed equipment of the group is read, and only the two ids tested
            // here go further. These keep IsBstPower false.
            int idInfo = e.lstEquip[1].idInfo;
            if (idInfo != 449 && idInfo != 453)
                continue;

            EquipData itemPower = dataPhuKien.Values.FirstOrDefault(a => a.ItemInfo.id == idInfo);
            ItemState[] states = GetInventoryStatesForGallery(typeGallery);
            if (itemPower == null)
            {
                foreach (ItemState state in states)
                {
                    itemPower = _listItem[state].Values.FirstOrDefault(a =>
                    {
                        if ((ItemType)a.type != ItemType.trang_bi)
                            return false;
                        
                        return a.ItemInfo.id == idInfo;
                    });
                    if (itemPower != null)
                        break;
                }

                if (itemPower == null)
                {
                    foreach (ItemState state in states)
                    {
                        itemPower = new EquipData(ItemManager.itemInfos[idInfo], GetTypeEquipForGallery(typeGallery));
                        if (itemPower != null)
                            break;
                    }

                }
            }

            if (itemPower == null)
                continue;
            itemPower.IsBstPower = false;
            UpdateItem(itemPower);
        }

    }

    /// <summary>
    /// Order matters, since SyncCollectionWithGallery takes the first state holding a match. Group
    /// 6 places gakingStore earlier than group 5 and has no freeStore, and group 7 searches five
    /// states. Any other group gets an empty array, a new one on each call.
    /// </summary>
    private static ItemState[] GetInventoryStatesForGallery(int typeGallery)
    {
        switch (typeGallery)
        {
            case 5:
                return new []
                {
                    ItemState.TUI_DO, ItemState.TRANG_BI, ItemState.wear2, ItemState.sale, ItemState.karmaCoinShop,
                    ItemState.karmaStore, ItemState.freeStore, ItemState.pvpShop, ItemState.pvpStore,
                    ItemState.hiddenVault, ItemState.gakingStore
                };
            case 6:
                return new[]
                {
                    ItemState.TUI_DO, ItemState.TRANG_BI, ItemState.wear2, ItemState.sale, ItemState.karmaCoinShop,
                    ItemState.karmaStore, ItemState.gakingStore, ItemState.pvpShop, ItemState.pvpStore,
                    ItemState.hiddenVault
                };
            case 7:
                return new[]
                {
                    ItemState.TUI_DO, ItemState.TRANG_BI, ItemState.wear2, ItemState.sale, ItemState.hiddenVault
                };
            default:
                return new ItemState[]{};
        }
    }
    
    /// <summary>
    /// Unknown gallery groups default to VU_KHI (the weapon).
    /// </summary>
    private static TypeEquip? GetTypeEquipForGallery(int typeGallery)
    {
        // Every branch returns a value, so the nullable result is never null here.
        switch (typeGallery)
        {
            case 5:
                return TypeEquip.VU_KHI;
            case 6:
                return TypeEquip.AO;
            case 7:
                return TypeEquip.GANG;
            case 8:
                return TypeEquip.Necklace;
            case 9:
                return TypeEquip.Bracelet;
            case 10:
                return TypeEquip.NHAN;
            case 11:
                return TypeEquip.GIAY;
            case 12:
                return TypeEquip.MU;
            default:
                return TypeEquip.VU_KHI;
        }
    }

    /// <summary>
    /// Item tables are searched first, in state enumeration order. The slot fallback uses itemID as
    /// a slot key, which matches slots keyed by item id, and a slot without equipment returns null.
    /// </summary>
    public EquipData GetEquipData(long itemID)
    {
        foreach (var state in _listItem.Keys)
        {
            if (_listItem[state] == null)
                continue;
            
            if (_listItem[state].ContainsKey(itemID) == false)
                continue;
            return _listItem[state][itemID];
        }

        foreach (var state in _listSlot.Keys)
        {
            if (_listSlot[state] == null)
                continue;
            
            if (_listSlot[state].ContainsKey(itemID) == false)
                continue;
            return _listSlot[state][itemID].EquipData;
        }

        return null;
    }
    
    /// <summary>
    /// For VatPham, when the state has a slot table, the bag's material stacks are summed by Value,
    /// skipping equipment and equipment-backed slots; otherwise the bag's stored counts are summed.
    /// Any other type counts the state's items whose definition lists it as a sub-type, one each.
    /// BuaCuong items are the exception and add their Amount, so amounts 3 and 4 give 7.
    /// </summary>
    public long LaySoLuongVatPham(ItemState state, ItemType type)
    {
        long amount = new long();
        
        if (type == ItemType.VatPham)
        {
            if (_listSlot.ContainsKey(state))
            {
                foreach (var slot in _listSlot[ItemState.TUI_DO])
                {
                    if (slot.Value.Type == ItemType.trang_bi)
                        continue;
                    if (slot.Value.EquipData != null)
                        continue;
                    amount += slot.Value.Value; 
                }
                return amount;
            }
            foreach (var slot in _listResource[ItemState.TUI_DO])
            {
                amount += slot.Value;
            }
            return amount;
        }
        
        var listData = _listItem[state].Where(items => items.Value.ItemInfo.subType.Contains(type)).ToDictionary(items => items.Key, items => items.Value);
        
        foreach (KeyValuePair<long,EquipData> data in listData)
        {
            if (type != ItemType.BuaCuong)       
                amount += 1;
            else
                amount += data.Value.Amount;
        }

        return amount;
    }
    
    /// <summary>
    /// All cases except 257, 264 and 266 read through _parent.MyInventoryRef, which need not be
    /// this instance. Those three count BangBaoTro items in this instance's bag. The default counts
    /// bag items whose definition id equals idItem.
    /// </summary>
    public long LaySoLuongVatPham(long idItem)
    {
            long amount = new long();
            switch (idItem)
            {
                case 255:
                    amount += _parent.MyInventoryRef._listItem[ItemState.TUI_DO].Count(data => data.Value.ItemInfo.subType.Contains(ItemType.HoangKim) || data.Value.ItemInfo.subType.Contains(ItemType.XanhNgoc));
                    break;
                case 253:
                    amount += _parent.MyInventoryRef._listItem[ItemState.TUI_DO].Count(data => data.Value.ItemInfo.subType.Contains(ItemType.HoangKim));
                    break;
                case 254:
                    amount += _parent.MyInventoryRef._listItem[ItemState.TUI_DO].Count(data => data.Value.ItemInfo.subType.Contains(ItemType.XanhNgoc));
                    break;
                case 250:
                    amount += _parent.MyInventoryRef._listItem[ItemState.TUI_DO].Count(data => data.Value.ItemInfo.recoveryHP == true);
                    break;
                case 256:
                    amount += _parent.MyInventoryRef._listItem[ItemState.TUI_DO].Count(data => data.Value.ItemInfo.recoveryMP == true);
                    break;
                case 257:
                    amount += LaySoLuongVatPham(ItemState.TUI_DO, ItemType.BangBaoTro);
                    return amount;
                case 258:
                    amount += _parent.MyInventoryRef._listItem[ItemState.TUI_DO].Count(data => data.Value.ItemInfo.material == (int) ItemType.KichBoCuong);
                    break;
                case 266:
                    amount += LaySoLuongVatPham(ItemState.TUI_DO, ItemType.BangBaoTro);
                    return amount;
                case 264:
                    amount += LaySoLuongVatPham(ItemState.TUI_DO, ItemType.BangBaoTro);
                    return amount;
                case 287:
                    // Counts worn SpecialPro items whose typeProSpecial lies from
                    // GuildBlessingType.LIKE to TIME, both ends included.
                    amount += _parent.MyInventoryRef._listItem[ItemState.TRANG_BI].Count(data => data.Value.ItemInfo.state == EquipFeatureType.SpecialPro && (data.Value.ItemInfo.typeProSpecial >= (int) GuildBlessingType.LIKE && data.Value.ItemInfo.typeProSpecial <= (int) GuildBlessingType.TIME));
                    return amount;
                case 378:
                    // Cases 378, 379 and 380 share one test: a bag item counts when its typeDmg is
                    // 1, 10, 11, 12, 13, 14 or 16.
                    amount += _parent.MyInventoryRef._listItem[ItemState.TUI_DO].Count(data => 
                    {
                        bool axe = data.Value.ItemInfo.typeDmg == 14;
                        bool gun = data.Value.ItemInfo.typeDmg == 1;
                        bool sword = data.Value.ItemInfo.typeDmg == 11;
                        bool staff = data.Value.ItemInfo.typeDmg == 13;
                        bool lance = data.Value.ItemInfo.typeDmg == 12;
                        bool bow = data.Value.ItemInfo.typeDmg == 10;
                        bool fan = data.Value.ItemInfo.typeDmg == 16;
                        return axe || gun || sword || staff || lance || bow || fan;
                    });
                    return amount;
                case 379:
                    amount += _parent.MyInventoryRef._listItem[ItemState.TUI_DO].Count(data => 
                    {
                        bool axe = data.Value.ItemInfo.typeDmg == 14;
                        bool gun = data.Value.ItemInfo.typeDmg == 1;
                        bool sword = data.Value.ItemInfo.typeDmg == 11;
                        bool staff = data.Value.ItemInfo.typeDmg == 13;
                        bool lance = data.Value.ItemInfo.typeDmg == 12;
                        bool bow = data.Value.ItemInfo.typeDmg == 10;
                        bool fan = data.Value.ItemInfo.typeDmg == 16;
                        return axe || gun || sword || staff || lance || bow || fan;
                    });
                    return amount;
                case 380:
                    amount += _parent.MyInventoryRef._listItem[ItemState.TUI_DO].Count(data => 
                    {
                        bool axe = data.Value.ItemInfo.typeDmg == 14;
                        bool gun = data.Value.ItemInfo.typeDmg == 1;
                        bool sword = data.Value.ItemInfo.typeDmg == 11;
                        bool staff = data.Value.ItemInfo.typeDmg == 13;
                        bool lance = data.Value.ItemInfo.typeDmg == 12;
                        bool bow = data.Value.ItemInfo.typeDmg == 10;
                        bool fan = data.Value.ItemInfo.typeDmg == 16;
                        return axe || gun || sword || staff || lance || bow || fan;
                    });
                    return amount;
                
                case 666:
                    // The resource key is the ItemType value cast to int, not idItem, and a
                    // missing key gives 0. The same holds for the next case.
                    amount = _parent.MyInventoryRef._listResource[ItemState.TUI_DO].ContainsKey((int) ItemType.VatPham) ? _parent.MyInventoryRef._listResource[ItemState.TUI_DO][(int) ItemType.VatPham] : 0;
                    return amount;
                
                case 693:
                    amount = _parent.MyInventoryRef._listResource[ItemState.TUI_DO].ContainsKey((int) ItemType.TuiDuaLeo) ? _parent.MyInventoryRef._listResource[ItemState.TUI_DO][(int) ItemType.TuiDuaLeo] : 0;
                    return amount;
                
                default:
                    amount += _parent.MyInventoryRef._listItem[ItemState.TUI_DO].Count(data => data.Value.ItemInfo.id == idItem);
                    break;
            }

            return amount;
        }
    
    
    /// <summary>
    /// Counts HP and MP recovery items in the bag, and an item with both flags is in both counts.
    /// TypeCaculator 0 prefers HP, any other value prefers MP, and itemType names the chosen group.
    /// Example: 3 HP and 2 MP items with TypeCaculator 1 return 2 with CaoCapMp. With neither kind,
    /// it returns 0 and itemType stays 0.
    /// </summary>
    public long LaySoLuongVatPhamHoiPhuc(out int itemType)
    {
        itemType = new int();
        var listItemHoiPhuc = _listItem[ItemState.TUI_DO].Where(items => items.Value.ItemInfo.recoveryHP == true).ToDictionary(items => items.Key, items => items.Value);
        var listItemHoiMp = _listItem[ItemState.TUI_DO].Where(items => items.Value.ItemInfo.recoveryMP == true).ToDictionary(items => items.Key, items => items.Value);
        
        if (listItemHoiPhuc.Count <= 0 && listItemHoiMp.Count <= 0)
            return 0;
        
        if (GameManager.Instance.TypeCaculator == 0)
        {
            if (listItemHoiPhuc.Count > 0)
            {
                itemType = (int) ItemType.HoanHiepNhiTrung;
                return listItemHoiPhuc.Count;
            }
            if (listItemHoiMp.Count > 0)
            {
                itemType = (int) ItemType.CaoCapMp;
                return listItemHoiMp.Count;
            }
        }
        else
        {
            if (listItemHoiMp.Count > 0)
            {
                itemType = (int) ItemType.CaoCapMp;
                return listItemHoiMp.Count;
            }
            if (listItemHoiPhuc.Count > 0)
            {
                itemType = (int) ItemType.HoanHiepNhiTrung;
                return listItemHoiPhuc.Count;
            }
        }

        return 0;

    }


    /// <summary>
    /// Takes the largest key, ignoring negative ones since the scan starts at 0, then subtracts
    /// ItemSlotMaxBox plus 1 and compares the result with ItemSlotMaxBag. With a bag of 30 and a
    /// box of 20, a largest key of 55 gives 34 and returns true, while 40 gives 19 and returns
    /// false. An empty grid returns false.
    /// </summary>
    public bool IsFullSlotBag()
    {
        int posSlot = 0;

        if (_listSlot[ItemState.TUI_DO].Count == 0)
        {
            return false;
        }

        foreach (var data in _listSlot[ItemState.TUI_DO])
        {
            if (data.Key >= posSlot)
            {
                posSlot = (int) data.Key;
            }
        }
        posSlot -= ItemSlotMaxBox + 1;
                
        if (posSlot >= ItemSlotMaxBag)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Capacity is bag plus box, less one per bag equipment slot whose item has termination set.
    /// The start is the larger of the slot count and the largest key, then need steps of one are
    /// added, and the bag is full once that reaches capacity. With capacity 49, ten slots and a
    /// largest key of 45, need 3 reaches 48 and returns false, while need 4 reaches 49 and returns
    /// true. A need of zero or less returns false.
    /// </summary>
    public bool IsFullSlotLeft(int need)
    {
        int posSlot = _listSlot[ItemState.TUI_DO].Count;
        int maxSlot = ItemSlotMaxBag + ItemSlotMaxBox;

        foreach (var item in _listSlot[ItemState.TUI_DO].Where(data => data.Value.itemState == ItemState.TUI_DO && data.Value.EquipData != null))
        {
            if (item.Value.EquipData.termination)
            {
                maxSlot--;
            }
        }
        
        foreach (var data in _listSlot[ItemState.TUI_DO])
        {
            if (data.Key >= posSlot)
            {
                posSlot = (int) data.Key;
            }
        }

        for (int i = 0; i < need; i++)
        {
            posSlot += 1;
            if (posSlot >= maxSlot)
            {
                return true;
            }
        }

        return false;
    }
    #endregion

    public void AddSub_UpdateMoney(UnityAction<Struct_UpdateMoney> callback)
    {
        _subUpdateMoney += callback;
    }
    
    public void RemoveSub_UpdateMoney(UnityAction<Struct_UpdateMoney> callback)
    {
        _subUpdateMoney -= callback;
    }

    /// <summary>
    /// Runs only when someone has subscribed. The array order is gold, diamond, silver,
    /// DiemNangDong, KimCuongDo, so diamond comes before silver, unlike the property order.
    /// </summary>
    public void CallSub_UpdateMoney()
    {
        if (_subUpdateMoney != null)
        {
            if (dataMoney == null)
            {
                dataMoney = new long[5];
            }

            dataMoney[0] = MoneyGold;
            dataMoney[1] = MoneyDiamond;
            dataMoney[2] = MoneySilver;
            dataMoney[3] = DiemNangDong;
            dataMoney[4] = KimCuongDo;
            _subUpdateMoney(new Struct_UpdateMoney(dataMoney));
        }
    }
    
    /// <summary>
    /// Takes over the subscribers of the inventory this one replaces (a BAG from the server), so
    /// the screens that subscribed to it follow this one.
    /// </summary>
    public void TakeSubs(MyInventory old)
    {
        // Assignment replaces any subscribers this instance already had, and a null old clears all
        // three.
        _subUpdateMoney = old?._subUpdateMoney;
        _subUpdateItem = old?._subUpdateItem;
        _subBtnUseHp = old?._subBtnUseHp;
    }

    public void AddSub_UpdateItem(UnityAction<Dictionary<ItemState, Dictionary<long, Struct_InfoItemSlot>>> callback)
    {
        _subUpdateItem += callback;
    }
    
    public void RemoveSub_UpdateItem(UnityAction<Dictionary<ItemState, Dictionary<long, Struct_InfoItemSlot>>> callback)
    {
        _subUpdateItem -= callback;
    }

    public void CallSub_UpdateItem()
    {
        // Subscribers receive the live slot tables, not a snapshot, so later edits show through
        // anything they keep.
        _subUpdateItem?.Invoke(_listSlot);
    }
    
    public void AddSub_BtnUseHp(UnityAction<DataResponsePB.PBIntLong> callback)
    {
        _subBtnUseHp += callback;
    }
    
    public void RemoveSub_BtnUseHp(UnityAction<DataResponsePB.PBIntLong> callback)
    {
        _subBtnUseHp -= callback;
    }

    /// <summary>
    /// The value is the preferred recovery count, or the bag's BangBaoTro count when there is none.
    /// The key is TypeCaculator, and the itemType chosen by LaySoLuongVatPhamHoiPhuc is not passed
    /// on. Nothing is sent when the value is 0.
    /// </summary>
    public void CallSub_BtnUseHp()
    {
        if (_subBtnUseHp != null)
        {
            DataResponsePB.PBIntLong data = new DataResponsePB.PBIntLong();
            int itemType;
            data.Value = LaySoLuongVatPhamHoiPhuc(out itemType);
            if (data.Value == 0) data.Value = LaySoLuongVatPham(ItemState.TUI_DO, ItemType.BangBaoTro);
            data.Key = GameManager.Instance.TypeCaculator;

            if (data.Value > 0) _subBtnUseHp(data);
        }
    }


    public void UpdateSuuTam(int[] listSuuTamPb)
    {
        // A null list returns before forwarding or touching the flags. Otherwise both GameManager
        // flags are set true, the pair SetNumberVatpham clears.
        if (listSuuTamPb == null)
        {
            return;
        }

        _parent.CallSub_ListSuuTam(listSuuTamPb);
        GameManager.Instance.IsCheckBongDamMatTrang = true;
        GameManager.Instance.IsCheckBongDamMatDo = true;
    }

    public void UpdateInfoBSTSuPhu(DataResponsePB.GalleryPB pb, bool syncInventory = true)
    {
        // A null gallery changes nothing. The sync, when requested, runs before Call_UpdateBSTSP,
        // so that hook sees the updated tables.
        if (pb == null) return;
        _parent.idGroup3 = pb.idGroup3;
        _parent.idGroup4 = pb.idGroup4;
        _parent.champion = pb.champion;
        _parent.elite = pb.elite;
        if (syncInventory)
            SyncCollectionWithGallery(pb);
        _parent.Call_UpdateBSTSP();
    }
    
    public void UpdateInfoBSTDT(DataResponsePB.GalleryPB pb, bool syncInventory = true)
    {
        // Works like UpdateInfoBSTSuPhu but copies the DaiSyvaza fields and also sends the
        // UpdateHeroGallery notification. Calling both with syncInventory true runs
        // SyncCollectionWithGallery twice.
        if (pb == null) return;

        _parent.NienVatDaiSyvaza = pb.idDaiSyvaza;
        _parent.DsNienVatDaiSyvaza = pb.lstSkill;
        _parent.starVoCuc = pb.starVoCuc;
        if (syncInventory)
            SyncCollectionWithGallery(pb);
        
        _parent.Call_UpdateBSTDT();
        JalnoVia.DesignPattern.ObserverMultiThread.Instance.NotifySub("UpdateHeroGallery");
    }
    /// <summary>The bag's items of that item info id (TabAuto's HP potions).</summary>
    public TakeItems GetTakeItems(int infoId)
    {
        // Items with no definition are skipped rather than dereferenced.
        return new TakeItems(_listItem[ItemState.TUI_DO].Values.Where(x => x.ItemInfo != null && x.ItemInfo.id == infoId).ToList());
    }

    /// <summary>
    /// Ids of the special items the player may consign; nothing fills it yet.
    /// </summary>
    public List<long> specialItemKyGuis = new List<long>();

    /// <summary>
    /// Every item the player holds, all storage states together.
    /// </summary>
    public List<EquipData> Items
    {
        get
        {
            // Each read builds a new list by walking every state table in enumeration order.
            var list = new List<EquipData>();
            foreach (var group in GetListItem().Values) list.AddRange(group.Values);
            return list;
        }
    }


    /// <summary>
    /// The definitions of the items in the player's slots, keyed by the slot's id (the market filter
    /// lists their kinds and names).
    /// </summary>
    public Dictionary<long, ItemInfo> PlayerStativIdValueablesDict()
    {
        // Slot keys repeat across states, and since they are ids or positions they can collide. A
        // later state's slot overwrites an earlier one with the same key.
        var dict = new Dictionary<long, ItemInfo>();
        if (_listSlot == null)
            return dict;
        foreach (var slots in _listSlot.Values)
        {
            foreach (var slot in slots)
            {
                if (slot.Value.ItemInfo != null)
                {
                    dict[slot.Key] = slot.Value.ItemInfo;
                }
            }
        }
        return dict;
    }

    /// <summary>
    /// The definition of a held item with that name; null when the player holds none.
    /// </summary>
    public ItemInfo GetPlayerStaticPB(string name)
    {
        // Uses an exact, case-sensitive name match. When several held items share a name, the
        // first in dictionary order is returned.
        foreach (var info in PlayerStativIdValueablesDict().Values)
        {
            if (info.name == name)
                return info;
        }
        return null;
    }
}

/// <summary>
/// A value type, so reading a slot out of a dictionary yields a copy. Changes to the copy stay
/// local until the slot is written back, which is why the inventory stores whole new structs.
/// </summary>
[Serializable]
public struct Struct_InfoItemSlot
{
    /// <summary>
    /// Null for material stacks, which carry their count in Value; set for equipment and
    /// equipment-backed slots.
    /// </summary>
    public EquipData EquipData;
    public ItemInfo ItemInfo;
    public ItemState itemState;
    /// <summary>
    /// The material count in the stack. SortedListSlot orders equipment-backed stacks by it too,
    /// and RemoveListItem spaces bag keys by it for slots without equipment.
    /// </summary>
    public long Value;
    /// <summary>The equipment's upgrade level (0 for a material slot).</summary>
    public int Enchant => EquipData?.level ?? 0;
    /// <summary>
    /// Not set anywhere in MyInventory, so slots built there keep the default.
    /// </summary>
    public Enum_ItemEquipQuality Quality;
    // Asking price of a consignment listing shown in the slot (set by ItemKyGuiBuy).
    public long price;

    /// <summary>
    /// Zero for a slot without equipment, so a lookup by id 0 matches material slots.
    /// </summary>
    public long Id => EquipData?.id ?? 0;
    /// <summary>
    /// A material slot's icon is the item atlas sprite named by its ItemType value, so that sprite must
    /// exist there.
    /// </summary>
    public Sprite Icon => EquipData?.Icon ?? ResourceManager.IconItem(((int)Type).ToString());
    /// <summary>
    /// Reads ItemInfo without a null check, as Type does.
    /// </summary>
    public long IdInfo => ItemInfo.id;
    /// <summary>
    /// Always zero.
    /// </summary>
    public int Star => 0;
    public long[] ListNgocKham => EquipData?.ListNgocKham;
    /// <summary>
    /// A slot without equipment counts as tradable.
    /// </summary>
    public bool canTrade => EquipData?.canTrade ?? true;
    /// <summary>
    /// Type is the item kind of the item info (ItemInfo.itemType, a ProtoBuf.ItemType value).
    /// </summary>
    public ProtoBuf.ItemType Type => (ProtoBuf.ItemType)ItemInfo.itemType;
    /// <summary>
    /// Minus one for a slot without equipment.
    /// </summary>
    public int KyGuiType => EquipData?.ItemInfo.kiGuiType ?? -1;

    // The consignment listing's equipment shown in the slot (set by ItemKyGuiBuy).
    public DataResponsePB.EquipPB InfoSlot;
}
