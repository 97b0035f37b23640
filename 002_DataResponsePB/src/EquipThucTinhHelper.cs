/*
 * Loads the level-keyed ThucTinh config list once from a JSON asset, sorted by level, and checks
 * an EquipData against it. It answers whether the equip may take another ThucTinh action and what
 * a config's item cost is, and it builds rich-text lines for the buff pools and the equip's
 * current slots. Every lookup goes through GetConfigs, so the cached list is the shared state; a
 * null or failed load leaves the cache null and is retried on the next call.
 * BuildAllMilestoneBuffText also writes thucTinhlengthBonus back onto the equip while building its
 * text, then reads it again in the same pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataResponsePB;
using TMPro;
using UnityEngine;

/// <summary>
/// One config entry per level: itemRequire is the cost string read by ParseItemRequire, and
/// probThucTinhInfoList is the buff pool for that level.
/// </summary>
public class EquipThucTinhInfoJson
{
    public int level;
    public string itemRequire;
    public int rate;
    public List<ProbThucTinhInfoJson> probThucTinhInfoList;
}

/// <summary>
/// One pool entry: typeBuff is cast to TypeBuff for its description, and valueBuff lists the values
/// it can take; display code reads its first, last, min and max elements and the index of a value
/// in it.
/// </summary>
public class ProbThucTinhInfoJson
{
    public int typeBuff;
    public int[] valueBuff;
}

public static class EquipThucTinhHelper
{
    /// <summary>
    /// Shared cache of the sorted configs; null means not loaded yet or the last load failed, while
    /// an empty list is kept and never reloaded.
    /// </summary>
    private static List<EquipThucTinhInfoJson> _cache;

    public static List<EquipThucTinhInfoJson> GetConfigs()
    {
        if (_cache != null) return _cache;
        try
        {
            _cache = DataManager.GetJsonData<List<EquipThucTinhInfoJson>>(
                AssetNameBundleDefine.EQUIP_THUC_TINH_INFO_JSON);
            // Sorting by level lets BuildAllMilestoneBuffText stop at the first level above the
            // one achieved.
            _cache = _cache?.OrderBy(c => c.level).ToList();
            if (_cache == null || _cache.Count == 0)
                Debug.LogWarning("[EquipThucTinh] Không tìm thấy config trong EquipThucTinhInfo.json");
        }
        catch (Exception ex)
        {
            Debug.LogError($"[EquipThucTinh] Load config lỗi: {ex.Message}");
            // Leaving the cache null makes the next GetConfigs call try the load again instead of
            // keeping the failure.
            _cache = null;
        }

        return _cache;
    }

    public static EquipThucTinhInfoJson GetConfig(int milestoneLevel)
    {
        var configs = GetConfigs();
        if (configs == null) return null;
        // First entry with exactly this level; null when none matches or the configs failed to
        // load.
        return configs.FirstOrDefault(c => c.level == milestoneLevel);
    }

    public static bool IsThucTinhEligibleType(EquipData equip)
    {
        if (equip == null || equip.configEquipInfo == null) return false;

        var typeEquip = (TypeEquip)equip.configEquipInfo.typeObject;
        return typeEquip == TypeEquip.VU_KHI ||
               typeEquip == TypeEquip.AO ||
               typeEquip == TypeEquip.EQUIP_FISHING_ROD;
    }

    public static bool CanThucTinhEquip(EquipData equip)
    {
        if (!IsThucTinhEligibleType(equip)) return false;
        // Milestone level 0 has no config to check against, so no action is allowed.
        if (equip.thucTinhMilestoneLevel == 0) return false;

        var config = GetConfig(equip.thucTinhMilestoneLevel);
        if (config == null || config.probThucTinhInfoList == null || config.probThucTinhInfoList.Count == 0)
            return false;

        // Rarity 0 falls back to COMMON; an unset LienStar falls back to the rarity capped at
        // MAX_STAR, which gives a daily limit of 1 whenever the cap is not hit.
        var resolvedRarity = equip.thucTinhRarity == 0
            ? (int)Rarity.COMMON
            : equip.thucTinhRarity;
        var starLien = equip.thucTinhLienStar == 0
            ? Mathf.Min(resolvedRarity, ConfigGame.MAX_STAR)
            : equip.thucTinhLienStar;
        // Example: rarity 5 and LienStar 3 give 5 - 3 + 1 = 3 actions per day; the clamp keeps the
        // result between 1 and the rarity, so LienStar 7 gives -1, raised to 1.
        var dailyLimit = Mathf.Clamp(resolvedRarity - starLien + 1, 1, Mathf.Max(1, resolvedRarity));
        var itemType = equip.configEquipInfo != null ? equip.configEquipInfo.itemType : 0;
        // Only the four DevilFruit item types may hold several options, up to the daily limit;
        // every other item holds one.
        var optionLimit = itemType == (int)ItemType.DevilFruit_Sea
                          || itemType == (int)ItemType.DevilFruit_Land_Zoan
                          || itemType == (int)ItemType.DevilFruit_Land_Logia
                          || itemType == (int)ItemType.DevilFruit_Land_Paramecia
            ? dailyLimit
            : 1;
        var remainByDailyLimit = Mathf.Max(0, dailyLimit - equip.thucTinhEnchantCountToday);

        // With CanHuyNhuy set, the option count is ignored: the equip needs a current level above
        // 0 and at least one action left today.
        if (equip.thucTinhCanHuyNhuy)
        {
            if (equip.thucTinhCurrentLevel <= 0) return false;
            if (remainByDailyLimit <= 0) return false;
            return true;
        }

        var totalOptions = equip.thucTinhSlotType.Count;
        // With no options yet the answer is true whatever the day's count; otherwise both the
        // option cap and the remaining count must leave room. Example: daily limit 3 with one
        // action used leaves 2; a DevilFruit with one option passes 1 < 3 and 2 > 1, with two
        // options 2 > 2 fails, and a non-DevilFruit with one option fails 1 < 1.
        return totalOptions == 0 || (totalOptions < optionLimit && remainByDailyLimit > totalOptions);
    }

    /// <summary>
    /// Reads 'id-quantity' pairs joined by '#', so "101-5#202-10" gives {101: 5, 202: 10}. Blank
    /// parts, parts without '-' and parts whose numbers do not parse are skipped, anything after a
    /// second '-' is ignored, and a repeated id keeps its last quantity; null or blank input gives
    /// an empty map.
    /// </summary>
    public static Dictionary<int, long> ParseItemRequire(string itemRequire)
    {
        var dict = new Dictionary<int, long>();
        if (string.IsNullOrWhiteSpace(itemRequire)) return dict;

        var parts = itemRequire.Split('#');
        foreach (var part in parts)
        {
            var trimmed = part.Trim();
            if (string.IsNullOrEmpty(trimmed)) continue;

            var sub = trimmed.Split('-');
            if (sub.Length < 2) continue;

            if (int.TryParse(sub[0].Trim(), out var itemId) && long.TryParse(sub[1].Trim(), out var quantity))
                dict[itemId] = quantity;
        }

        return dict;
    }

    /// <summary>
    /// Lists every pool entry as 'description: values' with the values joined by ' - ', so [1, 2,
    /// 3] reads '...: 1 - 2 - 3'; a null value array leaves the part after the colon empty, and no
    /// pool gives an empty string.
    /// </summary>
    public static string BuildBuffPoolText(EquipThucTinhInfoJson config)
    {
        if (config == null || config.probThucTinhInfoList == null || config.probThucTinhInfoList.Count == 0)
            return "";

        var lines = new List<string>();
        foreach (var prob in config.probThucTinhInfoList)
        {
            var typeName = ((TypeBuff)prob.typeBuff).GetDescription();
            var values = string.Join(" - ", prob.valueBuff ?? Array.Empty<int>());
            lines.Add($"{typeName}: {values}");
        }

        return string.Join("\n", lines);
    }

    /// <summary>
    /// Rolls one value per pool entry with a uniform random index (the int overload of Random.Range
    /// excludes its upper bound, so indexes 0 to Length - 1 can come up); entries without values
    /// are skipped, so the list can be shorter than the pool.
    /// </summary>
    public static List<(int typeBuff, int rolledValue)> GetBuffPoolOptions(EquipThucTinhInfoJson config)
    {
        var options = new List<(int typeBuff, int rolledValue)>();
        if (config == null || config.probThucTinhInfoList == null)
            return options;

        foreach (var prob in config.probThucTinhInfoList)
        {
            if (prob.valueBuff == null || prob.valueBuff.Length == 0)
                continue;

            var rolledIndex = UnityEngine.Random.Range(0, prob.valueBuff.Length);
            options.Add((prob.typeBuff, prob.valueBuff[rolledIndex]));
        }

        return options;
    }

    /// <summary>
    /// One line per filled slot as 'description: value/heSo', walking only as many slots as both
    /// the type and value lists hold.
    /// </summary>
    public static string BuildCurrentBuffText(EquipData equip, int milestoneLevel)
    {
        var config = GetConfig(milestoneLevel);
        if (config == null || equip == null || equip.thucTinhSlotType == null || equip.thucTinhSlotType.Count == 0)
            return "";

        var lines = new List<string>();
        var count = Mathf.Min(equip.thucTinhSlotType.Count, equip.thucTinhSlotValue.Count);
        for (var i = 0; i < count; i++)
        {
            var type = equip.thucTinhSlotType[i];
            var value = equip.thucTinhSlotValue[i];

            TypeBuff typeBuff;
            int heSo;

            // When a lock exists at this index it decides the buff type and heSo, and a null lock
            // or one with typeBuff 0 or below hides the slot.
            if (equip.thucTinhLocks != null && i < equip.thucTinhLocks.Count)
            {
                var lockInfo = equip.thucTinhLocks[i];
                if (lockInfo == null || lockInfo.typeBuff <= 0)
                    continue;

                typeBuff = (TypeBuff)lockInfo.typeBuff;
                heSo = lockInfo.heSo;
            }
            else
            {
                // Without a lock, undefined buff types are hidden and heSo is the smallest pool
                // value for that type in this milestone's config, or 0 when the type is not in the
                // pool.
                if (!Enum.IsDefined(typeof(TypeBuff), type))
                    continue;

                typeBuff = (TypeBuff)type;
                heSo = config.probThucTinhInfoList?.FirstOrDefault(p => p.typeBuff == type)?.valueBuff?.Min() ?? 0;
            }

            var typeName = typeBuff.GetDescription();
            lines.Add($"{typeName}: {value}/{heSo}");
        }

        return string.Join("\n", lines);
    }

    public static string BuildAllMilestoneBuffText(EquipData equip)
    {
        var configs = GetConfigs();
        if (configs == null || configs.Count == 0 || equip == null) return "";
        // No milestone reached yet gives a single grey message instead of any pool.
        if (equip.thucTinhMaxLevelAchieved == 0) return "<color=#AAAAAA>Chưa thứckhảm cấp độ nào đạt tiêu chuẩn</color>";

        var lines = new List<string>();
        foreach (var config in configs)
        {
            if (config.probThucTinhInfoList == null || config.probThucTinhInfoList.Count == 0) continue;
            // Relies on GetConfigs sorting by level: once one level passes the highest achieved,
            // every later one does too.
            if (config.level > equip.thucTinhMaxLevelAchieved) break;

            // Only the config at the equip's current milestone gets slot values, lock markers and
            // the bonus figure; the others show plain ranges.
            var isCurrent = config.level == equip.thucTinhMilestoneLevel;
            var currentMap = new Dictionary<int, int>();

            var lockValues = new HashSet<int>();
            if (isCurrent && equip.thucTinhSlotType != null && equip.thucTinhLocks != null)
            {
                var slotMap = new Dictionary<int, int>();
                // Maps buff type to slot value; a later slot of the same type overwrites an
                // earlier one.
                for (var i = 0; i < equip.thucTinhSlotType.Count; i++)
                {
                    var type = equip.thucTinhSlotType[i];
                    var value = equip.thucTinhSlotValue[i];
                    if (Enum.IsDefined(typeof(TypeBuff), type))
                        slotMap[type] = value;
                }

                var lockedEntries = equip.thucTinhLocks
                    .Where(lk => lk != null && lk.typeBuff > 0)
                    .Distinct()
                    .ToList();

                // Only locked types that also sit in a slot are shown as current values and
                // collected into lockValues, and the set keeps equal values once.
                foreach (var lk in lockedEntries)
                {
                    if (slotMap.TryGetValue(lk.typeBuff, out var valueToDisplay))
                    {
                        currentMap[lk.typeBuff] = valueToDisplay;
                        lockValues.Add(valueToDisplay);
                    }
                }

                // A pool entry's rate is the 1-based position of the slot value in its value list
                // over the list length: values [5, 10, 15, 20] with slot value 15 give 3 / 4 =
                // 0.75. Types without a slot, or values not in the list, give 0 and are dropped;
                // the rest are sorted highest first.
                var slotRates = config.probThucTinhInfoList.Select(p =>
                {
                    if (!slotMap.TryGetValue(p.typeBuff, out var val) || p.valueBuff == null)
                        return 0f;

                    var idx = Array.IndexOf(p.valueBuff, val);
                    return idx >= 0 ? (float)(idx + 1) / p.valueBuff.Length : 0f;
                })
                .Where(r => r > 0f)
                .OrderByDescending(r => r)
                .ToList();

                // totalMin scales every rate by MIN_BUFF_EQUIP; totalMax takes only the two
                // highest rates times a multiplier of 2, or 4 once the locked entries are at least
                // as many as the pool entries. Example: rates 0.75 and 0.5 with multiplier 2 give
                // totalMax = 2.5.
                var totalMin = slotRates.Sum(rate => rate * ConfigGame.MIN_BUFF_EQUIP);
                var critMultiplier = (lockedEntries.Count < config.probThucTinhInfoList.Count) ? 2f : 4f;
                var totalMax = slotRates.Take(2).Sum(rate => rate * critMultiplier);

                // The bonus is totalMax - totalMin capped by what is left below MAX_BUFF_EQUIP,
                // and 0 when nothing is left. It is stored on the equip and read below; when the
                // slot or lock list is null this block does not run and the value stored earlier
                // is what gets shown.
                var remainingBonus = ConfigGame.MAX_BUFF_EQUIP - totalMin;
                var actualBonus = (remainingBonus > 0f)
                    ? Mathf.Min(totalMax - totalMin, remainingBonus)
                    : 0f;
                equip.thucTinhlengthBonus = actualBonus;
            }

            var buffLines = new List<string>();
            foreach (var prob in config.probThucTinhInfoList)
            {
                if (prob.valueBuff == null || prob.valueBuff.Length == 0) continue;
                var typeName = ((TypeBuff)prob.typeBuff).GetDescription();

                var displayValue = 0;
                var hasLock = false;
                if (isCurrent)
                {
                    hasLock = currentMap.TryGetValue(prob.typeBuff, out displayValue);
                }

                // A locked current type shows 'value/max' in bold white; any other type shows the
                // first and last array elements as its range.
                var rangeStr = hasLock
                    ? $"<color=#FFFFFF><b>{displayValue}/{prob.valueBuff.Max()}</b></color>"
                    : $"{prob.valueBuff[0]} - {prob.valueBuff[prob.valueBuff.Length - 1]}";

                // Only the level 1 config appends a percent sign to its buff lines.
                var isLevelText = config.level == 1;
                buffLines.Add($"• {typeName}: {rangeStr}{(isLevelText ? "%" : "")}");
            }

            if (isCurrent)
            {
                lines.Add("<color=#D4AF37><b>-=> ✨ THÔNG LINH CẤP ĐỘ ĐẶC BIỆT ✨ <=-</b></color>");
                if (lockValues.Count > 0)
                {
                    // Each locked value is split greedily into 50, 25, 10, 5 and 1: 37 becomes [25
                    // + 10 + 1 + 1], and 0 gives [].
                    var sortedVals = lockValues.OrderBy(v => v).ToList();
                    var decomposed = new List<string>();
                    foreach (var val in sortedVals)
                    {
                        var decomp = new List<int>();
                        var v = val;
                        foreach (var d in new[] { 50, 25, 10, 5, 1 })
                        {
                            while (v >= d)
                            {
                                decomp.Add(d);
                                v -= d;
                            }
                        }

                        decomposed.Add($"[{string.Join(" + ", decomp)}]");
                    }

                    lines.Add($"<color=#FFD700>★ Ô Khóa Đã Mở: {string.Join(", ", decomposed)}</color>");
                }

                if (equip.thucTinhlengthBonus > 0f)
                {
                    // The bonus is shown as a percent with at most two decimals: 0.1234 becomes
                    // 1234 / 100 = 12.34.
                    var percent = (Mathf.Round(equip.thucTinhlengthBonus * 10000f) / 100f).ToString("0.##");
                    lines.Add($"<color=#FFD700>v</color>");
                    lines.Add($"<color=#FFD700>✨ Giá trị Thứckhảm sẽ lấp đầy tối đa lên đến <color=#00FF00><b>{percent}%</b></color>, </color>");
                }

                lines.Add("<color=#D4AF37>Chỉ số đột phá tuyệt đỉnh:</color>");
            }
            else
            {
                var levelName = GetThucTinhLevelName(config.level);
                lines.Add($"<color=#FFD700><b>Thứckhảm cấp {config.level}: {levelName}</b></color>");
            }

            foreach (var bl in buffLines)
            {
                lines.Add(bl);
            }

            // A blank line separates levels; the final Trim removes the trailing one.
            lines.Add("");
        }

        return string.Join("\n", lines).Trim();
    }

    /// <summary>
    /// Lists every config level with its material lines, each coloured by whether the inventory
    /// count covers the requirement, plus a success line for levels the equip has reached; that
    /// line appears only for levels that have an itemRequire string.
    /// </summary>
    public static string BuildAllThucTinhText(EquipData equip)
    {
        var configs = GetConfigs();
        if (configs == null || configs.Count == 0) return "";

        var lines = new List<string>();
        foreach (var config in configs)
        {
            var levelName = GetThucTinhLevelName(config.level);
            lines.Add($"<color=#FFD700><b>Thứckhảm cấp {config.level}: {levelName}</b></color>");

            if (!string.IsNullOrEmpty(config.itemRequire))
            {
                var itemDict = ParseItemRequire(config.itemRequire);
                foreach (var kvp in itemDict)
                {
                    var itemId = kvp.Key;
                    var required = kvp.Value;
                    // Counts come from the global inventory, so GameManager.Instance and its
                    // inventory must exist before this runs.
                    var current = GameManager.Instance._myInventory.LaySoLuongVatPham(itemId);
                    var itemName = ItemHelper.GetItemNameById(itemId);
                    var uiColor = GetMatColor((long)current, required);
                    var colorStr = $"#{ColorUtility.ToHtmlStringRGB(uiColor)}";
                    lines.Add($"<color={colorStr}>{itemName}: {current}/{required}</color>");
                }

                // A null equip makes this lifted comparison false, so no success line is added.
                if (equip?.thucTinhMaxLevelAchieved >= config.level)
                {
                    lines.Add("<color=#2ECC71>★ Đã Thứckhảm Thành Công ★</color>");
                    continue;
                }
            }
        }

        return string.Join("\n", lines).Trim();
    }

    /// <summary>
    /// Colour of a material count: green when the count covers the requirement, red otherwise.
    /// </summary>
    public static Color GetMatColor(long current, long require)
    {
        return current >= require ? Color.green : Color.red;
    }

    /// <summary>
    /// Writes the requirement line into target, with both counts formatted through
    /// ConvertMoneyUnitMoney and coloured by GetMatColor.
    /// </summary>
    public static void SetupReqText(TMP_Text target, long current, long require)
    {
        var uiColor = GetMatColor(current, require);
        var colorHex = $"#{ColorUtility.ToHtmlStringRGB(uiColor)}";
        target.text =
            $"Yêu cầu nguyên liệu: <color={colorHex}>{Utils.ConvertMoneyUnitMoney(current)}/{Utils.ConvertMoneyUnitMoney(require)}</color>";
    }
}
