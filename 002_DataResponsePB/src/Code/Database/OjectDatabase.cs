using Scripts.Common;
using UnityEngine;

namespace Code.Database
{
    /// <summary>
    /// Only KIM is given a number; MOC to THO follow on as 2 to 5, so inserting a member shifts
    /// every later value.
    /// </summary>
    public enum PropertiesClass
    {
        KIM = 1,
        MOC,
        THUY,
        HOA,
        THO
    }


    public enum PropTypeEquip
    {
        MAIN_EQUIP = 1, // Trang bị chính
        CHI_SO_NGOC = 2, // Chỉ số ngọc
        CHI_SO_PET = 3, // Chỉ số pet
        KICH_AN = 4 // Kích ẩn
    }


    /// <summary>
    /// Several numbers are skipped, such as 30, 32, 60, 61 and 72, so a stored value must not be
    /// read as an array index.
    /// </summary>
    public enum ItemTypeBuff
    {
        ADD_DAMAGE = 1, // Cộng vào sát thương
        ADD_MANA = 2, // Cộng vào Mana
        ADD_HP = 3, // Cộng vào HP
        ADD_DEFEND = 4, // Cộng vào phòng thủ
        ADD_MOVE_SPEED = 5, // Di chuyển nhanh hơn
        ADD_ATTACK_SPEED = 6, // Tấn công nhanh hơn
        ADD_CRIT = 7, // Cộng tỉ lệ chí mạng
        ADD_CRIT_DAMAGE = 8,
        PERCENT_DAMAGE = 9, // Cộng thêm % sát thương
        PERCENT_MANA = 10, // Cộng thêm % Mana
        PERCENT_HP = 11, // Cộng thêm % máu
        ADD_AVOID = 12, // Cộng tỷ lệ né
        ADD_DAMAGE_PHAN = 13,
        HEAL_HP_PER_SECOND = 14, // Hồi HP mỗi giây
        HEAL_MP_PER_SECOND = 15, // Hồi MP mỗi giây
        ADD_HUT_MAU = 16, // Hút máu của người chơi
        ADD_HUT_MANA = 17,
        ADD_HUT_MAU_QUAI = 18, // Hút máu của quái
        ADD_HUT_MANA_QUAI = 19, // Hút Mana của quái
        BUFF_EXP = 20,
        GIAM_SAT_THUONG = 21, // Giảm sát thương nhận được
        SAT_THUONG_PHONG = 22,
        SAT_THUONG_LOI = 23,
        SAT_THUONG_THUY = 24,
        SAT_THUONG_HOA = 25,
        SAT_THUONG_THO = 26,
        ST_LEN_GOKU = 27, // Sát thương lên Goku
        ST_LEN_VEGETA = 28, // Sát thương lên Vegeta
        ST_LEN_BROLY = 29, // Sát thương lên Broly
        ST_LEN_GOHAN = 31, // Tương tự
        ADD_HEAL = 33,
        REPLACE_CHARKA_FOR_HP = 34,
        ADD_BAO_KICH_ITACHI = 35,
        BUFF_HEAL = 36,
        BUFF_BAC_FARM_ENEMY = 37,
        BUFF_DAMAGE_ATTACK_ENEMY = 38,
        ADD_XUYEN_GIAP = 39, // Cộng thêm xuyên giáp
        GIAM_HOI_CHIEU_NHAN_THUAT = 40,
        GIAM_HOI_CHIEU_BI_THUAT = 41,
        STUN_BY_NORMAL_ATTACK = 42,
        THIEU_DOT_BY_NORMAL_ATK = 43,
        SILENT_BY_NORMAL_ATK = 44,
        CANT_HEAL_BY_NORMAL_ATK = 45,
        HUT_MAU_BY_NORMAL_ATK = 46,
        HUT_MANA_BY_NORMAL_ATK = 47,
        TI_LE_NE_HIEU_UNG_BAT_LOI = 48,
        BUFF_DAMAGE_ALL_BI_THUAT = 49,
        ADD_CHINH_XAC = 50,
        CAM_HEALTH_BY_TIME = 51,
        BUFF_HUT_MAU_BY_NOI_TAI_DE_TU = 52,
        BUFF_RYO_XU_FARM_ENEMY = 53,
        HEAL_PERCEND_MAX_VALUE = 54,
        BUFF_VANG_FARM_ENEMY = 55,
        TRUNG_DOC_BY_NOMAL_ATK = 56,
        SUY_YEU = 57,
        BAO_KICK = 58, //Bạo kích
        HEAL_HP_MP_30S = 59,
        PERCENT_HUT_MAU = 62, // Hút %  Máu
        PERCENT_HUT_MANA = 63, // Hút % Mana(KI)
        BUFF_SAT_THUONG_DANH_THUONG = 64,
        BUFF_ST_DICH_CHUYEN_TUC_THOI = 65,
        GIAM_SAT_THUONG_TU_QUAI = 66,
        BUFF_SAT_THUONG_CHUONG = 67,
        RATE_STUN_3S = 68,
        HAP_THU = 69,
        ADD_HP_KI_1s = 70,
        HAP_THU_JIREN = 71,
        GIAM_SAT_THUONG_HE_HOA = 73,
        GIAM_SAT_THUONG_HE_THUY = 74,
        GIAM_SAT_THUONG_HE_LOI = 75,
        PERCENT_GIAP = 76,
        PERCENT_GIAM_SAT_THUONG = 77,
        /// <summary>
        /// Party-wide buffs start at 500, keeping them apart from the per-item kinds below.
        /// </summary>
        ALL_PARTY_BUFF_AVOID = 500,
        ALL_PARTY_BUFF_ATTACKSPEED = 501,
        ALL_PARTY_BUFF_HEAL_HP = 502,
        ALL_PARTY_BUFF_DAMAGE = 503,
        ALL_PARTY_BUFF_MAX_HP = 504,

    }    
}
