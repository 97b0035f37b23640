using System;
using Newtonsoft.Json;
using Spine;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

/// <summary>
/// Numbers 9 and 17 are unused. Casting an unlisted int to this enum gives an unnamed value, not an
/// error. Members are identified by their number, so keep the existing values when adding new ones.
/// </summary>
public enum TypeBattle
{
    NORMAL = 1,
    NORMAL_VIP = 2,
    PHU_BAN = 3,
    DOANH_TRAI = 4,
    DAI_CHIEN_NHAN_GIA = 5,
    DAI_CHIEN_GIA_TOC = 6,
    BOSS = 7,
    DAU_TRUONG_HAI_TAC = 8,
    SAN_BOSS = 10,
    THAP_THU_THACH = 11,
    DAI_HOI_VO_THUAT = 12,
    CHIEN_TRUONG_NHAN_GIA = 13,
    FIRE_BATTLE = 14,
    FREEZE_BATTLE = 15,
    TAP_KET = 16,
    TIEU_DOI_CHIEN = 18,
    SAN_BOSS_OMEGA = 19,
    SAN_BOSS_RONG_7_SAO = 20,
    THAP_SU_KIEN = 21,
    SON_THUY_PK = 22,
    DOANH_TRAI_AC_MONG = 23,
    DHVT_NHI_DONG = 24,
    DHVT_NGOAI_HANG = 25,
    BOSS_TG_FIDE = 26,
    BOSS_TG_ANDROID = 27,
    TO_DOI_SAN_BOSS = 28,
    BOSS_TG_DUOMA = 29,
    BOSS_TG_AKARA = 30,
    BOSS_TG_GUTAROU = 31,
    BOSS_TG_DAKIN = 32,
    LANG_THO_REN = 33,
    NUI_TU_DANG = 34,
    BOSS_TG_QUY_TRONG = 35,
    BOSS_TG_NHEN_TINH_RUI = 36,
    BOSS_TG_QUY_DOC_EMMU = 37,
    BOSS_TG_QUY_BEO = 38,
    NHA_HOANG = 39,
    AM_PHU = 40,
    // No number in the sources.
    SANBOSS_STARGUARDIAN = 56,
    // No number in the sources.
    AdVentDungeon = 57,
    WarTeam = 41, // No number in the sources.
    Expergray = 42, // No number in the sources.
    Towergold = 43, // No number in the sources.
    Point = 44, // No number in the sources.
    Workship = 45, // No number in the sources.
    Rebel = 46, // No number in the sources.
    TheTime = 47, // No number in the sources.
    Warpathred = 48, // No number in the sources.
    Dragon7Star = 49, // No number in the sources.
    BaseFrieza1 = 50, // No number in the sources.
    BaseFrieza2 = 51, // No number in the sources.
    BaseFrieza3 = 52, // No number in the sources.
    RedAssessment = 53, // No number in the sources.
    TragetGreen = 54, // No number in the sources.
    Team = 55, // No number in the sources.
}
