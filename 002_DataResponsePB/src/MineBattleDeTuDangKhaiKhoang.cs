using System.Collections.Generic;
using System.Linq;
using DataResponsePB;
using UnityEngine;

/// <summary>
/// Companion state as sent by the server (DeTuPB, or DeTuDataSpawnPB when a companion appears on
/// the map). The stat and effect maps and the id lists are copied from the message's typed fields.
/// </summary>
public class DeTuData
{
    public long id;
    public long playerId;
    public string playerName;
    public int infoId;
    public int characterId;
    public int skinId;
    public int infoSkillNormal;
    public int quality;
    public int star;
    public int classId;
    public int level;
    public long exp;
    public int thamBayId;
    public int timeCooldownDanhThuong;
    public int levelThucTinh;
    public int flagId;
    public Dictionary<int, long> listChiSo;
    public Dictionary<int, int> ListEffect;
    public Dictionary<int, int> listBuffLevel50;
    public Dictionary<int, int> listChiSoThucTinh;
    public List<int> listNoiTai;
    public List<string> listDesBuffMain;
    public int pointDamage;
    public int pointHp;
    public int pointThanPhap;
    public int pointChakra;
    public List<int> listSkillActive;
    public List<int> listBiThuatActive;
    public List<long> listEquipsActive;
    public List<int> listSkillByEquip;
    public Dictionary<int, int> listSkillAndvalues;
    public int cx;
    public int cy;
    public int state;
    public long idSkinDTUse;
    public long numberTheTay;
    // Read by the UeTho screens (TabUeTho, UeThoThongTin); DeTuPB carries none of them, so nothing
    // fills them yet.
    public int EvoStage;
    public Dictionary<ItemState, Dictionary<long, Struct_InfoItemSlot>> Items;
    public long healHpBonusPerBoss;
    public long healMpBonusPerBoss;
    public long healHpBoss;
    public long healMpBoss;
    public Dictionary<int, long> dicResPhys = new Dictionary<int, long>(); // Empty: DeTuPB carries no resistances of this kind.
    public Dictionary<int, int> LordAchieveBonus;
    // The disciple's skill trees, read by UeThoBoiDuong (its NhanThuat trees); DeTuPB carries no
    // tree, so nothing fills it yet.
    private DeTuInfo deTuInfo = new DeTuInfo();

    /// <summary>
    /// These four always read 0 and drop writes, so a Data_UeThoProperties built from this object
    /// gets 0 for HP and mana.
    /// </summary>
    public long currentHp {get {return 0;} set{}}
    public long maxHp {get {return 0;} set{}}
    public long currentMana {get {return 0;} set{}}
    public long maxMana {get {return 0;} set{}}

    /// <summary>
    /// Full build from a server message. Lists start empty so a missing field leaves an empty
    /// collection instead of null.
    /// </summary>
    public DeTuData(DeTuPB pb)
    {
        listChiSo = new Dictionary<int, long>();
        ListEffect = new Dictionary<int, int>();
        listNoiTai = new List<int>();
        listDesBuffMain = new List<string>();
        listSkillActive = new List<int>();
        listBiThuatActive = new List<int>();
        listEquipsActive = new List<long>();

        listSkillByEquip = new List<int>();
        listSkillAndvalues = new Dictionary<int, int>();


        id = pb.Id;
        playerId = pb.playerId;
        // DeTuPB carries no player name, normal-attack skill, flag or state.
        infoId = pb.infoId;
        characterId = pb.characterId;
        skinId = pb.skinId;
        quality = pb.Quality;
        star = pb.Star;
        classId = pb.classId;
        level = pb.Level;
        exp = pb.Exp;
        thamBayId = pb.thamBayId;
        timeCooldownDanhThuong = pb.timeCooldownDanhThuong;
        levelThucTinh = pb.levelThucTinh;
        pointDamage = pb.pointDamage;
        pointHp = pb.pointHp;
        pointThanPhap = pb.pointThanPhap;
        pointChakra = pb.pointChakra;
        numberTheTay = pb.numberTheTay;
        if (pb.listDesBuffs.Count > 0)
        {
            listDesBuffMain = new List<string>(pb.listDesBuffs);
        }

        if (pb.listHieuUngs.Count > 0)
        {
            ListEffect = new Dictionary<int, int>(pb.listHieuUngs);
        }

        if (pb.listBuffLevel50s.Count > 0)
        {
            listBuffLevel50 = new Dictionary<int, int>(pb.listBuffLevel50s);
        }

        if (pb.listThucTinhs.Count > 0)
        {
            listChiSoThucTinh = new Dictionary<int, int>(pb.listThucTinhs);
        }

        if (pb.listIdNoiTais != null)
        {
            listNoiTai = pb.listIdNoiTais.ToList();
        }

        // The stat map is keyed by stat id (PlayerStats), as GetChiSo and the UeTho screens read it.
        // Add throws on a duplicate key, but listChiSo is new here, so none can exist.
        if (pb.listChiSoes.Count > 0)
        {
            foreach (var kv in pb.listChiSoes)
            {
                listChiSo.Add(kv.Key, kv.Value);
            }
        }


        if (pb.listSkillActives != null)
        {
            listSkillActive = pb.listSkillActives.ToList();
        }
        else
        {
            // With no skill list, six empty slots (-1) are used here. UpdateData uses five in the
            // same case.
            listSkillActive.Add(-1);
            listSkillActive.Add(-1);
            listSkillActive.Add(-1);
            listSkillActive.Add(-1);
            listSkillActive.Add(-1);
            listSkillActive.Add(-1);
        }
    }

    /// <summary>
    /// Merges a newer message into this object in place. Fields not in pb are kept or reset case by
    /// case below.
    /// </summary>
    public void UpdateData(DeTuPB pb)
    {
        id = pb.Id;
        playerId = pb.playerId;
        // DeTuPB carries no player name, normal-attack skill, flag or state.
        infoId = pb.infoId;
        characterId = pb.characterId;
        skinId = pb.skinId;
        quality = pb.Quality;
        star = pb.Star;
        classId = pb.classId;
        level = pb.Level;
        exp = pb.Exp;
        thamBayId = pb.thamBayId;
        timeCooldownDanhThuong = pb.timeCooldownDanhThuong;
        levelThucTinh = pb.levelThucTinh;

        pointDamage = pb.pointDamage;
        pointHp = pb.pointHp;
        pointThanPhap = pb.pointThanPhap;
        pointChakra = pb.pointChakra;
        numberTheTay = pb.numberTheTay;
        if (pb.listChiSoes.Count > 0)
        {
            // Stats are merged key by key: keys from earlier builds stay unless the same stat id
            // comes again.
            if (listChiSo == null)
            {
                listChiSo = new Dictionary<int, long>();
            }
            foreach (var kv in pb.listChiSoes)
            {
                listChiSo[kv.Key] = kv.Value;
            }
        }

        if (pb.listDesBuffs.Count > 0)
        {
            listDesBuffMain = new List<string>(pb.listDesBuffs);
        }

        if (pb.listHieuUngs.Count > 0)
        {
            ListEffect = new Dictionary<int, int>(pb.listHieuUngs);
        }

        if (pb.listBuffLevel50s.Count > 0)
        {
            listBuffLevel50 = new Dictionary<int, int>(pb.listBuffLevel50s);
        }

        if (pb.listThucTinhs.Count > 0)
        {
            listChiSoThucTinh = new Dictionary<int, int>(pb.listThucTinhs);
        }

        if (pb.listIdNoiTais != null)
        {
            listNoiTai = pb.listIdNoiTais.ToList();
        }

        if (pb.listSkillActives != null)
        {
            listSkillActive = pb.listSkillActives.ToList();
        }
        else
        {
            // Clear then refill keeps the same list instance, so anyone holding it sees the reset.
            // Only five slots are used here.
            listSkillActive.Clear();
            listSkillActive.Add(-1);
            listSkillActive.Add(-1);
            listSkillActive.Add(-1);
            listSkillActive.Add(-1);
            listSkillActive.Add(-1);
        }

        if (pb.listBiThuatActives != null)
        {
            listBiThuatActive = pb.listBiThuatActives.ToList();
            if (listBiThuatActive != null)
            {
                for (int i = 0; i < listBiThuatActive.Count; i++)
                {
                    // Zero or negative ids are normalized to -1, the empty-slot marker used
                    // elsewhere.
                    if (listBiThuatActive[i] <= 0)
                    {
                        listBiThuatActive[i] = -1;
                    }
                }
            }
        }
        else
        {
            listBiThuatActive.Clear();
            listBiThuatActive.Add(-1);
            listBiThuatActive.Add(-1);
            listBiThuatActive.Add(-1);
        }

        if (pb.listSkillByTrangBis != null)
        {
            List<int> str = pb.listSkillByTrangBis.ToList();
            // An empty list keeps the old equip skills. Only a missing field clears them.
            if (str.Count > 0)
            {
                listSkillByEquip = str; // Only update when valid
            }
        }
        else { listSkillByEquip.Clear();  }

        if (pb.listEquips != null)
        {
            listEquipsActive = pb.listEquips.ToList();
        }
        else
        {
            // Reset to six -1 slots, making sure the list exists before Clear.
            if (listEquipsActive == null)
            {
                listEquipsActive = new List<long>();
            }

            listEquipsActive.Clear();
            listEquipsActive.Add(-1);
            listEquipsActive.Add(-1);
            listEquipsActive.Add(-1);
            listEquipsActive.Add(-1);
            listEquipsActive.Add(-1);
            listEquipsActive.Add(-1);
        }
    }

    /// <summary>
    /// Builds from a new message and fills the gaps from an earlier object. The fallbacks are
    /// applied last, so pb wins wherever it has a value. data must not be null.
    /// </summary>
    public DeTuData(DeTuPB pb, DeTuData data)
    {
        listChiSo = new Dictionary<int, long>();
        ListEffect = new Dictionary<int, int>();
        listNoiTai = new List<int>();
        listDesBuffMain = new List<string>();
        listSkillActive = new List<int>();
        listBiThuatActive = new List<int>();
        listEquipsActive = new List<long>();

        listSkillByEquip = new List<int>();


        listSkillAndvalues = new Dictionary<int, int>();

        id = pb.Id;
        playerId = pb.playerId;
        // DeTuPB carries no player name, normal-attack skill, flag or state.
        infoId = pb.infoId;
        characterId = pb.characterId;
        skinId = pb.skinId;
        quality = pb.Quality;
        star = pb.Star;
        classId = pb.classId;
        level = pb.Level;
        exp = pb.Exp;
        thamBayId = pb.thamBayId;
        timeCooldownDanhThuong = pb.timeCooldownDanhThuong;
        levelThucTinh = pb.levelThucTinh;

        pointDamage = pb.pointDamage;
        pointHp = pb.pointHp;
        pointThanPhap = pb.pointThanPhap;
        pointChakra = pb.pointChakra;

        if (pb.listDesBuffs.Count > 0)
        {
            listDesBuffMain = new List<string>(pb.listDesBuffs);
        }

        if (pb.listHieuUngs.Count > 0)
        {
            ListEffect = new Dictionary<int, int>(pb.listHieuUngs);
        }

        if (pb.listBuffLevel50s.Count > 0)
        {
            listBuffLevel50 = new Dictionary<int, int>(pb.listBuffLevel50s);
        }

        if (pb.listThucTinhs.Count > 0)
        {
            listChiSoThucTinh = new Dictionary<int, int>(pb.listThucTinhs);
        }

        if (pb.listIdNoiTais != null)
        {
            listNoiTai = pb.listIdNoiTais.ToList();
        }

        // The stat map is keyed by stat id (PlayerStats), as GetChiSo and the UeTho screens read it.
        // Add throws on a duplicate key, but listChiSo is new here, so none can exist.
        if (pb.listChiSoes.Count > 0)
        {
            foreach (var kv in pb.listChiSoes)
            {
                listChiSo.Add(kv.Key, kv.Value);
            }
        }

        if (pb.listSkillActives != null)
        {
            listSkillActive = pb.listSkillActives.ToList();
        }
        else
        {
            listSkillActive.Add(-1);
            listSkillActive.Add(-1);
            listSkillActive.Add(-1);
            listSkillActive.Add(-1);
            listSkillActive.Add(-1);
            listSkillActive.Add(-1);
        }

        if (pb.listSkillByTrangBis != null)
        {
            List<int> str = pb.listSkillByTrangBis.ToList();
            if (str.Count > 0)
            {
                listSkillByEquip = str; // Only update when valid
            }
        }

        if (pb.listEquips != null)
        {
            listEquipsActive = pb.listEquips.ToList();
        }
        else
        {
            if (listEquipsActive == null)
            {
                listEquipsActive = new List<long>();
            }

            listEquipsActive.Clear();
            listEquipsActive.Add(-1);
            listEquipsActive.Add(-1);
            listEquipsActive.Add(-1);
            listEquipsActive.Add(-1);
            listEquipsActive.Add(-1);
            listEquipsActive.Add(-1);
        }

        // Position and state come only with the spawn message (DeTuPB has neither).

        // Zero or negative counts as missing here, so the previous classId is kept.
        if (pb.classId <= 0)
        {
            classId = data.classId;
        }

        if (pb.listHieuUngs.Count == 0)
        {
            // These fallbacks share collection references with data rather than copying them.
            ListEffect = data.ListEffect;
        }

        if (pb.listBuffLevel50s.Count == 0)
        {
            listBuffLevel50 = data.listBuffLevel50;
        }

        if (pb.listThucTinhs.Count == 0)
        {
            listChiSoThucTinh = data.listChiSoThucTinh;
        }

        if (pb.listIdNoiTais == null)
        {
            listNoiTai = data.listNoiTai;
        }

        if (pb.listChiSoes.Count == 0)
        {
            listChiSo = data.listChiSo;
        }

        if (pb.listSkillActives == null)
        {
            listSkillActive = data.listSkillActive;
        }

        if (pb.listSkillByTrangBis == null)
        {
            listSkillByEquip = data.listSkillByEquip;
        }

        if (pb.listEquips == null)
        {
            listEquipsActive = data.listEquipsActive;
        }

        if (pb.thamBayId <= 0)
        {
            thamBayId = data.thamBayId;
        }
    }

    /// <summary>
    /// Sets listSkillAndvalues (slot -> skillId) and rebuilds listSkillActive in slot order.
    /// slotToSkillId keys 1..5 map to slots; values are skill ids (0 = empty).
    /// </summary>
    public void ApplyListSkillAndValue(Dictionary<int, int> slotToSkillId, int[] listSkillActivesLegacy = null)
    {
        listSkillAndvalues.Clear();

        if (slotToSkillId != null && slotToSkillId.Count > 0)
        {
            foreach (var kv in slotToSkillId.OrderBy(kv => kv.Key))
            {
                int sid = kv.Value;
                // 0 from the server means an empty slot and is stored as -1.
                if (sid == 0)
                {
                    sid = -1;
                }

                listSkillAndvalues[kv.Key] = sid;
            }

            // Keys outside 1..5 stay in the map but are ignored when the loop rebuilds
            // listSkillActive.
            RebuildListSkillActiveFromMap();
            return;
        }

        if (listSkillActivesLegacy != null && listSkillActivesLegacy.Length > 0)
        {
            ApplyListSkillAndValueFromArray(listSkillActivesLegacy);
            return;
        }

        // Do not touch listSkillActive — preserve existing combat loadout
    }

    /// <summary>
    /// Array index i becomes slot key i+1. listSkillActive is rebuilt to exactly five entries. For
    /// example, {7,0,9} gives [7,-1,9,-1,-1].
    /// </summary>
    public void ApplyListSkillAndValueFromArray(int[] skillIdsBySlot)
    {
        listSkillAndvalues.Clear();
        // -----------------------------
        // GUARD:
        // Client chỉ có tối đa 5 skill active, nhưng server có thể gửi mảng 6 phần tử
        // nếu dữ liệu từng được save dưới dạng listSkillActive 6 slot.
        // Tuyệt đối KHÔNG dùng index [5] nếu length < 6.
        // -----------------------------
        int safeLength = Mathf.Min(5, skillIdsBySlot != null ? skillIdsBySlot.Length : 0);
        for (int i = 0; i < safeLength; i++)
        {
            int sid = skillIdsBySlot[i];
            if (sid == 0)
            {
                sid = -1;
            }

            listSkillAndvalues[i + 1] = sid;
        }

        List<int> listSkillAction = new List<int>();
        for (int i = 1; i <= 5; i++)
        {
            if (listSkillAndvalues.TryGetValue(i, out var fv))
            {
                listSkillAction.Add(fv);
            }
            else
            {
                listSkillAction.Add(-1);
            }
        }

        listSkillActive = listSkillAction.ToList();
    }

    /// <summary>
    /// Always produces five entries from map keys 1..5, with -1 where a key is missing.
    /// </summary>
    public void RebuildListSkillActiveFromMap()
    {
        List<int> listSkillAction = new List<int>();

        // This allocation is overwritten below, so it only matters if the loop throws.
        if (listSkillActive == null)
        {
            listSkillActive = new List<int>();
        }

        for (int i = 1; i <= 5; i++)
        {
            if (listSkillAndvalues.TryGetValue(i, out var fv))
            {
                listSkillAction.Add(fv);
            }
            else
            {
                listSkillAction.Add(-1);
            }
        }

        listSkillActive = listSkillAction.ToList();
    }

    /// <summary>
    /// Returns a zero-based slot: map key 1 gives slot 0. The lowest matching key wins if a skill
    /// appears twice. Ids of 0 or below never match, so empty slots (-1) are never reported.
    /// </summary>
    public bool TryGetSkillSlot(int skillId, out int slot)
    {
        slot = -1;
        if (skillId <= 0)
        {
            return false;
        }

        if (listSkillAndvalues.TryGetValue(1, out var f1) && f1 == skillId)
        {
            slot = 0;
            return true;
        }

        if (listSkillAndvalues.TryGetValue(2, out var f2) && f2 == skillId)
        {
            slot = 1;
            return true;
        }

        if (listSkillAndvalues.TryGetValue(3, out var f3) && f3 == skillId)
        {
            slot = 2;
            return true;
        }

        if (listSkillAndvalues.TryGetValue(4, out var f4) && f4 == skillId)
        {
            slot = 3;
            return true;
        }

        if (listSkillAndvalues.TryGetValue(5, out var f5) && f5 == skillId)
        {
            slot = 4;
            return true;
        }

        return false;
    }

    public bool HasSkillId(int skillId)
    {
        return TryGetSkillSlot(skillId, out _);
    }

    public DeTuInfo GetDeTuInfo()
    {
        return deTuInfo;
    }

    /// <summary>
    /// Spawn message constructor. The spawn message carries no stats, points or skill/equip lists, so
    /// listChiSo stays empty and the skill and equip lists get their empty (-1) slots.
    /// </summary>
    public DeTuData(DeTuDataSpawnPB pb)
    {
        listChiSo = new Dictionary<int, long>();
        ListEffect = new Dictionary<int, int>();
        listNoiTai = new List<int>();
        listDesBuffMain = new List<string>();
        listSkillActive = new List<int>();
        listEquipsActive = new List<long>();

        listBiThuatActive = new List<int>();
        listSkillByEquip = new List<int>();
        listSkillAndvalues = new Dictionary<int, int>();

        id = pb.Id;
        playerId = pb.playerId;
        infoId = pb.infoId;
        characterId = pb.characterId;
        skinId = pb.skinId;
        quality = pb.Quality;
        star = pb.Star;
        classId = pb.classId;
        level = pb.Level;
        thamBayId = pb.thamBayId;
        timeCooldownDanhThuong = pb.timeCooldownDanhThuong;
        flagId = pb.flagId;
        cx = pb.Cx;
        cy = pb.Cy;
        state = pb.State;

        if (pb.listHieuUngs.Count > 0)
        {
            ListEffect = new Dictionary<int, int>(pb.listHieuUngs);
        }

        listSkillActive.Add(-1);
        listSkillActive.Add(-1);
        listSkillActive.Add(-1);
        listSkillActive.Add(-1);
        listSkillActive.Add(-1);
        listSkillActive.Add(-1);

        if (listEquipsActive == null)
        {
            listEquipsActive = new List<long>();
        }

        listEquipsActive.Clear();
        listEquipsActive.Add(-1);
        listEquipsActive.Add(-1);
        listEquipsActive.Add(-1);
        listEquipsActive.Add(-1);
        listEquipsActive.Add(-1);
        listEquipsActive.Add(-1);
    }

    /// <summary>
    /// An absent stat reads as 0. listChiSo is keyed by stat id on every path.
    /// </summary>
    public long GetChiSo(PlayerStats type)
    {
        if (listChiSo.ContainsKey((int)type))
        {
            return listChiSo[(int)type];
        }
        return 0;
    }

    /// <summary>
    /// Item id (ItemInfo id) of the disciple's item of this kind kept under state in Items; 0 when
    /// there is none.
    /// </summary>
    public int GetItemDetu(ItemState state, ProtoBuf.ItemType type)
    {
        if (Items == null || !Items.TryGetValue(state, out var slots)) return 0;
        foreach (var slot in slots.Values)
        {
            if (slot.ItemInfo != null && slot.Type == type) return (int)slot.IdInfo;
        }
        return 0;
    }

    /// <summary>
    /// The items the disciple has equipped (its TRANG_BI_DE_TU slots).
    /// </summary>
    public List<Struct_InfoItemSlot> ListItemTrangBi => Items != null && Items.TryGetValue(ItemState.TRANG_BI_DE_TU, out var slots) ? new List<Struct_InfoItemSlot>(slots.Values) : new List<Struct_InfoItemSlot>();
    /// <summary>
    /// The disciple's icon resource path (its model's URL_IconThuong) with suffix appended.
    /// </summary>
    public string IconUeTho(string suffix)
    {
        return ItemModelData.GetAllSO()[infoId].URL_IconThuong + suffix;
    }
}

/// <summary>
/// A disciple's further info: its skill trees.
/// </summary>
public class DeTuInfo
{
    public List<TreeSkilData> treeSkilDatas = new List<TreeSkilData>();
}

/// <summary>
/// Cooldown record for one skill slot. timeCanUse is when the skill becomes usable again. Its time
/// unit is set by the code that fills it.
/// </summary>
public class CooldownSkillModel
{
    public int slot;
    public int idSkill;
    public long timeCanUse;
    public int manaCost;
}
