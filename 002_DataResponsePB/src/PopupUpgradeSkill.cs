/*
 * Defines row shapes for the skill, BiThuat, unlock and item-mix tables, and the PopupUpgradeSkill
 * popup that shows one skill's details and sends upgrade requests. Show(int) points the popup at a
 * slot of GameManager.Instance.listSkill, and ShowBiThuat points it at a BiThuatInfoJson entry;
 * isNhanThuat records which. SetupMoTa and SetupMoTaBiThuat are registered with uiManager in Init.
 * They ignore calls whose mode or skill id differ from what Show stored, and otherwise keep the
 * properties in curkillProperties. ReplaceSkillPlaceholders fills the @F0@-style slots in
 * descriptions from BuildPlaceholderValues. Button handlers act on the ids and properties these
 * calls leave behind.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using TMPro;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

/// <summary>
/// A row of the skill description table in SkillMoTa_json. BuildLineMoTaData keeps the rows whose
/// id and index match a skill's IdSkill and LevelSkill, and reads their type.
/// </summary>
[Serializable]
public class MotaSkillJson
{
    /// <summary>
    /// Matched against SkillProperties.IdSkill.
    /// </summary>
    public int id;
    /// <summary>
    /// Matched against SkillProperties.LevelSkill, so only rows for the skill's current level are
    /// kept.
    /// </summary>
    public int index;
    public int idCharacter;
    /// <summary>
    /// Copied into the third column of each line that BuildLineMoTaData returns.
    /// </summary>
    public int type;
    public string name;
    public string MoTa;
    public string[] LineMoTa;
    public int idClass;
    public MotaSkillType motaSkillType;
}

/// <summary>
/// An entry of uiManager.biThuatInfoJson, looked up by id. The popup title comes from name, and the
/// description template comes from MoTa.
/// </summary>
[Serializable]
public class BiThuatInfoJson
{
    public int id;
    public int type;
    public string name;
    public string MoTa;
    public string[] LineMoTa;
    public int[] TypeData;
    /// <summary>
    /// Whether the entry is in play; UiBiThuat builds icons only for active entries.
    /// </summary>
    public bool isActive;
}

/// <summary>
/// Unlock and upgrade data for one BiThuat. BuildBiThuatUpgradeCostText and
/// ResolveBiThuatUpgradeBookName read quality, priceMerge and idSachNangCap.
/// </summary>
[Serializable]
public class UnlockBiThuatJson
{
    public int biThuatId;
    public int sachMoId;
    public int manhSachMoId;
    /// <summary>
    /// Chooses the book item id in GetNoiTaiUpgradeBookId: one id at or above
    /// Const.QUALITY_BI_THUAT_3, another below it.
    /// </summary>
    public int quality;
    public int typeMerge;
    /// <summary>
    /// Number of that book item required for the upgrade, compared with the number the player owns.
    /// </summary>
    public int priceMerge;
    /// <summary>
    /// Item id matched against the first source and first target of each ItemMixConfigJson entry,
    /// and then looked up for its name.
    /// </summary>
    public int idSachNangCap;
    public int biThuatRequire;
}

/// <summary>
/// One item-mix recipe: the source and target items, as (item id, count) pairs.
/// </summary>
[Serializable]
public class ItemMixConfigJson
{
    /// <summary>
    /// ResolveBiThuatUpgradeBookName reads only the first pair of each list, so every entry needs
    /// at least one pair in both lists or the indexing throws.
    /// </summary>
    public List<Tuple<long, long>> KeySource;
    public List<Tuple<long, long>> KeyTarget;
}

/// <summary>
/// A special-skill row whose infoBuff string is parsed into per-level InfoBuff objects as soon as
/// it is assigned. This includes the case where Json.NET fills the row through the setter.
/// </summary>
[Serializable]
public class SkillDacBiet_Json
{
    public int id;
    /// <summary>
    /// Every assignment reparses the string; assigning null or empty text leaves mapBuffByLevel as
    /// it was.
    /// </summary>
    public string infoBuff
    {
        get
        {
            return _infoBuff;
        }
        set
        {
            _infoBuff = value;
            LoadMapBuff();
        }
    }
    /// <summary>
    /// Backing field; writing it directly skips the parse.
    /// </summary>
    string _infoBuff;
    /// <summary>
    /// One InfoBuff per level, in the order the levels appear in the string; index 0 is the first
    /// level.
    /// </summary>
    public List<InfoBuff> mapBuffByLevel;

    /// <summary>
    /// The error log prints id, which holds a value only if it was assigned before infoBuff.
    /// Json.NET assigns members in the order they appear in the JSON text, so a row that lists id
    /// after infoBuff logs 0.
    /// </summary>
    private void LoadMapBuff()
    {
        if (!string.IsNullOrEmpty(_infoBuff))
        {
            // The list is replaced before parsing. After a failure in the string-array format it
            // holds the levels read before the error. In the object format the assignment below
            // never happens, so it stays empty.
            mapBuffByLevel=new List<InfoBuff>();
            try
            {
                // Two accepted formats. A '[' with no '{' means nested string arrays, one inner
                // array per level, with "slot:value" entries. Anything else is handed to Json.NET
                // as a list of InfoBuff objects.
                if (_infoBuff.Contains("[") && !_infoBuff.Contains("{"))
                {
                    // For example, [["0:120","3:5"],["0:150"]] gives two levels: the first with A0
                    // "120" and A3 "5", the second with only A0 "150" set.
                    List<List<string>> listInfo = JsonConvert.DeserializeObject<List<List<string>>>(_infoBuff);
                    for (int i = 0; i < listInfo.Count; i++)
                    {
                        InfoBuff infoBuff = new InfoBuff();
                        for (int j = 0; j < listInfo[i].Count; j++)
                        {
                            // An entry with no colon leaves both strings unset, matches no case
                            // below and is skipped.
                            string key = "";
                            string value="";
                            // Splits at the first colon only, so "2:a:b" gives key "2" and value
                            // "a:b".
                            for (int k = 0; k < listInfo[i][j].Length; k++)
                            {
                                if (listInfo[i][j][k] == ':')
                                {
                                    key = listInfo[i][j].Substring(0,k);
                                    value = listInfo[i][j].Substring(k+1);
                                    break;
                                }
                            }
                            // Keys outside "0" to "7" are dropped, including keys with spaces such
                            // as " 1". A key repeated within one level keeps its last value.
                            switch (key)
                            {
                                case "0":
                                    infoBuff.A0 = value;
                                    break;
                                case "1":
                                    infoBuff.A1 = value;
                                    break;
                                case "2":
                                    infoBuff.A2 = value;
                                    break;
                                case "3":
                                    infoBuff.A3 = value;
                                    break;
                                case "4":
                                    infoBuff.A4 = value;
                                    break;
                                case "5":
                                    infoBuff.A5 = value;
                                    break;
                                case "6":
                                    infoBuff.A6 = value;
                                    break;
                                case "7":
                                    infoBuff.A7 = value;
                                    break;
                            }
                        }
                        // Each inner array adds a level even if all its entries were dropped, so
                        // level positions follow the array positions.
                        mapBuffByLevel.Add(infoBuff);
                    }
                }
                else
                {
                    // In the object format, each JSON object maps straight onto InfoBuff's
                    // members.
                    mapBuffByLevel=JsonConvert.DeserializeObject<List<InfoBuff>>(_infoBuff);
                }
            }
            catch (Exception e)
            {
                // The exception is logged and swallowed, so the caller gets the row with whatever
                // mapBuffByLevel holds at that point.
                Debug.LogError($"ID: {id} Has Error {e.Message} {e.StackTrace}");
            }
        }
    }
}

/// <summary>
/// Popup for one skill's details. With isNhanThuat true it shows the skill in a slot of the
/// player's skill list and upgrades it with UPDATE_SKILL. Otherwise it shows a BiThuat entry, sends
/// UNLOCK_SKILL and can hand that entry to the assignment popup. Both modes share the labels and
/// curkillProperties, so each Show path first sets the mode and clears curkillProperties.
/// </summary>
public class PopupUpgradeSkill : PopupBase
{
    
    [SerializeField] private int curentSkillId;
    /// <summary>
    /// Id of the BiThuat entry ShowBiThuat opened. SetupMoTaBiThuat accepts only properties with
    /// this IdSkill, and OnClick_UpgradBiThuat sends it.
    /// </summary>
    [SerializeField] private int curentBiThuatId;
    /// <summary>
    /// Id of the skill in the chosen slot, or -1 when the slot index is past the end of the list;
    /// OnClick_UpgradeSkill sends it.
    /// </summary>
    [SerializeField] private int currentIdSKill;
    /// <summary>
    /// The same asset is deserialized as MotaSkillJson rows in BuildLineMoTaData and as
    /// SkillDacBiet_Json rows in GetListSkillDacBietJson, each time either is needed.
    /// </summary>
    [SerializeField] private TextAsset SkillMoTa_json;
    /// <summary>
    /// Parsed again on every ResolveBiThuatUpgradeBookName call.
    /// </summary>
    [SerializeField] private TextAsset ItemMixConfig_json;

    private List<SkillDacBiet_Json> skillDacBiet_json;
    [SerializeField] private Image IconSkill;
    /// <summary>
    /// SetupMoTa and SetupMoTaBiThuat write LevelSkill here; ShowBiThuat blanks it first.
    /// </summary>
    [SerializeField] private TextMeshProUGUI txtLevel;
    [SerializeField] private TextMeshProUGUI txtSkillName;
    /// <summary>
    /// This label and the two below are written only by SetupMoTa, so in BiThuat mode they keep
    /// what they last showed.
    /// </summary>
    [SerializeField] private TextMeshProUGUI txtLevelRq;
    [SerializeField] private TextMeshProUGUI txtCoolDown;
    [SerializeField] private TextMeshProUGUI txtTieuHao;
    /// <summary>
    /// Written by ConvertMota for BiThuat entries and blanked by ShowBiThuat; SetupMoTa leaves it
    /// alone.
    /// </summary>
    [SerializeField] private TextMeshProUGUI txtMota;
    [SerializeField] private List<GameObject> listLineMota;
    [SerializeField] private GameObject[] LineValues;
    [SerializeField] private GameObject LineSatThuong;
    [SerializeField] private GameObject LineMaxTarget;
    [SerializeField] private GameObject LineDuration;
    [SerializeField] private Button btnClose;
    [SerializeField] private Button btnGan;
    [SerializeField] private Button btnUpgrade; // nâng cấp skill
    [SerializeField] private Button btnUpgradeNhanh; // nâng cấp skill
    /// <summary>
    /// Properties accepted by the last matching SetupMoTa or SetupMoTaBiThuat call. Both Show paths
    /// reset it to null, so the slot upgrade and the assign button do nothing until a matching call
    /// arrives.
    /// </summary>
    private SkillProperties curkillProperties;
    /// <summary>
    /// Shown in the cost text next to the scroll count, and returned by
    /// ResolveBiThuatUpgradeBookName when no book name is found.
    /// </summary>
    private string curBiThuatName;
    private string curUpgradeCostText;
    /// <summary>
    /// True after Show(int), false after ShowBiThuat. It decides which request btnUpgrade sends and
    /// which of the two refresh handlers accepts calls.
    /// </summary>
    private bool isNhanThuat;
    /// <summary>
    /// Position in GameManager.Instance.listSkill, as given to Show(int).
    /// </summary>
    private int index;
    [SerializeField] private List<RectTransform> contentSizeFitters;
    /// <summary>
    /// Character type stored by ShowBiThuat and used when opening the assignment popup.
    /// </summary>
    private TypeCharacter currenttTypeCharacter;
    private bool isActive;
    private bool isShow;

    /// <summary>
    /// Returns a fresh list on every call. Each row's infoBuff setter runs LoadMapBuff during
    /// deserialization, so parse errors are logged from inside this call.
    /// </summary>
    private List<SkillDacBiet_Json> GetListSkillDacBietJson()
    {
        List<SkillDacBiet_Json> _skillDacBiet_json = JsonConvert.DeserializeObject<List<SkillDacBiet_Json>>(SkillMoTa_json.text);

        return _skillDacBiet_json;
    }

    /// <summary>
    /// Clears the flags and deactivates the object; curkillProperties and the ids stay until the
    /// next Show.
    /// </summary>
    public override void Close()
    {
        isActive = false;
        gameObject.SetActive(false);
        isShow = false;
    }

    public override void Dispose()
    {
    }

    /// <summary>
    /// Wires the buttons and registers SetupMoTa and SetupMoTaBiThuat with uiManager, which can
    /// then call them. Both filter by mode and id, so calls for other skills leave the popup alone.
    /// </summary>
    public override void Init(UiManager _uiManager)
    {
        base.Init(_uiManager);
        // Clearing before adding keeps repeated Init calls from stacking click handlers on these
        // buttons.
        btnClose.onClick.RemoveAllListeners();
        btnClose.onClick.AddListener(Close);
        btnUpgrade.onClick.RemoveAllListeners();
        // isNhanThuat is read at click time, so the button follows the mode of the latest Show,
        // not the mode at Init.
        btnUpgrade.onClick.AddListener(() =>
        {
            if (isNhanThuat)
                OnClick_UpgradeSkill();
            else
                OnClick_UpgradBiThuat();
        });
        btnGan.onClick.RemoveAllListeners();
        btnGan.onClick.AddListener(Onclick_GanBiThuat);
        uiManager.AddHandleUpgradeSkill(SetupMoTa);
        uiManager.AddHandleUpgradeBiThuat(SetupMoTaBiThuat);
    }

    /// <summary>
    /// Opens the popup on slot _index of the player's skill list.
    /// </summary>
    public void Show(int _index)
    {
        index = _index;
        isNhanThuat = true;
        // A null list counts as empty, so any index then gives -1.
        List<long> skills = GameManager.Instance.listSkill ?? new List<long>();
        // For example, with skills [7, 9], index 2 gives -1 and index 1 gives 9, cast from long to
        // int.
        currentIdSKill = index < skills.Count ? (int)skills[index] : -1;
        // Clears the previous skill so the upgrade button stays inert until SetupMoTa accepts
        // properties for this slot.
        curkillProperties = null;
        Show();
        // If the lookup yields null, or properties whose IdSkill differs from the slot, SetupMoTa
        // returns early and the labels keep the text they last showed.
        SetupMoTa(skills, GameManager.Instance.GetSkillAttackDataById(currentIdSKill), null, null);
    }
    
    public override void Show()
    {
        base.Show();
    }

    /// <summary>
    /// Opens the popup on a BiThuat entry for the given character type.
    /// </summary>
    public void ShowBiThuat(int id, TypeCharacter typeCharacter)
    {
        isNhanThuat = false;
        curentBiThuatId = id;
        currenttTypeCharacter = typeCharacter;
        curkillProperties = null;
        // A missing id leaves biThuat null: the title and description stay blank and no template
        // is rendered.
        BiThuatInfoJson biThuat = uiManager.biThuatInfoJson.Find(x => x.id == id);
        // The title comes from the table entry, not from the player's properties.
        txtSkillName.text = biThuat != null ? biThuat.name : string.Empty;
        txtLevel.text = string.Empty;
        txtMota.text = string.Empty;
        // Rendering with null properties fills the template before the player's data arrives.
        // BuildPlaceholderValues(null) yields ["0"], so every slot from 0 to 7 shows "0" until
        // SetupMoTaBiThuat overwrites txtMota.
        if (biThuat != null)
            ConvertMota(biThuat, null, null, null);
        // A secret skill the player holds shows its level and description from the server's row.
        SetupMoTaBiThuat(UiBiThuat.instance?.GetSkillBiThuat(id), null, null);
    }

    /// <summary>
    /// Refresh handler for slot mode; Show(int) also calls it. skills is read only after the null
    /// and mode checks pass, so a null list is accepted together with null properties or in BiThuat
    /// mode. For example, with index 1 and skills [7, 9], only properties with IdSkill 9 update the
    /// labels.
    /// </summary>
    public void SetupMoTa(List<long> skills, SkillProperties skillProperties, SkillProperties skillPropertiesNext, SkillProperties skillPropertiesMax)
    {
        // The skill shown is the one in the chosen slot; an upgrade puts the next level's id there.
        if (skillProperties == null || !isNhanThuat || index >= skills.Count || skills[index] != skillProperties.IdSkill)
            return;
        // Taking the id from the accepted properties keeps the next UPDATE_SKILL request on the
        // skill now in the slot.
        currentIdSKill = skillProperties.IdSkill;
        curkillProperties = skillProperties;
        txtSkillName.text = skillProperties.NameSkill;
        txtLevel.text = skillProperties.LevelSkill.ToString();
        txtLevelRq.text = skillProperties.LevelRequire.ToString();
        txtCoolDown.text = skillProperties.Cooldown.ToString();
        txtTieuHao.text = skillProperties.ManaCost.ToString();
    }

    private List<int> GetMoTaPlaceholderIndices(string moTaText)
    {
        HashSet<int> indices = new HashSet<int>();
        if (string.IsNullOrEmpty(moTaText))
        {
            return new List<int>();
        }

        // Stopping two short of the end leaves room for the '@', the type letter and at least one
        // more character.
        for (int i = 0; i < moTaText.Length - 2; i++)
        {
            if (moTaText[i] != '@')
            {
                continue;
            }

            char typeChar = moTaText[i + 1];
            // Only F, P and M count here, while ReplaceSkillPlaceholders accepts any character in
            // this position.
            if (typeChar != 'F' && typeChar != 'P' && typeChar != 'M')
            {
                continue;
            }

            int digitStart = i + 2;
            int digitEnd = digitStart;
            while (digitEnd < moTaText.Length && char.IsDigit(moTaText[digitEnd]))
            {
                digitEnd++;
            }

            // Skips an '@' with no digits, with digits running to the end, or with something other
            // than '@' after the digits, as in "@Fx@" or a trailing "@F12".
            if (digitEnd == digitStart || digitEnd >= moTaText.Length || moTaText[digitEnd] != '@')
            {
                continue;
            }

            int slot = Utilities.GetInt(moTaText.Substring(digitStart, digitEnd - digitStart));
            // Slots above 7, such as @F12@, are dropped, matching the 0 to 7 range that
            // GetPlaceholderValue accepts.
            if (slot >= 0 && slot <= 7)
            {
                indices.Add(slot);
            }

            // Jumping to the closing '@' keeps it from being read as the start of the next
            // placeholder; the loop increment then steps past it. A failed match advances by one
            // character only, so "@@F1@" still yields slot 1.
            i = digitEnd;
        }

        List<int> result = new List<int>(indices);
        result.Sort();
        return result;
    }

    /// <summary>
    /// Reads entry slot of GetListValue as a float via Utilities.GetFloat. Null properties or a
    /// slot outside the list give 0.
    /// </summary>
    private float GetMoTaSlotValue(SkillProperties skillProperties, int slot)
    {
        if (skillProperties == null)
        {
            return 0f;
        }

        List<string> lstValue = skillProperties.GetListValue();
        if (slot < 0 || slot >= lstValue.Count)
        {
            return 0f;
        }

        return Utilities.GetFloat(lstValue[slot]);
    }

    /// <summary>
    /// Returns four floats per description line: value1, value2, the matching table row's type, and
    /// an estimate column. Null skillProperties gives an empty list; otherwise at least one line is
    /// produced. lineCount must not be negative, because a negative capacity makes the List
    /// constructor throw.
    /// </summary>
    private List<float> BuildLineMoTaData(SkillProperties skillProperties, List<int> placeholderIndices, int lineCount)
    {
        // The capacity uses the requested count even when fewer lines are built.
        List<float> lineValues = new List<float>(lineCount * 4);
        // At least one line is built even when lineCount is 0.
        int safeLineCount = Math.Max(1, lineCount);
        float totalValue = 0f;

        if (skillProperties != null)
        {
            // Holds the requested count before the row count can lower safeLineCount; noData below
            // is decided from this value.
            int capturedLineCount = safeLineCount;
            List<MotaSkillJson> lineRows = null;
            // The JSON rows are loaded on every call.
            {
                List<MotaSkillJson> moTaJson = JsonConvert.DeserializeObject<List<MotaSkillJson>>(SkillMoTa_json.text);
                lineRows = new List<MotaSkillJson>();
                int matchedRows = 0;
                for (int i = 0; i < moTaJson.Count; i++)
                {
                    // A row must match both the skill id and its current level; rows for other
                    // levels are skipped.
                    if (moTaJson[i].id != skillProperties.IdSkill)
                    {
                        continue;
                    }
                    if (moTaJson[i].index != skillProperties.LevelSkill)
                    {
                        continue;
                    }
                    matchedRows++;
                    lineRows.Add(moTaJson[i]);
                }
                // Without matching rows, lineRows is null: the line count is not capped and every
                // type column is 0.
                if (matchedRows == 0)
                {
                    lineRows = null;
                }
            }
            if (lineRows != null)
            {
                // Fewer rows than lines caps the line count at the row count; for example, 5
                // requested lines and 2 rows give 2 lines.
                if (lineRows.Count < safeLineCount)
                {
                    safeLineCount = Math.Max(1, lineRows.Count);
                }
            }
            for (int line = 0; line < safeLineCount; line++)
            {
                // The running total adds the value2 of the previous line (three slots from the end,
                // before the type and estimate columns); negatives count as 0. For example, after
                // line 0 wrote [5, 8, t, e], line 1 adds 8.
                if (lineValues.Count >= 2)
                {
                    totalValue += Math.Max(0f, lineValues[lineValues.Count - 3]);
                }

                float estimatedLineTotal = safeLineCount > 0 ? totalValue / safeLineCount : 0f;
                int noData = 2;
                // One or two requested lines use an offset of 1; more lines use 2.
                if (capturedLineCount <= 2)
                {
                    noData = 1;
                }
                int lineTotal = safeLineCount;
                int placeholderCount = Math.Max(1, placeholderIndices.Count);
                // Offset into the rows: lines minus noData, divided by the placeholder count, and
                // at least 1. For example, 6 lines, noData 2 and 2 placeholders give 2.
                int noData2 = (lineTotal - noData) / placeholderCount;
                if (noData2 < 1)
                {
                    noData2 = 1;
                }
                float value1 = 0f;
                float value2 = 0f;
                // Line n reads placeholder positions 2n and 2n+1. A position past the list falls
                // back to slot position+1; for example, position 4 reads slot 5.
                for (int p = line * 2; p < line * 2 + 2; p++)
                {
                    int slot = p < placeholderIndices.Count ? placeholderIndices[p] : (p + 1);
                    float rawValue = GetMoTaSlotValue(skillProperties, slot);
                    if (p == line * 2 + 1)
                    {
                        value2 = rawValue;
                    }
                    else
                    {
                        value1 = rawValue;
                    }
                }

                int value2Type = 0;
                if (lineRows != null)
                {
                    // The row for line n is n minus noData2, clamped into the row list, so the
                    // first noData2 + 1 lines all use row 0.
                    int lineRowIndex = line - noData2;
                    int rowIndex = 0;
                    if (lineRowIndex >= 0)
                    {
                        rowIndex = lineRowIndex;
                    }
                    if (rowIndex >= lineRows.Count)
                    {
                        rowIndex = lineRows.Count - 1;
                    }
                    value2Type = lineRows[rowIndex].type;
                }

                lineValues.Add(value1);
                lineValues.Add(value2);
                lineValues.Add(value2Type);
                // The estimate is kept only when value1 is positive and greater than it; otherwise
                // 0 is stored.
                lineValues.Add(value1 <= 0f || estimatedLineTotal >= value1 ? 0f : estimatedLineTotal);
            }
            return lineValues;
        }

        return lineValues;
    }

    public void ConvertMota(MotaSkillJson moTa, SkillProperties skillProperties, SkillProperties skillPropertiesNext, SkillProperties skillPropertiesMax)
    {
    }

    public void ConvertMota(MotaSkillJson moTa, SkillProperties skillProperties, SkillProperties skillPropertiesNext, SkillProperties skillPropertiesMax, long ChiSoDb)
    {
    }

    /// <summary>
    /// Null gives false. Otherwise baseValue, cast to int, goes through Utilities.GetBiThuatType
    /// and is compared with Const.TYPE_BI_THUAT_BI_DONG.
    /// </summary>
    private bool IsPassiveBiThuat(SkillProperties skill)
    {
        return skill != null && Utilities.GetBiThuatType((int)skill.baseValue) == Const.TYPE_BI_THUAT_BI_DONG;
    }

    /// <summary>
    /// Picks the item id whose count and name the cost text uses for the book requirement. The
    /// choice depends only on whether quality reaches Const.QUALITY_BI_THUAT_3.
    /// </summary>
    private int GetNoiTaiUpgradeBookId(int quality)
    {
        return quality >= Const.QUALITY_BI_THUAT_3 ? 19 : 11;
    }

    /// <summary>
    /// True when the skill's id, cast to int, matches the Id of an entry in either of
    /// BiThuatSPController's two lists; null gives false.
    /// </summary>
    private bool IsBiThuatLearned(SkillProperties skill)
    {
        if (skill == null)
        {
            return false;
        }

        List<BiThuatSp> learnedBiThuats = BiThuatSPController.instance.GetBiThuatOwned();
        List<BiThuatSp> playerBiThuats = BiThuatSPController.instance.getListBiThuat();

        for (int i = 0; i < learnedBiThuats.Count; i++)
        {
            if (learnedBiThuats[i].Id == (int)skill.IdSkill)
            {
                return true;
            }
        }

        for (int i = 0; i < playerBiThuats.Count; i++)
        {
            if (playerBiThuats[i].Id == (int)skill.IdSkill)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Finds the name of the upgrade book. The first item-mix entry whose first source or first
    /// target id equals idSachNangCap triggers an ItemManager lookup of idSachNangCap itself, so
    /// the name depends on that id and the recipe only gates the lookup. A null row, no matching
    /// entry or no item info returns curBiThuatName.
    /// </summary>
    private string ResolveBiThuatUpgradeBookName(UnlockBiThuatJson unlockBiThuatJson, BiThuatInfoJson biThuatInfoJson)
    {
        if (unlockBiThuatJson == null)
        {
            return curBiThuatName;
        }

        List<ItemMixConfigJson> itemMixConfigJsons = JsonConvert.DeserializeObject<List<ItemMixConfigJson>>(ItemMixConfig_json.text);
        for (int i = 0; i < itemMixConfigJsons.Count; i++)
        {
            int sourceItemId = (int)itemMixConfigJsons[i].KeySource[0].Item1;
            int targetItemId = (int)itemMixConfigJsons[i].KeyTarget[0].Item1;

            if (sourceItemId == unlockBiThuatJson.idSachNangCap || targetItemId == unlockBiThuatJson.idSachNangCap)
            {
                ItemInfo item = ItemManager.GetItemInfo(unlockBiThuatJson.idSachNangCap);
                // Null item info lets the scan continue; any later match looks up the same id.
                if (item != null)
                {
                    return item.name;
                }
            }
        }

        return curBiThuatName;
    }

    /// <summary>
    /// Builds the rich-text cost line. It is empty when the skill is not held, when
    /// IsPassiveBiThuat is true, or when there is no unlock row. Otherwise it checks one scroll and
    /// priceMerge books of the id that GetNoiTaiUpgradeBookId picks. For example, with no scroll,
    /// priceMerge 5, 2 books owned and book name B, it gives "&lt;color=red&gt;Name 0/1, B
    /// 2/5&lt;/color&gt;", where Name is curBiThuatName.
    /// </summary>
    private string BuildBiThuatUpgradeCostText(SkillProperties skill, UnlockBiThuatJson unlockBiThuatJson, BiThuatInfoJson biThuatInfoJson)
    {
        if (!IsBiThuatLearned(skill))
        {
            return string.Empty;
        }

        if (IsPassiveBiThuat(skill) || unlockBiThuatJson == null)
        {
            return string.Empty;
        }

        bool hasEnoughResources = true;
        List<string> missingLines = new List<string>();
        const int requiredScroll = 1;
        // The skill's own id is used as the item id of its scroll for the inventory count.
        int ownedScroll = (int)GameManager.Instance.LaySoLuongVatPham(skill.IdSkill);
        if (ownedScroll < requiredScroll)
        {
            hasEnoughResources = false;
            missingLines.Add(string.Format("{0} {1}/{2}", curBiThuatName, ownedScroll, requiredScroll));
        }

        int requiredNoiTai = unlockBiThuatJson.priceMerge;
        int requiredBookId = GetNoiTaiUpgradeBookId(unlockBiThuatJson.quality);
        // Owned counts are cast from long to int before the comparison.
        int ownedNoiTai = (int)GameManager.Instance.LaySoLuongVatPham(requiredBookId);
        if (ownedNoiTai < requiredNoiTai)
        {
            hasEnoughResources = false;
            ItemInfo requiredItem = ItemManager.GetItemInfo(requiredBookId);
            // Without item info, the id itself is printed as the name.
            string itemName = requiredItem != null ? requiredItem.name : requiredBookId.ToString();
            missingLines.Add(string.Format("{0} {1}/{2}", itemName, ownedNoiTai, requiredNoiTai));
        }

        if (missingLines.Count == 0)
        {
            // With enough of both, the line shows a fixed "1/1" and curBiThuatName in green; the
            // book requirement does not appear.
            return string.Format("<color=green>{0}/{1} {2}</color>", requiredScroll, requiredScroll, curBiThuatName);
        }

        // Missing items are joined with ", ", scroll first and then book.
        return "<color=red>" + string.Join(", ", missingLines.ToArray()) + "</color>";
    }

    /// <summary>
    /// Uses passiveRate when it is positive, otherwise baseValue; null gives 0.
    /// </summary>
    private long GetPassivePercentValue(SkillProperties skill)
    {
        if (skill == null)
        {
            return 0;
        }

        return skill.passiveRate > 0 ? skill.passiveRate : skill.baseValue;
    }

    /// <summary>
    /// Refresh handler for BiThuat mode; ShowBiThuat also calls it. It accepts only properties
    /// whose IdSkill equals curentBiThuatId while isNhanThuat is false. It stores them so the
    /// assign button works, shows the level, and rerenders the description from the entry's
    /// template with the real values. The title stays as ShowBiThuat set it.
    /// </summary>
    public void SetupMoTaBiThuat(SkillProperties skillProperties, SkillProperties skillPropertiesNext, SkillProperties skillPropertiesMax, TypeCharacter typeCharacter = TypeCharacter.UNKNOW)
    {
        if (skillProperties == null || isNhanThuat || skillProperties.IdSkill != curentBiThuatId)
            return;
        curkillProperties = skillProperties;
        txtLevel.text = skillProperties.LevelSkill.ToString();
        // The entry is looked up again by id rather than kept from ShowBiThuat.
        BiThuatInfoJson biThuat = uiManager.biThuatInfoJson.Find(x => x.id == curentBiThuatId);
        if (biThuat != null)
            ConvertMota(biThuat, skillProperties, skillPropertiesNext, skillPropertiesMax);
    }

    /// <summary>
    /// moTa must not be null; both callers check before calling.
    /// </summary>
    public void ConvertMota(BiThuatInfoJson moTa, SkillProperties skillProperties, SkillProperties skillPropertiesNext, SkillProperties skillPropertiesMax)
    {
        // The table's description with its @F0@-style slots filled from the skill's values.
        txtMota.text = FormatSkillDescription(moTa.MoTa, skillProperties, skillPropertiesNext, skillPropertiesMax);
    }

    public void OnClick_UpgradeSkill()
    {
        // A slot with no skill of the player's has nothing to upgrade.
        if (curkillProperties == null)
            return;
        // Nothing in the popup changes here; its labels change only when SetupMoTa is next called
        // with properties for the slot's skill.
        NetworkManager.Instance.SendOut(new DataResponsePB.PBInt { Value = currentIdSKill }, NetworkManager.GameServerTarget, CMDClient.UPDATE_SKILL);
    }

    public void OnClick_UpgradeSkillFast()
    {
        UpgradeSkillFast();
    }

    public void UpgradeSkillFast()
    {
    }

    public void Onclick_GanSkill()
    {

    }

    /// <summary>
    /// Sends curentBiThuatId with UNLOCK_SKILL without checking curkillProperties, so the request
    /// goes out for whatever entry ShowBiThuat last opened.
    /// </summary>
    public void OnClick_UpgradBiThuat()
    {
        NetworkManager.Instance.SendOut(new DataResponsePB.PBInt { Value = curentBiThuatId }, NetworkManager.GameServerTarget, CMDClient.UNLOCK_SKILL);
    }

    public void Onclick_GanBiThuat()
    {
        // Only a secret skill the player has (the server's row) can be put in a slot.
        if (isNhanThuat || curkillProperties == null)
            return;
        // The selection state is reset before SetSkill stores this skill, and both happen before
        // the assignment popup opens.
        GameManager.Instance.ResetSkillState();
        GameManager.Instance.SetSkill(curkillProperties);
        // The popup receives the length of the array GetSkillCharacter returns for the type
        // ShowBiThuat stored.
        uiManager.ShowPopUpGanBiThuat(GameManager.Instance.GetSkillCharacter(currenttTypeCharacter).Length);
    }

    public void SetLineTextSkillDacBiet(int level, SkillDacBiet_Json curentSkill, SkillDacBiet_Json nextSkill, SkillDacBiet_Json maxSkill, SkillProperties skillProperties, SkillProperties skillPropertiesNext, SkillProperties skillPropertiesMax, string[] lineTxt = null, int[] typeValue = null)
    {
       
    }

    /// <summary>
    /// Maps UI line object names to TypeChangeValue, ignoring case; for example, "TXT_PROCLINE3"
    /// gives DamBaoDonHetMucTieu. Any other name falls back to the enum value index + 1, so index 0
    /// gives (TypeChangeValue)1.
    /// </summary>
    private TypeChangeValue GetLineChangeType(string lineName, int index)
    {
        if (string.Equals(lineName, "txt_ProcLine1", StringComparison.OrdinalIgnoreCase)) return TypeChangeValue.SatThuongGayRa;
        if (string.Equals(lineName, "txt_ProcLine2", StringComparison.OrdinalIgnoreCase)) return TypeChangeValue.ChuanBiVaThoiGianOi;
        if (string.Equals(lineName, "txt_ProcLine3", StringComparison.OrdinalIgnoreCase)) return TypeChangeValue.DamBaoDonHetMucTieu;
        if (string.Equals(lineName, "txt_ProcLine4", StringComparison.OrdinalIgnoreCase)) return TypeChangeValue.GiamDanhHoi;
        if (string.Equals(lineName, "txt_ProcLine5", StringComparison.OrdinalIgnoreCase)) return TypeChangeValue.GiamOi;
        if (string.Equals(lineName, "txt_ProcLine6", StringComparison.OrdinalIgnoreCase)) return TypeChangeValue.GiamBanThan;
        if (string.Equals(lineName, "txt_ProcLine7", StringComparison.OrdinalIgnoreCase)) return TypeChangeValue.ThoiGianCuoiBoSung;
        if (string.Equals(lineName, "txt_ProcLine8", StringComparison.OrdinalIgnoreCase)) return TypeChangeValue.GiamKyNangPhu;

        return (TypeChangeValue)(index + 1);
    }

    private void HideLine(GameObject line)
    {
       
    }

    /// <summary>
    /// Reads the value behind a TypeChangeValue for a special skill. Each skill id has its own
    /// table from change type to an index in GetListValue, and the entry is converted with
    /// Utilities.GetLong. An unmapped change type, an unknown skill id, null properties or an index
    /// past the list all give 0. For example, kiem_Trac with values ["300","15"] maps GiamDanhHoi
    /// to 1 and returns 15.
    /// </summary>
    private long GetSpecialSkillPropertyValue(SkillProperties skill, TypeChangeValue typeChangeValue)
    {
        if (skill == null)
        {
            return 0;
        }

        List<string> values = skill.GetListValue();
        int valueIndex = -1;

        // These three ids share one table: SatThuongGayRa 0, ChuanBiVaThoiGianOi 1, GiamOi 2,
        // GiamDanhHoi 3, DamBaoDonHetMucTieu 4, GiamBanThan 5. kiem_BatTuoc and lincude_HungBao
        // use the same table.
        if (skill.IdSkill == (int)Define.kiem_TranThienQuyet || skill.IdSkill == (int)Define.kiem_ThanKiem || skill.IdSkill == (int)Define.kiem_KiemTamMenhLoi)
        {
            switch (typeChangeValue)
            {
                case TypeChangeValue.SatThuongGayRa:
                    valueIndex = 0;
                    break;
                case TypeChangeValue.ChuanBiVaThoiGianOi:
                    valueIndex = 1;
                    break;
                case TypeChangeValue.DamBaoDonHetMucTieu:
                    valueIndex = 4;
                    break;
                case TypeChangeValue.GiamDanhHoi:
                    valueIndex = 3;
                    break;
                case TypeChangeValue.GiamOi:
                    valueIndex = 2;
                    break;
                case TypeChangeValue.GiamBanThan:
                    valueIndex = 5;
                    break;
            }
        }
        else if (skill.IdSkill == (int)Define.kiem_KiemTanNguyetDuoc)
        {
            // There is no ChuanBiVaThoiGianOi entry here, and GiamDanhHoi 1, GiamOi 2 and
            // GiamBanThan 3 differ from the shared table.
            switch (typeChangeValue)
            {
                case TypeChangeValue.SatThuongGayRa:
                    valueIndex = 0;
                    break;
                case TypeChangeValue.GiamDanhHoi:
                    valueIndex = 1;
                    break;
                case TypeChangeValue.DamBaoDonHetMucTieu:
                    valueIndex = 4;
                    break;
                case TypeChangeValue.GiamOi:
                    valueIndex = 2;
                    break;
                case TypeChangeValue.GiamBanThan:
                    valueIndex = 3;
                    break;
            }
        }
        else if (skill.IdSkill == (int)Define.kiem_TuongTuLucKiem)
        {
            // The shared table plus TrungKichVaLoiDongMoRong 6 and ChonMaxHPIgnore 7.
            switch (typeChangeValue)
            {
                case TypeChangeValue.SatThuongGayRa:
                    valueIndex = 0;
                    break;
                case TypeChangeValue.ChuanBiVaThoiGianOi:
                    valueIndex = 1;
                    break;
                case TypeChangeValue.DamBaoDonHetMucTieu:
                    valueIndex = 4;
                    break;
                case TypeChangeValue.GiamDanhHoi:
                    valueIndex = 3;
                    break;
                case TypeChangeValue.GiamOi:
                    valueIndex = 2;
                    break;
                case TypeChangeValue.GiamBanThan:
                    valueIndex = 5;
                    break;
                case TypeChangeValue.TrungKichVaLoiDongMoRong:
                    valueIndex = 6;
                    break;
                case TypeChangeValue.ChonMaxHPIgnore:
                    valueIndex = 7;
                    break;
            }
        }
        else if (skill.IdSkill == (int)Define.kiem_TieuPhongKiem)
        {
            // The shared table plus BlockKhangChanMeOn 6.
            switch (typeChangeValue)
            {
                case TypeChangeValue.SatThuongGayRa:
                    valueIndex = 0;
                    break;
                case TypeChangeValue.ChuanBiVaThoiGianOi:
                    valueIndex = 1;
                    break;
                case TypeChangeValue.DamBaoDonHetMucTieu:
                    valueIndex = 4;
                    break;
                case TypeChangeValue.GiamDanhHoi:
                    valueIndex = 3;
                    break;
                case TypeChangeValue.GiamOi:
                    valueIndex = 2;
                    break;
                case TypeChangeValue.GiamBanThan:
                    valueIndex = 5;
                    break;
                case TypeChangeValue.BlockKhangChanMeOn:
                    valueIndex = 6;
                    break;
            }
        }
        else if (skill.IdSkill == (int)Define.kiem_NhatKiem)
        {
            // The shared table without ChuanBiVaThoiGianOi, plus KichHoat 6 and ExtraAttack 7.
            switch (typeChangeValue)
            {
                case TypeChangeValue.SatThuongGayRa:
                    valueIndex = 0;
                    break;
                case TypeChangeValue.DamBaoDonHetMucTieu:
                    valueIndex = 4;
                    break;
                case TypeChangeValue.GiamDanhHoi:
                    valueIndex = 3;
                    break;
                case TypeChangeValue.GiamOi:
                    valueIndex = 2;
                    break;
                case TypeChangeValue.GiamBanThan:
                    valueIndex = 5;
                    break;
                case TypeChangeValue.KichHoat:
                    valueIndex = 6;
                    break;
                case TypeChangeValue.ExtraAttack:
                    valueIndex = 7;
                    break;
            }
        }
        else if (skill.IdSkill == (int)Define.kiem_Trac)
        {
            // Only four entries: SatThuongGayRa 0, GiamDanhHoi 1, DamBaoDonHetMucTieu 2,
            // GiamBanThan 3.
            switch (typeChangeValue)
            {
                case TypeChangeValue.SatThuongGayRa:
                    valueIndex = 0;
                    break;
                case TypeChangeValue.DamBaoDonHetMucTieu:
                    valueIndex = 2;
                    break;
                case TypeChangeValue.GiamDanhHoi:
                    valueIndex = 1;
                    break;
                case TypeChangeValue.GiamBanThan:
                    valueIndex = 3;
                    break;
            }
        }
        else if (skill.IdSkill == (int)Define.kiem_BatTuoc)
        {
            switch (typeChangeValue)
            {
                case TypeChangeValue.SatThuongGayRa:
                    valueIndex = 0;
                    break;
                case TypeChangeValue.ChuanBiVaThoiGianOi:
                    valueIndex = 1;
                    break;
                case TypeChangeValue.DamBaoDonHetMucTieu:
                    valueIndex = 4;
                    break;
                case TypeChangeValue.GiamDanhHoi:
                    valueIndex = 3;
                    break;
                case TypeChangeValue.GiamOi:
                    valueIndex = 2;
                    break;
                case TypeChangeValue.GiamBanThan:
                    valueIndex = 5;
                    break;
            }
        }
        else if (skill.IdSkill == (int)Define.kiem_LiuTinh)
        {
            // Same table as lincude_Dam and lincude_ThienLoiDieuPhong: KichHoat takes index 2,
            // which moves DamBaoDonHetMucTieu to 3 and GiamBanThan to 4.
            switch (typeChangeValue)
            {
                case TypeChangeValue.SatThuongGayRa:
                    valueIndex = 0;
                    break;
                case TypeChangeValue.ChuanBiVaThoiGianOi:
                    valueIndex = 1;
                    break;
                case TypeChangeValue.DamBaoDonHetMucTieu:
                    valueIndex = 3;
                    break;
                case TypeChangeValue.KichHoat:
                    valueIndex = 2;
                    break;
                case TypeChangeValue.GiamBanThan:
                    valueIndex = 4;
                    break;
            }
        }
        else if (skill.IdSkill == (int)Define.kiem_BichAnhPhongBao)
        {
            // The shared table plus UuTienBiChonLam 6 and XoaBuff 7.
            switch (typeChangeValue)
            {
                case TypeChangeValue.SatThuongGayRa:
                    valueIndex = 0;
                    break;
                case TypeChangeValue.ChuanBiVaThoiGianOi:
                    valueIndex = 1;
                    break;
                case TypeChangeValue.DamBaoDonHetMucTieu:
                    valueIndex = 4;
                    break;
                case TypeChangeValue.GiamDanhHoi:
                    valueIndex = 3;
                    break;
                case TypeChangeValue.GiamOi:
                    valueIndex = 2;
                    break;
                case TypeChangeValue.GiamBanThan:
                    valueIndex = 5;
                    break;
                case TypeChangeValue.UuTienBiChonLam:
                    valueIndex = 6;
                    break;
                case TypeChangeValue.XoaBuff:
                    valueIndex = 7;
                    break;
            }
        }
        else if (skill.IdSkill == (int)Define.lincude_HungBao)
        {
            switch (typeChangeValue)
            {
                case TypeChangeValue.SatThuongGayRa:
                    valueIndex = 0;
                    break;
                case TypeChangeValue.ChuanBiVaThoiGianOi:
                    valueIndex = 1;
                    break;
                case TypeChangeValue.DamBaoDonHetMucTieu:
                    valueIndex = 4;
                    break;
                case TypeChangeValue.GiamDanhHoi:
                    valueIndex = 3;
                    break;
                case TypeChangeValue.GiamOi:
                    valueIndex = 2;
                    break;
                case TypeChangeValue.GiamBanThan:
                    valueIndex = 5;
                    break;
            }
        }
        else if (skill.IdSkill == (int)Define.lincude_DeTu)
        {
            // Four entries, with GiamDanhHoi 1, GiamBanThan 2 and DamBaoDonHetMucTieu 3.
            switch (typeChangeValue)
            {
                case TypeChangeValue.SatThuongGayRa:
                    valueIndex = 0;
                    break;
                case TypeChangeValue.DamBaoDonHetMucTieu:
                    valueIndex = 3;
                    break;
                case TypeChangeValue.GiamBanThan:
                    valueIndex = 2;
                    break;
                case TypeChangeValue.GiamDanhHoi:
                    valueIndex = 1;
                    break;
            }
        }
        else if (skill.IdSkill == (int)Define.lincude_Xung)
        {
            // GiamDanhHoi is 2 and DamBaoDonHetMucTieu is 3; there is no GiamOi or GiamBanThan
            // entry.
            switch (typeChangeValue)
            {
                case TypeChangeValue.SatThuongGayRa:
                    valueIndex = 0;
                    break;
                case TypeChangeValue.ChuanBiVaThoiGianOi:
                    valueIndex = 1;
                    break;
                case TypeChangeValue.DamBaoDonHetMucTieu:
                    valueIndex = 3;
                    break;
                case TypeChangeValue.GiamDanhHoi:
                    valueIndex = 2;
                    break;
            }
        }
        else if (skill.IdSkill == (int)Define.lincude_Trong)
        {
            // Seven entries; GiamBanThan sits at 6 and Bounce at 7, after KichHoat 3 and
            // ExtraAttack 4.
            switch (typeChangeValue)
            {
                case TypeChangeValue.SatThuongGayRa:
                    valueIndex = 0;
                    break;
                case TypeChangeValue.ChuanBiVaThoiGianOi:
                    valueIndex = 1;
                    break;
                case TypeChangeValue.DamBaoDonHetMucTieu:
                    valueIndex = 2;
                    break;
                case TypeChangeValue.GiamBanThan:
                    valueIndex = 6;
                    break;
                case TypeChangeValue.KichHoat:
                    valueIndex = 3;
                    break;
                case TypeChangeValue.ExtraAttack:
                    valueIndex = 4;
                    break;
                case TypeChangeValue.Bounce:
                    valueIndex = 7;
                    break;
            }
        }
        else if (skill.IdSkill == (int)Define.lincude_Dam)
        {
            switch (typeChangeValue)
            {
                case TypeChangeValue.SatThuongGayRa:
                    valueIndex = 0;
                    break;
                case TypeChangeValue.ChuanBiVaThoiGianOi:
                    valueIndex = 1;
                    break;
                case TypeChangeValue.DamBaoDonHetMucTieu:
                    valueIndex = 3;
                    break;
                case TypeChangeValue.KichHoat:
                    valueIndex = 2;
                    break;
                case TypeChangeValue.GiamBanThan:
                    valueIndex = 4;
                    break;
            }
        }
        else if (skill.IdSkill == (int)Define.lincude_ThienLoiDieuPhong)
        {
            switch (typeChangeValue)
            {
                case TypeChangeValue.SatThuongGayRa:
                    valueIndex = 0;
                    break;
                case TypeChangeValue.ChuanBiVaThoiGianOi:
                    valueIndex = 1;
                    break;
                case TypeChangeValue.DamBaoDonHetMucTieu:
                    valueIndex = 3;
                    break;
                case TypeChangeValue.KichHoat:
                    valueIndex = 2;
                    break;
                case TypeChangeValue.GiamBanThan:
                    valueIndex = 4;
                    break;
            }
        }

        // valueIndex stays -1 for an unmapped type, and this check turns that into 0.
        return valueIndex >= 0 && valueIndex < values.Count ? Utilities.GetLong(values[valueIndex]) : 0;
    }

    public void SetLineTextSpecialSkill(string[] lineTxt, SkillProperties skillProperties, SkillProperties skillPropertiesNext, SkillProperties skillPropertiesMax, int[] typeData = null)
    {
        
    }

    /// <summary>
    /// Reads entry index of GetListValue as a long. Null properties or an index outside the list
    /// give 0.
    /// </summary>
    private long GetSpecialSkillPropertyValue(SkillProperties skill, TypeChangeValue typeChangeValue, int index)
    {
        if (skill == null)
        {
            return 0;
        }

        List<string> values = skill.GetListValue();
        if (index < 0 || index >= values.Count)
        {
            return 0;
        }

        return Utilities.GetLong(values[index]);
    }

    public void SetLineText(string[] lineTxt, int[] typeValue, int typeSKill, SkillProperties skillProperties, SkillProperties skillProperties1, SkillProperties skillPropertiesMax)
    {
        
    }

    private void SetLine(GameObject line, int level, string text, long value1, long value2 = 0, long max = 0, TypeChangeValue typeChangeValue = TypeChangeValue.None)
    {
       
    }

    public void SetupMoTaDeTU(List<long> _listSkill, SkillProperties skillProperties, SkillProperties skillPropertiesNext, SkillProperties skillPropertiesMax)
    {
       
    }

    public void ShowBiThuatDeTu(long detuid, int id)
    {
        
    }

    public void ShowNhanThuatDeTu(int id)
    {
       
    }

    public void ShowMoTaWatchOnly(SkillProperties skillProperties)
    {
        
    }

    public void OnClick_UpgradeSkillDeTu()
    {
    }

    /// <summary>
    /// Renders a description for the popup; the text for each placeholder comes from the list built
    /// for skillProperties. Null skillPropertiesNext yields a null list, and null
    /// skillPropertiesMax reuses the current list.
    /// </summary>
    private string FormatSkillDescription(string description, SkillProperties skillProperties, SkillProperties skillPropertiesNext, SkillProperties skillPropertiesMax)
    {
        List<string> current = BuildPlaceholderValues(skillProperties);
        List<string> next = skillPropertiesNext == null ? null : BuildPlaceholderValues(skillPropertiesNext);
        List<string> max = skillPropertiesMax == null ? current : BuildPlaceholderValues(skillPropertiesMax);

        return ReplaceSkillPlaceholders(description, current, next, max);
    }

    private List<string> BuildPlaceholderValues(SkillProperties skillProperties)
    {
        List<string> values = new List<string>();
        if (skillProperties == null)
        {
            values.Add("0");
            return values;
        }

        if (skillProperties.isPassiveDisplayInfo)
        {
            // Only slot 0 exists in this case, so any other placeholder renders "0".
            values.Add(Utilities.GetPassivePercentText(GetPassivePercentValue(skillProperties)));
            return values;
        }

        // Where "%" sits inside the GetString call, the raw result is joined with "%" before
        // GetString sees it. Where it sits outside, "%" follows the formatted text.
        if (skillProperties.IdSkill == (int)Define.kiem_TranThienQuyet || skillProperties.IdSkill == (int)Define.kiem_ThanKiem || skillProperties.IdSkill == (int)Define.kiem_KiemTamMenhLoi)
        {
            values.Add(Utilities.GetString(skillProperties.GetLongValue(0)));
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(1))));
            // After the formatted number, slot 2 also carries value 4 in brackets; for example,
            // "(25%)" when value 4 is 25.
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(2), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(2))) + string.Format("({0}%)", skillProperties.GetLongValue(4)));
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(3), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(3)) + "%"));
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(4), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(4)) + "%"));
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(5), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(5)) + "%"));
        }
        else if (skillProperties.IdSkill == (int)Define.kiem_KiemTanNguyetDuoc)
        {
            // Five slots; slots 1 to 4 each use the stats and the value of their own number.
            values.Add(Utilities.GetString(skillProperties.GetLongValue(0)));
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(1))));
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(2), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(2))) + "%");
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(3), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(3)) + "%"));
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(4), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(4)) + "%"));
        }
        else if (skillProperties.IdSkill == (int)Define.kiem_TuongTuLucKiem)
        {
            // Eight slots, 0 to 7; slots 6 and 7 carry no percent sign.
            values.Add(Utilities.GetString(skillProperties.GetLongValue(0)));
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(1))));
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(2), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(2))) + "%");
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(3), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(3)) + "%"));
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(4), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(4)) + "%"));
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(5), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(5)) + "%"));
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(6), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(6))));
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(7), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(7))));
        }
        else if (skillProperties.IdSkill == (int)Define.kiem_TieuPhongKiem)
        {
            // Seven slots; slot 6 has no percent sign.
            values.Add(Utilities.GetString(skillProperties.GetLongValue(0)));
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(1))));
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(2), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(2))) + "%");
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(3), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(3)) + "%"));
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(4), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(4)) + "%"));
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(5), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(5)) + "%"));
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(6), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(6))));
        }
        else if (skillProperties.IdSkill == (int)Define.kiem_NhatKiem)
        {
            values.Add(Utilities.GetString(skillProperties.GetLongValue(0)));
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(1))));
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(2), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(2))) + "%");
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(3), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(3)) + "%"));
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(4), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(4)) + "%"));
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(5), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(5)) + "%"));
            // Slot 6 combines stats 6 with value 7, and slot 7 below combines stats 7 with value 6
            // and is rounded to a whole number.
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(6), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(7))));
            values.Add(Utilities.GetString(Mathf.RoundToInt(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(7), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(6)))));
        }
        else if (skillProperties.IdSkill == (int)Define.kiem_Trac)
        {
            // Five slots, 0 to 4, each from its own stats and value.
            values.Add(Utilities.GetString(skillProperties.GetLongValue(0)));
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(1))));
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(2), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(2))) + "%");
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(3), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(3)) + "%"));
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(4), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(4)) + "%"));
        }
        else if (skillProperties.IdSkill == (int)Define.kiem_BatTuoc)
        {
            values.Add(Utilities.GetString(skillProperties.GetLongValue(0)));
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(1))));
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(2), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(2))) + "%");
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(3), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(3)) + "%"));
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(4), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(4)) + "%"));
            // A percent sign is appended after the formatted slot 5 value.
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(5), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(5))) + "%");
        }
        else if (skillProperties.IdSkill == (int)Define.kiem_LiuTinh)
        {
            values.Add(Utilities.GetString(skillProperties.GetLongValue(0)));
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(1))));
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(2), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(2))));
            // Slots 3 and 4 take values 4 and 5 with stats 3 and 4, so value 3 is not shown.
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(3), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(4)) + "%"));
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(4), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(5))) + "%");
        }
        else if (skillProperties.IdSkill == (int)Define.kiem_BichAnhPhongBao)
        {
            values.Add(Utilities.GetString(skillProperties.GetLongValue(0)));
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(1))));
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(2), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(2))) + "%");
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(3), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(3)) + "%"));
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(4), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(4)) + "%"));
            // Slot 5 comes from stats 6 and value 6, rounded, and slot 6 from stats 7 and value 7.
            // Only seven slots exist, so a @F7@ placeholder renders "0".
            values.Add(Utilities.GetString(Mathf.RoundToInt(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(6), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(6)))));
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(7), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(7)) + "%"));
        }
        else if (skillProperties.IdSkill == (int)Define.lincude_HungBao)
        {
            // Six slots, 0 to 5, each from its own stats and value.
            values.Add(Utilities.GetString(skillProperties.GetLongValue(0)));
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(1))));
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(2), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(2))) + "%");
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(3), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(3)) + "%"));
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(4), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(4)) + "%"));
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(5), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(5)) + "%"));
        }
        else if (skillProperties.IdSkill == (int)Define.lincude_DeTu)
        {
            // Four slots, 0 to 3.
            values.Add(Utilities.GetString(skillProperties.GetLongValue(0)));
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(1))));
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(2), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(2))) + "%");
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(3), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(3)) + "%"));
        }
        else if (skillProperties.IdSkill == (int)Define.lincude_Xung)
        {
            // Five slots; slot 4 has no percent sign.
            values.Add(Utilities.GetString(skillProperties.GetLongValue(0)));
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(1))));
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(2), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(2))) + "%");
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(3), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(3)) + "%"));
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(4), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(4))));
        }
        else if (skillProperties.IdSkill == (int)Define.lincude_Trong)
        {
            values.Add(Utilities.GetString(skillProperties.GetLongValue(0)));
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(1))));
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(2), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(2))));
            // Slot 3 takes value 4 and slot 4 takes value 5. Slot 5 uses stats 7 with value 6, and
            // slot 6 uses stats 8 with value 7, rounded.
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(3), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(4)) + "%"));
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(4), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(5)) + "%"));
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(7), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(6)) + "%"));
            values.Add(Utilities.GetString(Mathf.RoundToInt(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(8), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(7)))));
        }
        else if (skillProperties.IdSkill == (int)Define.lincude_Dam)
        {
            values.Add(Utilities.GetString(skillProperties.GetLongValue(0)));
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(1))));
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(2), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(2))));
            // Slots 3 and 4 take values 4 and 5 with stats 3 and 4.
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(3), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(4)) + "%"));
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(4), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(5)) + "%"));
        }
        else if (skillProperties.IdSkill == (int)Define.lincude_ThienLoiDieuPhong)
        {
            // Five slots, each from its own stats and value.
            values.Add(Utilities.GetString(skillProperties.GetLongValue(0)));
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(1))));
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(2), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(2))));
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(3), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(3)) + "%"));
            values.Add(Utilities.GetString(Utilities.CalculatorCooldown(skillProperties.GetSkillStats(4), skillProperties.GetLongValue(0), skillProperties.GetLongValue(1), skillProperties.GetLongValue(0), skillProperties.GetLongValue(2), 0, skillProperties.GetLongValue(4)) + "%"));
        }

        return values;
    }

    private string ReplaceSkillPlaceholders(string description, List<string> current, List<string> next, List<string> max)
    {
        if (string.IsNullOrEmpty(description))
        {
            return string.Empty;
        }

        System.Text.StringBuilder builder = new System.Text.StringBuilder(description.Length);
        for (int i = 0; i < description.Length; i++)
        {
            if (description[i] != '@')
            {
                builder.Append(description[i]);
                continue;
            }

            // An '@' among the last two characters cannot start a placeholder and is copied as it
            // is.
            if (i + 2 >= description.Length)
            {
                builder.Append(description[i]);
                continue;
            }

            char typeChar = description[i + 1];
            int digitStart = i + 2;
            int digitEnd = digitStart;
            while (digitEnd < description.Length && char.IsDigit(description[digitEnd]))
            {
                digitEnd++;
            }

            // On a failed match only the '@' is copied, and scanning resumes at the next
            // character, so a trailing "@F0" comes out unchanged.
            if (digitEnd == digitStart || digitEnd >= description.Length || description[digitEnd] != '@')
            {
                builder.Append(description[i]);
                continue;
            }

            int slotIndex = Utilities.GetInt(description.Substring(digitStart, digitEnd - digitStart));
            builder.Append(GetPlaceholderValue(slotIndex, current, next, max));
            // Skips to the closing '@'; the loop increment then moves past it.
            i = digitEnd;
        }

        return builder.ToString();
    }

    /// <summary>
    /// Slots outside 0 to 7 give "0", as does a slot missing from current or holding empty text.
    /// </summary>
    private string GetPlaceholderValue(int index, List<string> current, List<string> next, List<string> max)
    {
        if (index < 0 || index > 7)
        {
            return "0";
        }

        string currentValue = GetValueAt(current, index);

        return string.IsNullOrEmpty(currentValue) ? "0" : currentValue;
    }

    /// <summary>
    /// A null list or an index outside it gives an empty string, which GetPlaceholderValue turns
    /// into "0".
    /// </summary>
    private string GetValueAt(List<string> values, int index)
    {
        return values != null && index >= 0 && index < values.Count ? values[index] : string.Empty;
    }

    private void SetupLayout()
    {
    }

    /// <summary>
    /// The skill detail popup when it is open, null otherwise.
    /// </summary>
    public static PopupUpgradeSkill instance => FindObjectOfType<PopupUpgradeSkill>();

    /// <summary>
    /// Closes the skill detail shown over the skill chooser.
    /// </summary>
    public void CloseSkillInChooseSkill()
    {
        Close();
    }
}
