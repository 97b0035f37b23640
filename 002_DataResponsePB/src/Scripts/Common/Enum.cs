namespace Scripts.Common
{
    /// <summary>
    /// NIL is the default value of an unassigned field of this type, so it marks a state that was
    /// never set.
    /// </summary>
    public enum NetConnectionState { NIL, INIT, CONNECTED, DISCONNECTED, CONNECTFAILED, CONNECTING }


    public enum NpcActionBtn
    {
        NHIEM_VU = 1,// nhiem vu
    }
    /// <summary>
    /// Values are not in declaration order and have gaps, so code must go by the number, not the
    /// position; DONG is zero and is the default of an unset field.
    /// </summary>
    public enum ListNPCAction
    {
        DONG = 0,
        /// <summary>
        /// The main-quest pair sits at 998 and 999, apart from the running sequence, so new actions
        /// can keep counting up from 37 without clashing.
        /// </summary>
        NHIEM_VU_CHINH = 998,     // Nhiem Vu Chinh
        TRA_NHIEM_VU_CHINH = 999, // Tra NV Chinh
        NHIEM_VU_HANG_NGAY = 1,   // Nhiem Vu Hang Ngay
        CUA_HANG_TRANG_BI = 2,    // Cua Hang Trang Bi
        CUA_HANG_TIEU_THU = 3,    // Cua Hang Tieu Thu
        NANG_CAP = 4,
        BANG_XEP_HANG = 5,        // Bang xep hang
        PHO_BAN = 6,
        RUONG_HOAN_MY_4X = 7,
        DOI_HAO_QUANG = 8,
        RUONG_HOAN_MY_6X = 9,
        RUONG_HOAN_MY_7X = 10,
        RUONG_HOAN_MY_8X = 11,
        SK_KKS = 12,
        DOI_QUA_1_SK = 13,
        DOI_QUA_2_SK = 14,
        DOI_QUA_3_SK = 15,
        DOI_QUA_4_SK = 16,
        THONG_TIN_SU_KIEN = 17,
        CHON_PHU_PHEP = 18,
        HUONG_DAN = 19,
        DICH_CHUYEN = 20,
        SU_KIEN = 21,
        SHOP = 22,
        THAN_RAN = 23,		// THAN RAN

        NHAN_RUONG_VAN_CHUYEN = 24, // NHAN RUONG VAN CHUYEN
        TRA_RUONG_VAN_CHUYEN = 25,// TRA RUONG VAN CHUYEN
        DOI_RUONG_VAN_CHUYEN = 26,// DOI RUONG VAN CHUYEN
        PHU_SONTHUYPK = 27,
        NHAP_HOC = 28, // Nhap hoc cho nguoi moi choi.
        VAO_LANG_THO_REN = 29, // Vao lang tho ren
        TINH_LUYEN_TRANG_BI = 30, // TINH LUYEN TRANG BI
        VAO_NUI_TU_DANG = 31,
        DOI_THOI_VANG = 32, //Doi thoi vang ve phuc vang
        DOI_NGUYEN_LIEU = 33,
        VAO_NHA_HOANG = 34,
        VAO_AM_PHU = 35, // vao am phu 
        SIEU_DO = 36,
    }
}
