/*
 * Shows a disciple's info popup: base points, derived stats and resistances, the exp bar, HP/MP
 * bars, equipment bonus text and buff icons. Init wires the two title tabs and selects the stats
 * tab; each tab switches which panels are visible. Show(DeTuData) stores the disciple and fills
 * the text through SetupDataUeTho. The later updaters (updateExp, UpdateKichBoTrangBi,
 * UpdateHpMPDetu) read currentDetu, so a disciple must have been shown first. Buff icons are
 * instantiated from Resources into ListBuffIcon, counted down in FixedUpdate, and destroyed by
 * RemoveIconBuff or Dispose.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UeThoThongTin : PopupBase
{
    private DeTuData currentDetu;

    private bool isInited;

    [SerializeField]
    private TextMeshProUGUI txtPointSucManh;

    [SerializeField]
    private TextMeshProUGUI txtPointTheLuc;

    [SerializeField]
    private TextMeshProUGUI txtPointNhanhNhen;

    [SerializeField]
    private TextMeshProUGUI txtPointCharka;

    [SerializeField]
    private TextMeshProUGUI txtValueHp;

    [SerializeField]
    private TextMeshProUGUI txtValueCharka;

    [SerializeField]
    private TextMeshProUGUI txtValueSatThuong;

    [SerializeField]
    private TextMeshProUGUI txtValueGiamSatThuong;

    [SerializeField]
    private TextMeshProUGUI txtValueNeTranh;

    [SerializeField]
    private TextMeshProUGUI txtValueTiLeChiMang;

    [SerializeField]
    private TextMeshProUGUI txtValueSatThuongChiMang;

    [SerializeField]
    private TextMeshProUGUI txtValueChinhXac;

    [SerializeField]
    private TextMeshProUGUI txtValueKhangPhong;

    [SerializeField]
    private TextMeshProUGUI txtValueKhangLoi;

    [SerializeField]
    private TextMeshProUGUI txtValueKhangThuy;

    [SerializeField]
    private TextMeshProUGUI txtValueKhangHoa;

    [SerializeField]
    private TextMeshProUGUI txtValueKhangTho;

    [SerializeField]
    private TextMeshProUGUI txtValueGiap;

    [SerializeField]
    private TextMeshProUGUI txtValueExp;

    [SerializeField]
    private Image imgValueExp;

    [SerializeField]
    private TextMeshProUGUI txtDH1;

    [SerializeField]
    private TextMeshProUGUI txtDH2;

    /// <summary>
    /// Level-up table cache, filled once on the first updateExp call while it is empty.
    /// </summary>
    private List<PlayerLevelUpInfo> playerExpLevelUpInfos = new List<PlayerLevelUpInfo>();

    [SerializeField]
    private TextMeshProUGUI txtThucTinh;

    [SerializeField]
    private GameObject titleThucTinh;

    [SerializeField]
    private TextMeshProUGUI txtHPBar;

    [SerializeField]
    private Image hPBar;

    [SerializeField]
    private TextMeshProUGUI txtMPBar;

    [SerializeField]
    private Image mPBar;

    [SerializeField]
    private TextMeshProUGUI txtNoitai;

    [SerializeField]
    private TextMeshProUGUI txtTiemNangDes;

    [SerializeField]
    private TextMeshProUGUI txtBo8;

    [SerializeField]
    private TextMeshProUGUI txtValueBo8;

    [SerializeField]
    private TextMeshProUGUI txtBo12;

    [SerializeField]
    private TextMeshProUGUI txtValueBo12;

    [SerializeField]
    private TextMeshProUGUI txtBo14;

    [SerializeField]
    private TextMeshProUGUI txtValueBo14;

    [SerializeField]
    private TextMeshProUGUI txtBo16;

    [SerializeField]
    private TextMeshProUGUI txtValueBo16;

    [SerializeField]
    private Sprite Sprite_On;

    [SerializeField]
    private Sprite Sprite_Off;

    [SerializeField]
    private Button TitleChiSo;

    [SerializeField]
    private Button TitleKichBo;

    /// <summary>
    /// The tab that is currently disabled, kept so it can be enabled again when the other tab is
    /// pressed.
    /// </summary>
    private Button _lastTitleBtn;

    /// <summary>
    /// Live buff icons; FixedUpdate ticks them and Dispose destroys them.
    /// </summary>
    [SerializeField]
    private List<CharacterBuffIcon> ListBuffIcon;

    [SerializeField]
    private Transform BuffIconHolderTrans;

    [SerializeField]
    private GameObject bufParent;

    /// <summary>
    /// Inside FixedUpdate, Unity returns the fixed timestep from Time.deltaTime, so each icon
    /// counts down by that step.
    /// </summary>
    private void FixedUpdate()
    {
        for (int i = 0; i < ListBuffIcon.Count; i++)
        {
            ListBuffIcon[i].TimeDown(Time.deltaTime);
        }
    }

    public override void Close()
    {
        base.Close();
    }

    public override void Dispose()
    {
        // DestroyImmediate removes the icons at once, before the list that references them is
        // cleared.
        for (int i = 0; i < ListBuffIcon.Count; i++)
        {
            CharacterBuffIcon characterBuffIcon = ListBuffIcon[i];
            Object.DestroyImmediate(characterBuffIcon.gameObject);
        }
        ListBuffIcon.Clear();
    }

    public override void Init(UiManager _uiManager)
    {
        uiManager = _uiManager;
        isInited = true;
        TitleChiSo.onClick.AddListener(delegate
        {
            OnClick_TitleBtn(TitleChiSo);
        });
        TitleKichBo.onClick.AddListener(delegate
        {
            OnClick_TitleBtn(TitleKichBo);
        });
        // Selects the stats tab at start, which also leaves that tab non-interactable.
        OnClick_TitleBtn(TitleChiSo);
    }

    public override void Show()
    {
        base.Show();
        SetupDataUeTho(currentDetu);
    }

    /// <summary>
    /// The pressed tab gets Sprite_On and the selected label color, and the other tab gets
    /// Sprite_Off. The label is child index 2, so each tab needs at least three children.
    /// </summary>
    private void OnClick_TitleBtn(Button btn)
    {
        Image component = TitleKichBo.GetComponent<Image>();
        Image component2 = TitleChiSo.GetComponent<Image>();
        bool flag = TitleKichBo == btn;
        component.sprite = (flag ? Sprite_On : Sprite_Off);
        TitleKichBo.transform.GetChild(2).GetComponent<TextMeshProUGUI>().color = (TitleKichBo.interactable ? (flag ? new Color(1f, 34f / 51f, 0f, 1f) : new Color(0.5f, 0.5f, 0.5f, 1f)) : (flag ? new Color(1f, 34f / 51f, 0f, 1f) : new Color(0.6862745f, 71f / 85f, 0f, 1f)));
        component2.sprite = ((TitleChiSo == btn) ? Sprite_On : Sprite_Off);
        TitleChiSo.transform.GetChild(2).GetComponent<TextMeshProUGUI>().color = ((TitleChiSo == btn) ? new Color(1f, 34f / 51f, 0f, 1f) : new Color(0.5f, 0.5f, 0.5f, 1f));
        if (TitleChiSo == btn)
        {
            txtNoitai.gameObject.SetActive(true);
            txtTiemNangDes.gameObject.SetActive(false);
            bufParent.SetActive(true);
            titleThucTinh.SetActive(false);
        }
        else if (TitleKichBo == btn)
        {
            txtNoitai.gameObject.SetActive(false);
            txtTiemNangDes.gameObject.SetActive(true);
            bufParent.SetActive(false);
            titleThucTinh.SetActive(true);
        }
        // The pressed tab is disabled so it cannot be pressed again, and the previous tab is
        // enabled again. On the first call _lastTitleBtn is null, so only the disable happens.
        btn.interactable = false;
        if (_lastTitleBtn != null && _lastTitleBtn != btn)
        {
            _lastTitleBtn.interactable = true;
        }
        _lastTitleBtn = btn;
    }

    public void Show(DeTuData deTuData)
    {
        currentDetu = deTuData;
        Show();
    }

    private void SetupChiSoNoitai()
    {
        txtBo8.text = StringConfig.GetString(426330);
        txtBo12.text = StringConfig.GetString(426331);
        txtBo14.text = StringConfig.GetString(426332);
        txtBo16.text = StringConfig.GetString(426333);
        // These values are stored in thousandths: a healHpBonusPerBoss of 12500 gives "12.5",
        // which is formatted and then has "%" appended.
        txtValueBo8.text = string.Format(StringConfig.GetString(426342), (currentDetu.healHpBonusPerBoss / 1000.0).ToString("F1")) + "%";
        txtValueBo12.text = string.Format(StringConfig.GetString(426342), (currentDetu.healMpBonusPerBoss / 1000.0).ToString("F1")) + "%";
        txtValueBo14.text = string.Format(StringConfig.GetString(426342), (currentDetu.healHpBoss / 1000.0).ToString("F1")) + "%";
        txtValueBo16.text = string.Format(StringConfig.GetString(426342), (currentDetu.healMpBoss / 1000.0).ToString("F1")) + "%";
    }

    public void SetupDataUeTho(DeTuData deTuData)
    {
        currentDetu = deTuData;
        SetupChiSoNoitai();
        txtPointSucManh.text = deTuData.pointDamage.ToString();
        txtPointTheLuc.text = deTuData.pointHp.ToString();
        txtPointNhanhNhen.text = deTuData.pointThanPhap.ToString();
        txtPointCharka.text = deTuData.pointChakra.ToString();
        txtValueHp.text = deTuData.GetChiSo(PlayerStats.MAX_HP).ToString();
        txtValueCharka.text = deTuData.GetChiSo(PlayerStats.MAX_MANA).ToString();
        txtValueSatThuong.text = deTuData.GetChiSo(PlayerStats.CURRENT_DAMAGE).ToString();
        txtValueGiamSatThuong.text = deTuData.GetChiSo(PlayerStats.GIAM_SAT_THUONG).ToString();
        txtValueNeTranh.text = deTuData.GetChiSo(PlayerStats.AVOID).ToString();
        // PERCENT_CRIT is stored in tenths, so 155 shows as 15.5. Zero or below uses the other
        // format string with 0.
        txtValueTiLeChiMang.text = ((deTuData.GetChiSo(PlayerStats.PERCENT_CRIT) > 0) ? (string.Format(StringConfig.GetString(426367), deTuData.GetChiSo(PlayerStats.PERCENT_CRIT) / 10.0) + "%") : (string.Format(StringConfig.GetString(426366), 0) + "%"));
        txtValueSatThuongChiMang.text = (deTuData.GetChiSo(PlayerStats.CRIT) / 10.0).ToString() + "%";
        txtValueChinhXac.text = deTuData.GetChiSo(PlayerStats.CHINH_XAC).ToString();
        // "404" is shown when listChiSo has no entry for the stat.
        txtValueGiap.text = (deTuData.listChiSo.ContainsKey((int)PlayerStats.DEFEND) ? deTuData.listChiSo[(int)PlayerStats.DEFEND].ToString() : "404");
        string stringData = StringConfig.GetString(50065);
        if (stringData != null)
        {
            txtThucTinh.text = stringData;
        }
        // Each resistance label reads its KHANG_* stat from listChiSo.
        txtValueKhangLoi.text = (deTuData.listChiSo.ContainsKey((int)PlayerStats.KHANG_LOI) ? (deTuData.listChiSo[(int)PlayerStats.KHANG_LOI] / 10.0).ToString() : "404");
        txtValueKhangThuy.text = (deTuData.listChiSo.ContainsKey((int)PlayerStats.KHANG_THUY) ? (deTuData.listChiSo[(int)PlayerStats.KHANG_THUY] / 10.0).ToString() : "404");
        txtValueKhangHoa.text = (deTuData.listChiSo.ContainsKey((int)PlayerStats.KHANG_HOA) ? (deTuData.listChiSo[(int)PlayerStats.KHANG_HOA] / 10.0).ToString() : "404");
        // The Tho resistance is read from dicResPhys under key 4, not from listChiSo.
        txtValueKhangTho.text = (deTuData.dicResPhys.ContainsKey(4) ? (deTuData.dicResPhys[4] / 10.0).ToString() : "404");
        txtValueKhangPhong.text = (deTuData.listChiSo.ContainsKey((int)PlayerStats.KHANG_PHONG) ? (deTuData.listChiSo[(int)PlayerStats.KHANG_PHONG] / 10.0).ToString() : "404");
        // Exp needed for the disciple's level, taken from the player level table.
        int exp = (int)GameTables.playerGtb.GetData(deTuData.level).exp;
        string text = (deTuData.exp * 100.0 / (double)exp).ToString("F2");
        // "F2" followed by dropping the last character leaves one decimal, cut rather than
        // rounded: 1234 of 5000 gives "24.68", which becomes "24.6".
        string text2 = text.Substring(0, text.Length - 1);
        txtValueExp.text = text2 + "%";
        double fillVal = deTuData.exp * 100.0 / (double)exp / 100.0;
        imgValueExp.fillAmount = (float)fillVal;
        // The bar uses the first color below a full ratio of 1.0 and switches to the second color
        // at or above it.
        imgValueExp.color = ((fillVal < 1.0) ? new Color(41f / 255f, 186f / 255f, 1f, 1f) : new Color(0.99215686f, 78f / 85f, 0.17254902f, 1f));
    }

    /// <summary>
    /// Max HP is level² × 4 + pointHp × floor(level/10) + pointHp × 4 + 200; at level 20 with
    /// pointHp 10 that is 1600 + 20 + 40 + 200 = 1860. Max MP uses ×3, pointChakra and +100.
    /// </summary>
    private void UpdateHpMPDetu(long curentHp, long curentMp)
    {
        long num = (long)Mathf.Pow(currentDetu.level, 2f) * 4L + currentDetu.pointHp * (long)Mathf.Floor((float)currentDetu.level / 10f) + currentDetu.pointHp * 4L + 200L;
        long num2 = (long)Mathf.Pow(currentDetu.level, 2f) * 3L + currentDetu.pointChakra * (long)Mathf.Floor((float)currentDetu.level / 10f) + currentDetu.pointChakra * 4L + 100L;
        double num3 = 0.0;
        double num4 = 0.0;
        // Bonus keys 710026 and 710031 add directly to the HP and MP multipliers. Any other key
        // counts only if its commonBonusGtb row has PropertyId 11015 (HP) or 11035 (MP).
        foreach (KeyValuePair<int, int> item in currentDetu.LordAchieveBonus)
        {
            if (item.Key == 710026)
            {
                // A value of at least 1000 is divided by 10000, and a smaller value by 1000: 500
                // gives 0.5 and 1500 gives 0.15.
                num3 += ((double)item.Value / 1000.0 >= 1.0) ? ((double)item.Value / 10000.0) : ((double)item.Value / 1000.0);
                continue;
            }
            if (item.Key == 710031)
            {
                num4 += ((double)item.Value / 1000.0 >= 1.0) ? ((double)item.Value / 10000.0) : ((double)item.Value / 1000.0);
                continue;
            }
            CommonBonusGtbData commonBonusGtbData = GameTables.commonBonusGtb.Get(item.Key);
            if (commonBonusGtbData != null)
            {
                if (commonBonusGtbData.PropertyId == 11015)
                {
                    num3 += ((double)item.Value / 1000.0 >= 1.0) ? ((double)item.Value / 10000.0) : ((double)item.Value / 1000.0);
                }
                else if (commonBonusGtbData.PropertyId == 11035)
                {
                    num4 += ((double)item.Value / 1000.0 >= 1.0) ? ((double)item.Value / 10000.0) : ((double)item.Value / 1000.0);
                }
            }
        }
        // The base value is scaled by 1 + bonus and rounded up; 1860 with a bonus of 0.5 gives
        // 2790.
        long num5 = (long)Mathf.Ceil((float)num * (1f + (float)num3));
        long num6 = (long)Mathf.Ceil((float)num2 * (1f + (float)num4));
        // A zero maximum shows 0% instead of dividing by zero.
        double num7 = ((num5 != 0L) ? ((double)curentHp * 100.0 / (double)num5) : 0.0);
        double num8 = ((num6 != 0L) ? ((double)curentMp * 100.0 / (double)num6) : 0.0);
        txtHPBar.text = num7.ToString("F1") + "%";
        txtMPBar.text = num8.ToString("F1") + "%";
        hPBar.fillAmount = (float)(num7 / 100.0);
        mPBar.fillAmount = (float)(num8 / 100.0);
    }

    /// <summary>
    /// Exp 0 shows "0%" but leaves a fill of 0.05 so the bar stays visible. Otherwise the
    /// percentage is worked out as in SetupDataUeTho, against the exp threshold for
    /// currentDetu.level.
    /// </summary>
    public void updateExp(long Exp, int level)
    {
        if (playerExpLevelUpInfos.Count == 0)
        {
            foreach (PlayerLevelUpInfo enumerateValue in GameTables.playerGtb.GetBossEnumerateValues())
            {
                playerExpLevelUpInfos.Add(enumerateValue);
            }
        }
        if (Exp == 0L)
        {
            txtValueExp.text = "0%";
            imgValueExp.fillAmount = 0.05f;
            return;
        }
        int exp = (int)GameTables.playerGtb.GetData(currentDetu.level).exp;
        // Exp × 100 is computed in long before it is converted, and is then divided by the level
        // threshold.
        string text = ((double)(Exp * 100) / (double)exp).ToString("F2");
        string text2 = text.Substring(0, text.Length - 1);
        txtValueExp.text = text2 + "%";
        double fillVal = (double)(Exp * 100) / (double)exp / 100.0;
        imgValueExp.fillAmount = (float)fillVal;
        imgValueExp.color = ((fillVal < 1.0) ? new Color(41f / 255f, 186f / 255f, 1f, 1f) : new Color(0.99215686f, 78f / 85f, 0.17254902f, 1f));
    }

    public void UpdateKichBoTrangBi()
    {
        // Equipment is grouped into four buckets. VoKhi, ThanPha and TrangBi share the TrangBi
        // bucket, and items of any other type are left out.
        Dictionary<TrangBiType, List<Struct_InfoItemSlot>> dictionary = new Dictionary<TrangBiType, List<Struct_InfoItemSlot>>();
        dictionary.Add(TrangBiType.TrangBi, new List<Struct_InfoItemSlot>());
        dictionary.Add(TrangBiType.Skin, new List<Struct_InfoItemSlot>());
        dictionary.Add(TrangBiType.HonHonThu, new List<Struct_InfoItemSlot>());
        dictionary.Add(TrangBiType.ChiaKhoa, new List<Struct_InfoItemSlot>());
        Dictionary<TrangBiType, List<Struct_InfoItemSlot>> dictionary2 = dictionary;
        for (int i = 0; i < currentDetu.ListItemTrangBi.Count; i++)
        {
            Struct_InfoItemSlot trangBiItem = currentDetu.ListItemTrangBi[i];
            switch ((TrangBiType)GameTables.trangbiiteminfogtb.Get((int)trangBiItem.IdInfo).DataTrangBi.TypeTrangBi)
            {
                case TrangBiType.Skin:
                    {
                        dictionary2[TrangBiType.Skin].Add(trangBiItem);
                        break;
                    }
                case TrangBiType.HonHonThu:
                    {
                        dictionary2[TrangBiType.HonHonThu].Add(trangBiItem);
                        break;
                    }
                case TrangBiType.ChiaKhoa:
                    {
                        dictionary2[TrangBiType.ChiaKhoa].Add(trangBiItem);
                        break;
                    }
                case TrangBiType.VoKhi:
                case TrangBiType.ThanPha:
                case TrangBiType.TrangBi:
                    {
                        dictionary2[TrangBiType.TrangBi].Add(trangBiItem);
                        break;
                    }
            }
        }
        string text = "";
        foreach (KeyValuePair<TrangBiType, List<Struct_InfoItemSlot>> item in dictionary2)
        {
            for (int j = 0; j < item.Value.Count; j++)
            {
                Struct_InfoItemSlot trangBiItem2 = item.Value[j];
                TrangBiInfoGtbData trangBiInfoGtbData = GameTables.trangbiiteminfogtb.Get((int)trangBiItem2.IdInfo);
                TrangBiGtbData dataTrangBi = trangBiInfoGtbData.DataTrangBi;
                // Items with no BonusTime entries add no text.
                if (dataTrangBi.BonusTime == null || dataTrangBi.BonusTime.Count <= 0)
                {
                    continue;
                }
                foreach (BonusData item2 in dataTrangBi.BonusTime)
                {
                    // Bonus ids of 0, and ids missing from itembonusgtb, are skipped. Entries with
                    // PropertyId 15 are filtered out before ConvertBonus.
                    if (item2.Bonus != 0 && GameTables.itembonusgtb.TryGet((int)item2.Bonus, out var data))
                    {
                        Dictionary<int, long> dictionary3 = Utils.ConvertBonus((from bonus in data.CommonBonus
                                                                                where bonus.PropertyId != 15
                                                                                select bonus).ToList());
                        for (int k = 0; k < dictionary3.Keys.Count; k++)
                        {
                            int key = dictionary3.Keys.ElementAt(k);
                            string color = trangBiInfoGtbData.Color;
                            // Each bonus is wrapped in a TextMeshPro color tag with the item's
                            // color; bonuses from one entry are joined with " - ", and each entry
                            // ends with "###".
                            text = text + "<color=" + color + ">" + TraitData.GetText(key, currentDetu.level, (int)dictionary3[key], trangBiInfoGtbData.IdColor) + "</color>" + ((k != dictionary3.Keys.Count - 1) ? " - " : "");
                        }
                        text += "###";
                    }
                }
            }
        }
        txtNoitai.text = text;
        // Refreshes the four boss-bonus labels after the equipment text is set.
        SetupChiSoNoitai();
    }

    public void UpdateEfx(Dictionary<int, long> dataa)
    {
        // The indexer throws KeyNotFoundException if any of the four keys is absent; the crit
        // values use the same tenths scaling as SetupDataUeTho.
        txtValueNeTranh.text = dataa[15112].ToString();
        txtValueTiLeChiMang.text = ((dataa[15121] > 0) ? (string.Format(StringConfig.GetString(426367), dataa[15121] / 10.0) + "%") : (string.Format(StringConfig.GetString(426366), 0) + "%"));
        txtValueSatThuongChiMang.text = (dataa[15122] / 10.0).ToString() + "%";
        txtValueChinhXac.text = dataa[15111].ToString();
    }

    /// <summary>
    /// Returns the first icon whose id matches, or null if none does.
    /// </summary>
    public CharacterBuffIcon CheckBuff(int id)
    {
        CharacterBuffIcon result = null;
        foreach (CharacterBuffIcon item in ListBuffIcon)
        {
            if (item.id == id)
            {
                result = item;
                break;
            }
        }
        return result;
    }

    public void UpdateTimeIconBuff()
    {
        for (int i = 0; i < ListBuffIcon.Count; i++)
        {
            ListBuffIcon[i].TimeDown(Time.deltaTime);
        }
    }

    public void SetIconBuff(int AvatarId, long time)
    {
        // The prefab is loaded from Resources on every call. Parenting with worldPositionStays
        // false keeps the prefab's local layout under the holder.
        GameObject obj = Object.Instantiate(Resources.Load("UIPopup/UeThoInfo/CharacterInfo/Buff_item") as GameObject, Vector3.zero, Quaternion.identity);
        obj.transform.SetParent(BuffIconHolderTrans.transform, worldPositionStays: false);
        obj.name = $"Character_{AvatarId}";
        _ = GameTables.characterNewGTB.GetData(AvatarId).AvatarID;
        CharacterBuffIcon component = obj.GetComponent<CharacterBuffIcon>();
        // Init receives the avatar id and the duration, and the icon joins ListBuffIcon so
        // FixedUpdate ticks it.
        component.Init(AvatarId, time);
        ListBuffIcon.Add(component);
    }

    public void RemoveIconBuff(CharacterBuffIcon icon)
    {
        GameObject gameObject = icon.gameObject;
        // The icon is removed from the list before Destroy, so it is no longer ticked even though
        // destruction is deferred.
        ListBuffIcon.Remove(gameObject.GetComponent<CharacterBuffIcon>());
        Object.Destroy(gameObject);
    }
}
