/// <summary>
/// Declares named integer codes as public const int fields and nothing else: the class has no
/// state, constructors or methods, so other code reads a value as CMDClient.NAME. The compiler
/// copies that number into the reading assembly at build time. Every value in the class is
/// distinct, so any set of them can serve as case labels in one switch without a duplicate-label
/// error. The values fall into loose numeric bands, but they are not declared in numeric order and
/// many numbers are left unassigned, so finding a free number means checking the whole list, not
/// just the last line.
/// </summary>
public class CMDClient
{
    /// <summary>
    /// PING is 0, the same as default(int), so an int that was never assigned compares equal to
    /// PING; code cannot tell an unset code from PING by value alone.
    /// </summary>
    public const int PING = 0;

    /// <summary>
    /// Because these are const, changing a number here changes it only in assemblies rebuilt
    /// against this class; an already built assembly keeps the old number it copied.
    /// </summary>
    public const int LOGIN_SUCCESS = 1;

    public const int LOGIN_FAIL = 2;

    public const int NEED_CREATE_CHARACTER = 3;

    public const int OTHER_LOGIN = 4;

    public const int CREATE_CHAR_FAIL = 5;

    public const int REGISTER_FAIL = 6;

    public const int DATA_MOVE = 7;

    /// <summary>
    /// The run stops at DATA_MOVE, which is 7, and resumes here at 10, so no constant has the value
    /// 8 or 9.
    /// </summary>
    public const int INFOR_ROOM = 10;

    public const int PLAYER_JOIN_ROOM = 11;

    public const int OTHER_PLAYER_INFO = 12;

    public const int PLAYER_QUIT_ROOM = 13;

    public const int DATA_SKILL_INFO = 14;

    public const int DATA_BI_THUAT_INFO = 15;

    public const int MERGE_WAPONE = 16;

    public const int CHECK_CAPTCHA = 17;

    public const int SET_FLAG_ID = 18;

    public const int UPGRADE_CHARACRER = 19;

    public const int THACH_DAU_RESULT = 20;

    /// <summary>
    /// 21 is skipped, because THACH_DAU_RESULT is 20 and this is 22.
    /// </summary>
    public const int UPDATE_MAX_SLOT_RESOURCE = 22;

    public const int RATE_ATTACK_SPEED = 23;

    public const int LIST_GIFT_ITEM = 24;

    public const int PLAYER_GO_HOME = 25;

    public const int PLAYER_GET_INFO_AREA = 26;

    /// <summary>
    /// 27 and 28 are unassigned, so this band jumps from 26 to 29.
    /// </summary>
    public const int NEW_LIST_EQUIP = 29;

    public const int INFO_MAIN_CHARACTER = 30;

    public const int INFO_CHARACTER_DATA = 31;

    public const int INFO_SHOP_PLAYER = 32;

    public const int BUY_ITEM_SHOP = 33;

    public const int CHARACTER_UPDATE_SKIN = 34;

    public const int TIME_SHOP_ITEM = 35;

    public const int TIME_ITEMS = 36;

    public const int EXP_FLY = 37;

    public const int UPDATE_DANH_HIEU = 38;

    public const int NEW_DANH_HIEU = 39;

    public const int USE_DANH_HIEU = 40;

    public const int USE_THAM_BAY = 41;

    public const int UPDATE_FLAG_GUILD = 42;

    /// <summary>
    /// No constant takes 43, so the sequence goes from 42 to 44.
    /// </summary>
    public const int PLAYER_REMOVE_STATE_PK = 44;

    public const int PLAYER_ASK_PK = 45;

    public const int PLAYER_ACCEPT_PK = 46;

    public const int PLAYER_DIE = 47;

    public const int PLAYER_ATTACK_PLAYER = 48;

    public const int PLAYER_FIND_ENEMY = 49;

    public const int PLAYER_ATTACK_ENEMY = 50;

    public const int ENEMY_ATTACK_PLAYER = 51;

    public const int DROP_ITEM = 52;

    public const int ITEM_ALL_PICK = 53;

    public const int REMOVE_ITEM = 54;

    public const int CHARACTER_BURNING = 55;

    public const int ENEMY_BURNING = 56;

    public const int INVALID_ATTACK = 57;

    public const int COLLECT_BATTLE_ITEM = 58;

    /// <summary>
    /// REVIVAL is 90 although it is declared among the 50s; sorted by value it sits just below
    /// ASK_TRADE at 91. UPDATE_PROPS on the next line resumes the run at 59, after
    /// COLLECT_BATTLE_ITEM at 58.
    /// </summary>
    public const int REVIVAL = 90;

    public const int UPDATE_PROPS = 59;

    public const int UPDATE_HP = 60;

    public const int UPDATE_MANA = 61;

    public const int UPDATE_EXP = 62;

    public const int LEVEL_UP = 63;

    public const int UPDATE_POINT_UP = 64;

    /// <summary>
    /// 65 belongs to ENEMY_CHASE_MOVE, declared further down, and 66 is unassigned, which is why
    /// the values jump from 64 to 67.
    /// </summary>
    public const int ENEMY_TP_TO_TARGET = 67;

    public const int UPDATE_HP_ENEMY = 68;

    /// <summary>
    /// 69 has no constant.
    /// </summary>
    public const int NPC_CHAT_INFO = 70;

    public const int ADD_NEW_NPC = 71;

    public const int REMOVE_NPC = 72;

    public const int REMOVE_EQUIP = 73;

    public const int QUESTION_NPC = 74;

    public const int LINK_PAYMENT = 75;

    public const int DAO_KHO_BAU_GUILDID = 76;

    public const int UPDATE_COOLDOWN_DANH_THUONG = 77;

    public const int UPDATE_DIEM_TAN_AC = 78;

    public const int USE_HAO_QUANG = 79;

    /// <summary>
    /// 80 is skipped between USE_HAO_QUANG at 79 and this 81.
    /// </summary>
    public const int UPDATE_TIME_EFFECT = 81;

    public const int QUIT_PHU_BAN = 82;

    /// <summary>
    /// 83 and 84 are unassigned.
    /// </summary>
    public const int PLAYER_DOI_TEN = 85;

    public const int USE_BANG_TEN = 86;

    public const int ASK_TRADE = 91;

    public const int ACCEPT_TRADE = 92;

    public const int HUY_CONFIRM_TRADE = 93;

    public const int CANCEL_TRADE = 94;

    public const int CONFIRM_TRADE = 95;

    public const int TRADE_DATA = 96;

    public const int TRADE_SUCCESS = 97;

    public const int END_TIME_TRADE = 98;

    /// <summary>
    /// 99 is unassigned, so the 100 band starts here after END_TIME_TRADE at 98.
    /// </summary>
    public const int ENEMY_DIE = 100;

    public const int SPAM_ENEMY = 101;

    public const int ENEMY_MOVE = 102;

    public const int ACTIVE_ENEMY = 103;

    /// <summary>
    /// By value, this 65 fills the space between UPDATE_POINT_UP at 64 and ENEMY_TP_TO_TARGET at
    /// 67, even though it is declared among the 100s.
    /// </summary>
    public const int ENEMY_CHASE_MOVE = 65;

    public const int UPDATE_SKIN = 104;

    public const int RENEW_ENEMY = 105;

    public const int RABK_INFO = 106;

    /// <summary>
    /// 107 has no constant, because RABK_INFO is 106 and this is 108.
    /// </summary>
    public const int HOP_THE = 108;

    public const int USE_PET = 109;

    public const int GET_BATTLE = 110;

    public const int WAIT_START_BATTLE = 111;

    public const int INFO_BATTLE = 112;

    public const int UPDATE_STATE_BATTLE = 113;

    public const int CLOSE_BATTLE_PHOBAN = 114;

    public const int QUIT_BATTLE = 115;

    public const int MASTER_CAN_CREATE_PHOBAN = 116;

    /// <summary>
    /// 117 to 119 are unassigned after MASTER_CAN_CREATE_PHOBAN at 116.
    /// </summary>
    public const int VONG_QUAY_DATA = 120;

    public const int RESULT_VONG_QUAY = 121;

    public const int GIFT_VONG_QUAY_BY_NUMBER = 122;

    public const int UPDATE_DIAMOND_VONGQUAY = 123;

    public const int NAP_DAU = 124;

    public const int PHUC_LOI_DATA = 125;

    public const int RECEIVE_GIFT_PHUC_LOI = 126;

    public const int VIP_DATA = 127;

    public const int LIST_GIFT_RECEIVED = 128;

    public const int INFO_VIP_TUAN = 129;

    public const int SYVAZA_TUU = 130;

    public const int PLAYER_JOIN_DAU_TRUONG_HAI_TAC = 131;

    public const int PLAYER_OUT_DAU_TRUONG_HAI_TAC = 132;

    public const int PLAYER_CHANGE_TEAM_DAU_TRUONG_HAI_TAC = 133;

    public const int DAU_TRUONG_HAI_TAC_KICK = 134;

    public const int DAU_TRUONG_HAI_TAC_READY = 135;

    public const int DAU_TRUONG_HAI_TAC_LIST_ROOM = 136;

    public const int DAU_TRUONG_HAI_TAC_CANCEL = 137;

    public const int DAU_TRUONG_HAI_TAC_RESULT = 138;

    public const int ALL_FLAG_ID = 139;

    public const int DANG_KI_SYVAZA_CONG_VO_DAI = 140;

    public const int NUMBER_DK_VO_DAI = 141;

    public const int NUMBER_DANG_KI_BHC = 142;

    /// <summary>
    /// 143 through 149 are unassigned. The next values step to 150, then 160, 162 and 163, which
    /// also leaves 151 to 159 and 161 free.
    /// </summary>
    public const int NOT_FIND_PLAYER = 150;

    public const int INFO_WORLDBOSS = 160;

    public const int INFO_DIEM_DANH = 162;

    public const int INFO_NAP_LEVEL = 163;

    public const int INFO_SALE_WEEK = 195;

    /// <summary>
    /// INFO_HO_TRO is 197 yet is declared before INFO_NANG_DONG at 196, so the values 195, 197 and
    /// 196 appear out of order; each is still distinct.
    /// </summary>
    public const int INFO_HO_TRO = 197;

    public const int INFO_NANG_DONG = 196;

    public const int INFO_HOAN_TRA = 198;

    public const int INFO_NAP_QUA_TET = 199;

    /// <summary>
    /// BAG starts the 200 band right after INFO_NAP_QUA_TET at 199.
    /// </summary>
    public const int BAG = 200;

    public const int UPDATE_BAG = 201;

    public const int UPDATE_OTHER_CHAR = 210;

    public const int UPDATE_MAIN_CHAR = 211;

    public const int INFO_PHO_BAN_PLAYER = 214;

    public const int INFO_DT_THU_THACH_PLAYER = 215;

    public const int POINT_DT_THU_THACH_PLAYER = 216;

    /// <summary>
    /// 217 to 219 are unassigned, and 221 to 229 are unassigned after this 220.
    /// </summary>
    public const int NUM_PLAYER_GIA_TOC_DC = 220;

    public const int TOP_DAME_OMEGA = 230;

    public const int TOP_DAME_RONG7SAO = 231;

    public const int ANIM_HAP_THU_SAT_THUONG = 232;

    public const int RESULT_INDEX_VQ = 233;

    public const int DATA_VONG_QUAY_DAC_BIET = 234;

    /// <summary>
    /// Nothing takes 235 through 296, so this band begins right after DATA_VONG_QUAY_DAC_BIET at
    /// 234.
    /// </summary>
    public const int UPDATE_RESOURCE = 297;

    public const int RESOURCE_PLAYER = 298;

    public const int SERVER_NOTICE = 299;

    public const int SERVER_NOTICE_NPC = 300;

    public const int EQUIP_UPGRADE = 301;

    public const int SERVER_NOTICE_RUNTEXT = 302;

    public const int EQUIP_SEPARATION = 303;

    public const int EQUIP_UPSTAR = 304;

    /// <summary>
    /// 305 is unassigned between EQUIP_UPSTAR at 304 and this 306.
    /// </summary>
    public const int ATTACH_DA_QUY_TO_EQUIP = 306;

    public const int REMOVE_DA_QUY_FROM_EQUIP = 307;

    public const int TAI_CHE_SUCCESS = 308;

    public const int OTHER_UPGRADE = 309;

    public const int UPDATE_EQUIP = 310;

    public const int UPDATE_STATE_ITEM = 311;

    public const int UPDATE_TIME_EQUIP_REMAIN = 312;

    public const int UPDATE_SKILL = 320;

    public const int UNLOCK_SKILL = 321;

    public const int REMAIN_LEARN_SKILL = 322;

    public const int ACITVE_AUTO = 323;

    public const int COOL_DOWN_SKILL = 324;

    public const int PLAYER_CREATE_BULLET = 325;

    public const int PLAYER_ATTACK_SUCCESS = 326;

    public const int NEW_BI_THUAT = 327;

    public const int UPDATE_POINT_SKILL = 328;

    public const int REQUIRE_DANG_KI_TAI_KHOAN = 329;

    public const int SKILL_DATA = 330;

    public const int INFO_COOLDOWN_ALL = 331;

    public const int CHUYEN_HOA_DATA = 332;

    public const int COOL_DOWN_SKILL_TRANG_BI = 333;

    /// <summary>
    /// 334 and 335 are unassigned, as is 339 between PICK_UP_NRO_DEN and TIME_THUOC_HOI_PHUC.
    /// </summary>
    public const int TRIEU_HOI_RONG_THAN = 336;

    public const int REMOVE_RONG_THAN = 337;

    public const int PICK_UP_NRO_DEN = 338;

    public const int TIME_THUOC_HOI_PHUC = 340;

    /// <summary>
    /// 341 through 379 have no constant.
    /// </summary>
    public const int FRIEND_LIST = 380;

    public const int ADD_FRIEND = 381;

    public const int REMOVE_FRIEND = 382;

    public const int LIST_INVITE_FRIEND = 383;

    public const int LIST_KE_THU = 384;

    public const int ADD_KE_THU = 385;

    public const int REMOVE_KE_THU = 386;

    /// <summary>
    /// 387 to 389 are unassigned after REMOVE_KE_THU at 386.
    /// </summary>
    public const int MISSION_DATA = 390;

    public const int MISSION_UPDATE_CHILD = 391;

    /// <summary>
    /// 392 to 394 are unassigned.
    /// </summary>
    public const int MISSION_DAILY_PLAYER = 395;

    public const int MISSION_DAILY_UPDATE = 396;

    public const int MISSION_HIDDEN_DATA = 397;

    public const int MISSION_HIDDEN_UPDATE_CHILD = 398;

    public const int MISSION_HIDDEN_NUMBER_SUCCESS = 399;

    public const int INFO_TO_DOI = 400;

    public const int INVITE_TO_DOI = 401;

    public const int PLAYER_JOIN_TO_DOI = 402;

    public const int REMOVE_PLAYER_TO_DOI = 403;

    public const int DISBAN_TO_DOI = 404;

    public const int INFO_OTHER_TO_DOI = 405;

    public const int PLAYER_XIN_JOIN_TO_DOI = 406;

    public const int PLAYER_GET_DON_XIN_TO_DOI = 407;

    public const int LOCK_TO_DOI = 408;

    public const int NEW_NOTICE_PLAYER = 409;

    public const int CLOSE_PHO_BAN = 410;

    public const int UPDATE_HIEU_UNG = 411;

    public const int INFO_VE_TINH = 412;

    public const int INFO_DAU_THAN = 413;

    public const int UPDATE_KICK_BO = 414;

    public const int DATA_HOA_HONG = 415;

    public const int CURRENT_HOA_HONG = 416;

    public const int SEARCH_GUILD = 501;

    public const int GUILD_INFO = 502;

    public const int EXIT_GUILD = 503;

    public const int MASTER_INVITE_JOIN_GUILD = 504;

    public const int GUILD_MEMBER_WAIT = 505;

    public const int CHANGE_PERMISSION_GUILD = 506;

    public const int GUILD_DISBAND = 507;

    public const int GUILD_UP_LEVEL = 508;

    public const int UPDATE_GUILD_ID = 509;

    public const int GUILD_LOG_INFO = 510;

    public const int GUILD_MEMBER = 511;

    public const int OPEN_NEW_TECH = 512;

    public const int GUILD_TECH_UP_LEVEL = 513;

    public const int UPGRADE_GUILD_GOLD = 514;

    public const int EDIT_GUILD_NAME = 515;

    public const int EDIT_GUILD_SLOGAN = 516;

    public const int UPDATE_NUMBER_WAIT = 517;

    public const int UPGRADE_GUILD_EXP = 518;

    /// <summary>
    /// MOVE_STATE is 500 but is declared after UPGRADE_GUILD_EXP at 518; sorted by value, it sits
    /// just below SEARCH_GUILD at 501.
    /// </summary>
    public const int MOVE_STATE = 500;

    /// <summary>
    /// 519 through 599 are unassigned.
    /// </summary>
    public const int UPDATE_POSTION = 600;

    public const int POSITION_IDLE = 601;

    public const int TELE_POS = 602;

    /// <summary>
    /// Between TELE_POS at 602 and this 729, only 700 to 721 are taken, by the block declared
    /// further down.
    /// </summary>
    public const int GALLERY_SKIN = 729;

    public const int COLLECTION_BOOK = 730;

    /// <summary>
    /// 751 is skipped here but is taken by BOSS_WARNING, declared later.
    /// </summary>
    public const int CHECK_IDSHOW = 750;

    public const int USE_SKIN_GALLERY = 752;

    public const int LIST_GIFT_CODE = 753;

    public const int BOSS_DIALOG = 754;

    /// <summary>
    /// The 700 to 721 block is declared after 754, so it sits out of numeric order among the 729 to
    /// 755 values around it. 722 to 728 remain unassigned.
    /// </summary>
    public const int DE_TU_DATA = 700;

    public const int UPDATE_CHI_SO_DE_TU = 701;

    public const int DE_TU_LEVEL_UP = 702;

    public const int UPDATE_THAM_BAY_DE_TU = 703;

    public const int UPDATE_EXP_DE_TU = 704;

    public const int PLAYER_ACITVE_DETU = 705;

    public const int UPDATE_LIST_EQUIP_DETU = 706;

    public const int DETU_MOVE_TO_TARGET = 707;

    public const int DE_TU_DIE = 708;

    public const int UPDATE_HP_DE_TU = 709;

    public const int UPDATE_MANA_DE_TU = 710;

    public const int COOL_DOWN_SKILL_DE_TU = 711;

    public const int UPDATE_LIST_SKILL_DE_TU = 712;

    public const int UPDATE_LIST_BI_THUAT_DE_TU = 713;

    public const int UPDATE_DIEM_TIEM_NANG_DE_TU = 714;

    public const int UPDATE_STAR_DE_TU = 715;

    public const int REMOVE_DE_TU = 716;

    public const int INFO_DETU_OTHER = 717;

    public const int UPDATE_ALL_COOL_DOWN_SKILL_DE_TU = 718;

    public const int TIME_ITEM_INFO_DETU = 719;

    public const int UPDATE_LIST_SKILL_DE_TU_BY_TRANG_BI = 720;

    public const int COOL_DOWN_SKILL_TRANG_BI_DE_TU = 721;

    /// <summary>
    /// 801 has no constant, because CHAT_HE_THONG is 802.
    /// </summary>
    public const int CHAT = 800;

    public const int CHAT_HE_THONG = 802;

    /// <summary>
    /// 1000 and 1001 open a band that the later declarations continue from 1002 upward.
    /// </summary>
    public const int DROP_MESSAGE = 1000;

    public const int LOG_EVENT_FIREBASE = 1001;

    /// <summary>
    /// 731 to 733 are declared here, but by value they sit between COLLECTION_BOOK at 730 and
    /// CHECK_IDSHOW at 750; 734 to 749 stay unassigned.
    /// </summary>
    public const int SHOP_KI_GUI_SEVER = 731;

    public const int SHOP_KI_GUI_PLAYER = 732;

    public const int BUY_ITEM_KI_GUI_SUCCESS = 733;

    public const int BOSS_WARNING = 751;

    /// <summary>
    /// With this 755, every number from 750 to 755 is taken.
    /// </summary>
    public const int SERVER_NOTICE_BOSS_AREA = 755;

    // No code in the sources.
    public const int SEND_GIFT_CODE = 1002;
    // No code in the sources.
    public const int CREATE_GUILD = 1003;
    // No code in the sources.
    public const int JOIN_BATTLE = 1004;
    // No code in the sources.
    public const int ACTION_TRADE = 1005;

    /// <summary>
    /// From here the values count up from 1006 in declaration order, continuing 1002 to 1005 above,
    /// with 756 and 757 set in between.
    /// </summary>
    public const int GET_MY_CARD_INFO = 1006; // No code in the sources.
    public const int CHANGE_TARGET = 1007; // No code in the sources.
    public const int CLIENT_DAI_CHIEN_USE_SKILL = 1008; // No code in the sources.

    public const int VQBBT = 1009; // No code in the sources.

    public const int UPGRADE_POINT = 1010; // No code in the sources.

    public const int GHEP_NGOC = 1011; // No code in the sources.

    public const int SET_BI_THUAT = 1012; // No code in the sources.

    public const int RESET_LEVEL_BI_THUAT = 1013; // No code in the sources.
    // No code in the sources.
    public const int SWALLOW = 1014;
    // No code in the sources.
    public const int FETCH_GIFT = 1015;
    public const int MAKE_REF_CODE = 1016; // No code in the sources.
    // No code in the sources.
    public const int KY_GUI_GIA_HAN_REQUEST = 756;

    // No code in the sources.
    public const int KY_GUI_LAY_LAI_RESPONSE = 757;
    /// <summary>
    /// 1017 resumes the count after MAKE_REF_CODE at 1016; the 756 and 757 declared just above do
    /// not break it.
    /// </summary>
    public const int REQUEST_JOIN_GUILD = 1017; // No code in the sources.

    public const int UPDATE_GUILD_CONFIG = 1018; // No code in the sources.

    public const int SEND_MESSAGE_GUILD = 1019; // No code in the sources.

    public const int JOIN_EVENT_BATTLE = 1020; // No code in the sources.

    public const int DAU_THAN_HARVEST_STATE = 1021; // No code in the sources.

    public const int DAU_THAN_HARVEST = 1022; // No code in the sources.

    public const int DAU_THAN_UPGRADE = 1023; // No code in the sources.

    public const int CONVERT_SUB_ITEM = 1024; // No code in the sources.

    public const int BREAKTHROUGH_EQUIP = 1025; // No code in the sources.
    public const int COLLECT_SYVAZA_TUU = 1026; // No code in the sources.
    public const int KY_GUI_SELL = 1027; // No code in the sources.

    public const int KY_GUI_BUY = 1028; // No code in the sources.
    public const int DOI_MAT_KHAU = 1029; // No code in the sources.
    public const int DOI_MAT_KHAU_LV2 = 1030; // No code in the sources.
    public const int JOIN_MAP_NEED_CAPTCHA = 1031; // No code in the sources.
    public const int JOIN_MAP = 1032; // No code in the sources.

    public const int CHANGE_AREA = 1033; // No code in the sources.
    public const int USE_ITEM = 1034; // No code in the sources.
    public const int DROP_ITEM_BAG = 1035; // No code in the sources.
    public const int TAI_CHE = 1036; // No code in the sources.
    /// <summary>
    /// After TAI_CHE at 1036 the count jumps to 1050, leaving 1037 through 1049 unassigned.
    /// </summary>
    public const int DOI_NGUYEN_LIEU = 1050; // No code in the sources.
}
