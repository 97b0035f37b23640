/*
 * Declares the shared enums, constants and small structs that the rest of the game reads. Three
 * enums are numeric ids: combo effect slots, cast kinds, and the animation states of enemies and
 * players. The animation enums use explicit values to split their ids into separate bands.
 * StringConfig holds constant keys, prefab and Resources paths, and UI message text, plus two
 * GetString overloads that hand back their argument as text. The two structs carry skill-farm
 * settings and bullet launch parameters. Nothing here keeps state, and no call order is required.
 */
using System;
using UnityEngine;

/// <summary>
/// The values are implicit, so Lv1=0, Lv10=1, Lv30=2 and Lv50=3. The number in a name is not its
/// value, so casting a character level such as 30 to this enum gives no valid member.
/// </summary>
public enum SkillAttackComboFxSlot
{
  Lv1,
  Lv10,
  Lv30,
  Lv50
}
/// <summary>
/// Normal is 0, so default(SkillCastKind) and any field left unset read as Normal. NhanThuatSpecial
/// is 1 and BiThuat is 2.
/// </summary>
public enum SkillCastKind
{
  Normal,
  NhanThuatSpecial,
  BiThuat
}
/// <summary>
/// Each explicit value restarts the count, and every later member adds one. Movement states take 0
/// to 4 (idle through hit), and all attacks and skills sit at 1000 and above.
/// </summary>
public enum StateAnimEnemy
{
  idle,
  walk,
  die,
  jump,
  hit,
  /// <summary>
  /// atk is 1000, so ZSkill1 through ZSkill12 get 1001 to 1012. No member takes 1013.
  /// </summary>
  atk = 1000,
  ZSkill1,
  ZSkill2,
  ZSkill3,
  ZSkill4,
  ZSkill5,
  ZSkill6,
  ZSkill7,
  ZSkill8,
  ZSkill9,
  ZSkill10,
  ZSkill11,
  ZSkill12,
  /// <summary>
  /// ZSkill14 is pinned to 1014, and nothing takes 1015. ZSkill16 is 1016, so ZSkill17 is 1017 and
  /// ZSkill18 is 1018.
  /// </summary>
  ZSkill14 = 1014,
  ZSkill16 = 1016,
  ZSkill17,
  ZSkill18,
  /// <summary>
  /// The values follow declaration order, not the name suffix: Skill2_1=1020, Skill5_1=1021,
  /// Skill2_4=1022, Skill2_3=1023, Skill2_2=1024, Skill5_3=1025. Reordering these lines changes
  /// their numbers.
  /// </summary>
  Skill2_1 = 1020,
  Skill5_1,
  Skill2_4,
  Skill2_3,
  Skill2_2,
  Skill5_3,
  /// <summary>
  /// Omega_1 and Omega_2 are 1031 and 1032. Khung_long_1 and Khung_long_2 are 1034 and 1035.
  /// </summary>
  Omega_1 = 1031,
  Omega_2,
  Khung_long_1 = 1034,
  Khung_long_2,
  /// <summary>
  /// WARNING_SKILL is 1100, so the members after it run from 1101 (TELEPORT_TO_TARGET_POSITION) to
  /// 1108 (DEFENSE). Inserting a member anywhere above DEFENSE without a pinned value shifts every
  /// later number, which matters wherever a value is stored or compared as a number.
  /// </summary>
  WARNING_SKILL = 1100,
  // the clip names EnemyVisual plays or compares.
  TELEPORT_TO_TARGET_POSITION,
  ATTACK_ULTI,
  AIM_ATTACK,
  AIM_ATTACK_TO_TARGET_POSITION,
  ATTACK_TO_TARGET_POSITION,
  MOVE_DODGE,
  MOVE_NEXT,
  DEFENSE
}
/// <summary>
/// Ids fall into bands. Movement is 100000 to 100009, combos and early skills 100 to 105, and skill
/// groups sit at 200, 400 and 500. Normal attacks are 700 and 1100, and Z-skills start at 10000000.
/// Values do not rise in declaration order, so comparing members with &lt; or &gt; does not follow
/// their order in this list.
/// </summary>
public enum StateAnimPlayer
{
  Idle = 100000,
  Run,
  Jump,
  /// <summary>
  /// Air_Jump is pinned to 100009, and Fall restarts the count at 100003. That gives
  /// Fall_end=100004, Fly=100005, Die=100006, Hit=100007 and Fly_VanBay=100008, so 100000 to 100009
  /// each appear exactly once.
  /// </summary>
  Air_Jump = 100009,
  Fall = 100003,
  Fall_end,
  Fly,
  Die,
  Hit,
  Fly_VanBay,
  /// <summary>
  /// Combo1=100, Combo2=101, Combo3=102, then Combo5=103 (not 105), Skill1_1=104 and Skill1_2=105.
  /// </summary>
  Combo1 = 100,
  Combo2,
  Combo3,
  Combo5,
  Skill1_1,
  Skill1_2,
  /// <summary>
  /// Skill2_1 through Skill2_7 take 200 to 206.
  /// </summary>
  Skill2_1 = 200,
  Skill2_2,
  Skill2_3,
  Skill2_4,
  Skill2_5,
  Skill2_6,
  Skill2_7,
  Skill4_1 = 400,
  /// <summary>
  /// SkillLv30 takes 500, and Skill5_2 through Skill5_7 take 501 to 506. No member is named
  /// Skill5_1.
  /// </summary>
  SkillLv30 = 500,
  Skill5_2 = 501,
  Skill5_3,
  Skill5_4,
  Skill5_5,
  Skill5_6,
  Skill5_7,
  /// <summary>
  /// NormalAttack50 is 1100, the same number as StateAnimEnemy.WARNING_SKILL. The two only collide
  /// once both are cast to int.
  /// </summary>
  NormalAttack30 = 700,
  NormalAttack50 = 1100,
  /// <summary>
  /// ZSkill=10000000, ZSkill1=10000001, ZSkill2=10000002, SkillLv15=10000003, SkillLv20=10000004,
  /// SkillLv25=10000005.
  /// </summary>
  ZSkill = 10000000,
  ZSkill1,
  ZSkill2,
  SkillLv15,
  SkillLv20,
  SkillLv25,
  /// <summary>
  /// SkillLv35 and SkillLv40 take 10000008 and 10000009. The pinned ZSkill9 and Skill8 then fill
  /// 10000007 and 10000006, so 10000000 to 10000009 have no gap and no repeat.
  /// </summary>
  SkillLv35 = 10000008,
  SkillLv40,
  ZSkill9 = 10000007,
  Skill8 = 10000006,
  /// <summary>
  /// ZSkill10 through ZSkill24 take 10000010 to 10000024, one each.
  /// </summary>
  ZSkill10 = 10000010,
  ZSkill11,
  ZSkill12,
  ZSkill13,
  ZSkill14,
  ZSkill15,
  ZSkill16,
  ZSkill17,
  ZSkill18,
  ZSkill19,
  ZSkill20,
  ZSkill21,
  ZSkill22,
  ZSkill23,
  ZSkill24,
  /// <summary>
  /// ZSkill101 to ZSkill103 take 10000101 to 10000103.
  /// </summary>
  ZSkill101 = 10000101,
  ZSkill102,
  ZSkill103
}
/// <summary>
/// Every member is const, so its value is copied into each call site at compile time. A changed
/// value only reaches code that is rebuilt against it.
/// </summary>
public static class StringConfig
{
  // sources give no layer name, so the key stands for it).
  public const string LAYER_DROPONEWAY = "LAYER_DROPONEWAY";
  public const string Character = "Player";
  /// <summary>
  /// These values hold non-ASCII letters, so the file must stay in an encoding the compiler reads
  /// as UTF-8.
  /// </summary>
  public const string Money_Bac = "Yên";
  public const string Money_Vang = "Xu";
  public const string Money_KimCuong = "Kim Cương";
  public const string Money_NgocDo = "Thỏi Vàng";
  public const string KeyOpenTip_GuildTechEnoughLevel = "IsOpenTipForGuildTechEnoughLevel";
  public const string KeyOpenTip_FutureNewGuildTech = "IsOpenTipForFutureNewGuildTech";
  /// <summary>
  /// Each key string is distinct. Two constants given the same string would be one and the same
  /// entry to any lookup keyed by them.
  /// </summary>
  public const string KeyInput_Jump = "KeyInputJump";
  public const string KeyInput_Dash = "KeyInputDash";
  public const string KeyInput_GoUp = "KeyInputGoUp";
  public const string KeyInput_GoDown = "KeyInputGoDown";
  public const string KeyInput_GoLeft = "KeyInputGoLeft";
  public const string KeyInput_GoRight = "KeyInputGoRight";
  public const string KeyInput_OpenMyStats = "KeyInputOpenMyStats";
  public const string KeyInput_OpenAuto = "KeyInputOpenAuto";
  public const string KeyInput_OpenCuongHoa = "KeyInputOpenCuongHoa";
  public const string KeyInput_OpenCuaHang = "KeyInputOpenCuaHang";
  public const string KeyInput_OpenSuKien = "KeyInputOpenSuKien";
  public const string KeyInput_OpenPhoBan = "KeyInputOpenPhoBan";
  public const string KeyInput_OpenNapTien = "KeyInputOpenNapTien";
  public const string KeyInput_Atk1 = "KeyInputAtk1";
  public const string KeyInput_Atk2 = "KeyInputAtk2";
  public const string KeyInput_Atk3 = "KeyInputAtk3";
  public const string KeyInput_Atk4 = "KeyInputAtk4";
  public const string KeyInput_Atk5 = "KeyInputAtk5";
  public const string KeyInput_Atk6 = "KeyInputAtk6";
  public const string KeyInput_Atk7 = "KeyInputAtk7";
  public const string KeyInput_Atk8 = "KeyInputAtk8";
  public const string KeyInput_Atk9 = "KeyInputAtk9";
  public const string KeyInput_Atk10 = "KeyInputAtk10";
  /// <summary>
  /// These int codes run from 0 to 10, each used once. IsInputChanged takes 0, which is also the
  /// default of an int, so an unset int reads as IsInputChanged.
  /// </summary>
  public const int IsInputChanged = 0;
  public const int KeyLeftMouseClick = 1;
  public const int KeyRightMouseClick = 2;
  public const int KeyOpenMyStats = 3;
  public const int KeyOpenAuto = 4;
  public const int KeyTab = 5;
  public const int KeyOpenCuongHoa = 6;
  public const int KeyOpenCuaHang = 7;
  public const int KeyOpenSuKien = 8;
  public const int KeyOpenPhoBan = 9;
  public const int KeyOpenNapTien = 10;
  public const string KeyItemUpdate = "ItemUpdate";
  public const string KeyMoneyUpdate = "MoneyUpdate";
  public const string KeySendMsgQuest = "SEND_MSG_QUEST";
  /// <summary>
  /// These are full project asset paths that start at Assets/ and end in .prefab. The panel and
  /// popup paths further down are relative and have no extension.
  /// </summary>
  public const string Prefab_ItemSlot = "Assets/Resources/Prefabs/UI/ItemSlot.prefab";
  public const string Prefab_StatDisplay = "Assets/Resources/Prefabs/UI/StatDisplay.prefab";
  public const string Prefab_Player = "Assets/Resources/Ingame/Player/Player.prefab";
  public const string Prefab_MyPlayerGhost = "Assets/Resources/Ingame/Player/MyPlayerGhost.prefab";
  public const string Prefab_Enemy = "Assets/Resources/Ingame/Enemy/Enemy.prefab";
  public const string Prefab_EnemyBoss = "Assets/Resources/Ingame/Enemy/EnemyBoss.prefab";
  /// <summary>
  /// The {0} appears twice but needs only one argument. For example, string.Format(Prefab_Map, 5)
  /// gives Assets/AssetBundles/Resource/Map5/Map_5.prefab.
  /// </summary>
  public const string Prefab_Map = "Assets/AssetBundles/Resource/Map{0}/Map_{0}.prefab";
  public const string Prefab_Projectile = "Assets/Resources/Ingame/Projectile/Projectile.prefab";
  public const string Prefab_ExplodeEffect = "Assets/Resources/Ingame/Effect/Explode.prefab";
  public const string Prefab_NPC = "Assets/Resources/Prefabs/InGame/Projectile.prefab";
  public const string Prefab_PopupTuiDo = "Assets/Resources/Prefabs/UI/Popups/PopupTuiDo.prefab";
  public const string Prefab_PopupMyStats = "Assets/Resources/Prefabs/UI/Popups/PopupMyStats.prefab";
  public const string Prefab_CharacerIconBuffUi = "Assets/Resources/UI/CharacterUiInfo/PlayerBuffUiIcon.prefab";
  public const string Prefab_TextUp = "Assets/Resources/Ingame/Effect/TextUp.prefab";
  public const string Prefab_ItemDrop = "Assets/Resources/Ingame/ItemDrop/ItemDrop.prefab";
  public const string Prefab_PetVisual = "Assets/Resources/Ingame/Pet.prefab";
  public const string Prefab_Kamejoko = "Assets/Resources/Ingame/Effect/kamejoko.prefab";
  public const string Prefab_TuChuong = "Assets/Resources/Ingame/Effect/tuchuong.prefab";
  public const string Prefab_DayTroi = "Assets/Resources/Ingame/Effect/day_troi.prefab";
  public const string Prefab_RongThan = "Assets/Resources/Ingame/RongThan/RongThan.prefab";
  /// <summary>
  /// Bundle_RongThan and Prefab_RongThan name the same file name in two folders, one under
  /// AssetBundles and one under Resources.
  /// </summary>
  public const string Bundle_RongThan = "Assets/AssetBundles/Resource/RongThan/RongThan.prefab";
  public const string Prefab_DeTu = "Assets/Resources/Ingame/UeTho/UeTho.prefab";
  public const string Prefab_VeTinh = "Assets/Resources/Ingame/Effect/VeTinh.prefab";
  /// <summary>
  /// Resources paths of the in-game HUD panels that PanelCanvasInfo/PanelCanvasInfoFreze load with GetPanel.
  /// </summary>
  public const string PANEL_NHIEMVU_VA_TODOI = "Prefabs/UI/Panel/PanelNhiemVuVaToDoi";
  /// <summary>
  /// These paths are relative to a Resources folder and have no extension, which is the form
  /// Resources.Load takes.
  /// </summary>
  public const string PANEL_JOY_STICK = "Prefabs/UI/Panel/PanelJoystick";
  public const string ACTION_FUSION_EFX = "Prefabs/UI/Panel/PanelFusionEfx";
  public const string BTN_FUNCTION = "Prefabs/UI/Panel/PanelBtnFunction";
  public const string MINI_MAP = "Prefabs/UI/Panel/PanelMiniMap";
  public const string SERVER_NOTE = "Prefabs/UI/Panel/PanelServerNote";
  public const string MINI_CHAT = "Prefabs/UI/Panel/PanelMiniChat";
  public const string PANEL_PBBOS = "Prefabs/UI/Panel/PanelPbBoss";
  public const string BTN_ACTION = "Prefabs/UI/Panel/PanelActionBtn";
  public const string INFO_CHARACTER = "Prefabs/UI/Panel/PanelInfoCharacter";
  /// <summary>
  /// Resources paths of the popups that UiManager loads under itself on first use.
  /// </summary>
  public const string Popup_Menu = "Prefabs/UI/Popup/PopupMenu";
  public const string Popup_Money = "Prefabs/UI/Popup/PopupMoney";
  public const string Popup_Shop = "Prefabs/UI/Popup/PopupShop";
  public const string Popup_TabNhiemVu = "Prefabs/UI/Popup/TabNhiemVu";
  public const string Popup_TabGiaToc = "Prefabs/UI/Popup/TabGiaToc";
  public const string Popup_BanBeReq = "Prefabs/UI/Popup/PopupBanbeReq";
  public const string Popup_CreateGiaToc = "Prefabs/UI/Popup/CreateGiaToc";
  public const string Popup_ChienDich = "Prefabs/UI/Popup/ChienDich";
  public const string Popup_Character = "Prefabs/UI/Popup/PopupCharacter";
  public const string Popup_Communicate = "Prefabs/UI/Popup/PopupCommunicate";
  public const string Popup_NpcChat = "Prefabs/UI/Popup/PopupNpcChat";
  public const string Popup_Die = "Prefabs/UI/Popup/DiePopup";
  public const string Popup_DoiVp = "Prefabs/UI/Popup/PopupDoiVp";
  public const string Popup_DoiHaoQuang = "Prefabs/UI/Popup/PopupDoiHaoQuang";
  public const string Popup_TaoCode = "Prefabs/UI/Popup/PopupTaoCode";
  public const string Popup_ThucTinhEquip = "Prefabs/UI/Popup/PopupThucTinhEquip";
  public const string Popup_DoiNguyenLieu = "Prefabs/UI/Popup/PopupSuKien_DoiNguyenLieu";
  public const string Popup_SuKien = "Prefabs/UI/Popup/PopupSuKien";
  public const string Popup_PhucLoi = "Prefabs/UI/Popup/PhucLoi";
  public const string Popup_SieuKhuyenMai = "Prefabs/UI/Popup/SieuKhuyenMai";
  public const string Popup_NapTien = "Prefabs/UI/Popup/PopupNapTien";
  public const string Popup_NapTienObject = "Prefabs/UI/Popup/PopupNapTienObject";
  public const string Popup_GiftCode = "Prefabs/UI/Popup/PopupGiftCode";
  // No path in the sources for these: named as the paths above, by the popup's class.
  public const string Popup_Ranking = "Prefabs/UI/Popup/PopupRanking";
  public const string Popup_KyGui = "Prefabs/UI/Popup/PopupKyGui";
  public const string Popup_BST = "Prefabs/UI/Popup/PopupBST";
  public const string Popup_GioiThieu = "Prefabs/UI/Popup/TabGioiThieu";
  public const string Popup_UeTho = "Prefabs/UI/Popup/UeThoPopup";
  public const string Popup_TabAuto = "Prefabs/UI/Popup/TabAuto";
  public const string Popup_TabTinNhan = "Prefabs/UI/Popup/TabTinNhan";
  public const string Popup_TabTinhNang = "Prefabs/UI/Popup/TabTinhNang";
  public const string Popup_Trade = "Prefabs/UI/Popup/PopupTrade";
  public const string Popup_VongQuay = "Prefabs/UI/Popup/VongQuay";
  public const string Popup_InfoDeTu = "Prefabs/UI/Popup/PopupInfoDeTu";
  public const string Popup_DauThan = "Prefabs/UI/Popup/PopupDauThan";
  public const string Popup_NangCapDauThan = "Prefabs/UI/Popup/PopupNangCapDauThan";
  public const string Popup_PhuPhepSaoDen = "Prefabs/UI/Popup/PopupPhuPhepSaoDen";
  public const string Popup_UocRongThan = "Prefabs/UI/Popup/PopupUocRongThan";
  public const string Popup_WorldMap = "Prefabs/UI/Popup/PopupWorldMap";
  public const string Popup_KhuVuc = "Prefabs/UI/Popup/PopupKhuVuc";
  public const string Popup_KhuVucDaiChien = "Prefabs/UI/Popup/PopupKhuVucDaiChien";
  public const string Popup_Pk = "Prefabs/UI/Popup/PopupPk";
  public const string Popup_Searching = "Prefabs/UI/Popup/PopupSearching";
  public const string Popup_HuongDan = "Prefabs/UI/Popup/PopupHuongDan";
  public const string Popup_QuaTanThu = "Prefabs/UI/Popup/PopupQuaTanThu";
  /// <summary>
  /// Popup_SendKc and Popup_ChangeAtm are the two paths whose asset names begin with a lowercase
  /// letter.
  /// </summary>
  public const string Popup_SendKc = "Prefabs/UI/Popup/popupSendKc";
  public const string Popup_ChangeAtm = "Prefabs/UI/Popup/popupChangeAtm";
  public const string Popup_DoiChucVuGiaToc = "Prefabs/UI/Popup/DoiChucVuGiaToc";
  public const string Popup_PhoBan = "Prefabs/UI/Popup/PopupPhoBan";
  public const string Popup_Reward = "Prefabs/UI/Popup/PopupReward";
  public const string Popup_CuongHoa = "Prefabs/UI/Popup/PopupCuongHoa";
  public const string Popup_ShowInfoEquip = "Prefabs/UI/Popup/PopupShowInfoEquip";
  public const string Popup_UpgradeSkill = "Prefabs/UI/Popup/PopupUpgradeSkill";
  public const string Popup_UpgradeTiemNang = "Prefabs/UI/Popup/PopupUpgradeTiemNang";
  public const string Popup_GanBiThuat = "Prefabs/UI/Popup/PopupGanBiThuat";
  public const string Popup_GanNhanThuat = "Prefabs/UI/Popup/PopupGanNhanThuat";
  public const string Popup_TeleNRNamek = "Prefabs/UI/Popup/PopupTeleNRNamek";
  public const string Popup_OtherCharacter = "Prefabs/UI/Popup/PopupOtherCharacter";
  public const string Popup_NapLevel = "Prefabs/UI/Popup/PopupNapLevel";
  public const string Popup_TaiKhoan = "Prefabs/UI/Popup/PopupTaiKhoan"; // No path in the sources.
  public const string Popup_DoiMk = "Prefabs/UI/Popup/PopupDoiMk"; // No path in the sources.
  public const string Popup_DoiMkLv2 = "Prefabs/UI/Popup/PopupDoiMKLv2"; // No path in the sources.
  /// <summary>
  /// These messages are plain display text. CooldownSkillHasntEnded takes one format argument, so
  /// string.Format(CooldownSkillHasntEnded, 3) puts 3 where {0} stands.
  /// </summary>
  public const string InsufficientCastingSkillRange = "Mục tiêu quá tầm tấn công";
  public const string NoTarget = "Không có mục tiêu trong tầm";
  public const string CooldownSkillHasntEnded = "Thời gian hồi chiêu vẫn còn {0} giây";
  public const string NotEnoughtMana = "Không đủ MP để sử dụng";
  public const string DisconnectFromServer = "Mất kết nối đến máy chủ";
  public const string LoginOverride = "Tài khoản vừa truy cập ở thiết bị khác, tạm thời ngắt kết nối!";
  public const string VatPhamThuocVeNguoiKhac = "Vật phẩm thuộc về người khác";
  public const string GuildDisband = "Giải tán gia tộc";
  public const string TuiDoFull = "Túi đồ đã đầy";
  public const string KoDuocDoiKhuVucKhiDangAuto = "Không thể đổi khu vực khi đang sử dụng auto";
  public const string KoDuocDoiMapKhiDangAuto = "Không thể đổi bản đồ khi đang sử dụng auto";
  public const string KhongDuDiamonDeHoiSinh = "Không đủ kim cương để hồi sinh tại chỗ";
  public const string DungDiamonDeHoiSinh = "Sử dụng kim cương để hồi sinh tại chỗ";
  public const string NangCapSyvazaCong = "Nâng cấp thành công!";
  public const string NangCapThatBai = "Nâng cấp thất bại!";
  public const string HienTaiKhongCoNhiemVu = "Hiện tại không có nhiệm vụ ngày";
  public const string CoLoiXayRaKhiLogin = "Có lỗi không xác định khi đăng nhập";
  public const string EmailNotValid = "Tên tài khoản không phải là email hợp lệ";
  public const string PasswordIncorrect = "Mật khẩu đã nhập không trùng khớp";
  public const string PassNotEnoughLenght = "Độ dài mật khẩu nằm trong khoảng 3-32 ký tự";
  public const string InforBlank = "Vui lòng không để trống tên tài khoản và mật khẩu";
  public const string CantOpenAutoInDungeon = "Không thể dụng auto trong bản đồ đặc biệt";
  public const string ErrorLoadBundle = "Lỗi tải dữ liệu";
  public const string KhongDuLevelDeSangMap = "Sức mạnh chưa đủ để đi tiếp";
  public const string ChuaCoTrangBiDatVao = "Chưa có trang bị nào được đặt vào";
  public const string ChuaCoNgocKhamTrangBi = "Chưa có ngọc khảm trên trang bị";
  /// <summary>
  /// The {0} sits inside a Unity rich-text color tag, so the formatted amount shows in yellow only
  /// when the text component has rich text on. A literal brace added to this string would need
  /// doubling to survive string.Format.
  /// </summary>
  public const string CanhBaoThaoNgocKham = "Bạn có muốn tháo toàn bộ ngọc đã khảm với giá <color=yellow>{0} Kim cương</color> Ngọc đã gỡ sẽ được chuyển về hành trang!";
  public const string KoCoTrangBiCuongHoa = "Không có trang bị để cường hóa";
  public const string KoCoNgocKham = "Không có ngọc để khảm";
  public const string TrangBiKhongCoOKham = "Trang bị chưa có ô để khảm";
  public const string DatTrangBiKham = "Vui lòng đặt trang bị cần khảm vào trước";
  public const string HetChoDatNgocKham = "Không thể thêm ngọc khảm vào";
  public const string DatNgocKhamCungLoai = "Vui lòng đặt ngọc khảm cùng loại";
  public const string DatNgocKhamCungLevel = "Vui lòng đặt ngọc khảm cùng cấp độ";
  public const string ChuaDatFullNgocKham = "Bạn cần đặt đủ ngọc khảm vào trước";
  public const string ErrLoadMap = "Có lỗi xảy ra khi nạp thông tin bản đồ";
  /// <summary>
  /// These are progress texts for loading steps. LoadSpine takes one format argument.
  /// </summary>
  public const string InitSpecifications = "Khởi tạo các thông số";
  public const string ClearEfxs = "Tải các hiệu ứng";
  public const string ClearProjectiles = "Tải các kỹ năng";
  public const string ClearExplores = "Tải các hiệu ứng va chạm";
  public const string UiNhiemVu = "Tải thông tin nhiệm vụ";
  public const string ClearVisual = "Đang dọn tài nguyên hình ảnh";
  public const string CountLoadSpineEnemy = "Đang tính toán số lượng kẻ địch trong bản đồ";
  public const string LoadSpine = "Đang tải thông tin kẻ địch chưa biết {0}";
  public const string StartInitMap = "Chuẩn bị tải bản đồ";
  public const string ClearMap = "Tính toán tài nguyên bản đồ";
  public const string LoadMap = "Bắt đầu tải bản đồ";
  public const string FinishLoadMap = "Tải xong bản đồ";
  public const string LoadItemDrop = "Tải vật phẩm rơi";
  public const string LoadPropPlayer = "Tải các thông tin nhân vật";
  public const string LoadVisualPlayer = "Tải các hình ảnh nhân vật";
  public const string LoadEnemy = "Tải các thông tin, hình ảnh kẻ địch";
  public const string LoadCooldownSkill = "Nạp thời gian hồi chiêu";
  public const string LoadMyPlayer = "Nạp thông tin bản thân";
  public const string GcCollect = "Dọn dẹp tài nguyên";
  public const string UpdateMiniMap = "Cập nhật thông tin bản đồ";
  public const string UpdateQuestInfo = "Cập nhật nhiệm vụ";
  public const string UpdateKeyEvents = "Cập nhật các sự kiện";
  // Login and forgot-password messages (Login, ForgotPass).
  public const string MESS_LOG_EMPTY = "Tài khoản không được để trống!";
  public const string MESS_PASS_EMPTY = "Mật khẩu không được để trống!";
  public const string MESS_PASSRE_EMPTY = "Vui lòng nhập lại mật khẩu!";
  /// <summary>
  /// The character ranges in these texts are not enforced by this class. Any validator has to keep
  /// its limits in step with them: 4–20 for user names, 6–32 for passwords, and a 6-digit OTP.
  /// </summary>
  public const string MESS_USER_INVALID = "Tài khoản chỉ gồm chữ, số, dấu gạch dưới, từ 4 đến 20 kí tự!";
  public const string MESS_PASS_INVALID = "Mật khẩu phải có từ 6 đến 32 kí tự!";
  public const string MESS_PASS_INVALID1 = "Mật khẩu không đúng!";
  public const string MESS_PASS_NOTMATCH = "Mật khẩu nhập lại không khớp!";
  public const string MESS_ACC_NOTFOUND = "Tài khoản không tồn tại!";
  public const string MESS_LOCK = "Tài khoản đã bị khóa!";
  public const string MESS_EMAIL_EMPTY = "Email không được để trống!";
  public const string MESS_EMAIL_INVALID = "Email không hợp lệ!";
  public const string MESS_OTP_EMPTY = "Mã OTP không được để trống!";
  public const string MESS_OTP_INVALID = "Mã OTP gồm 6 chữ số!";
  public const string MESS_OTP_FORGOT_SENDED = "Mã OTP đã được gửi tới email của bạn!";
  public const string MESS_PASS_FORGOT_SUCCESS = "Đổi mật khẩu thành công!";
  /// <summary>
  /// Unlike the messages around it, this is a Resources-relative prefab path.
  /// </summary>
  public const string Prefab_FriendUiReqItem = "Prefabs/UI/FriendUiReqItem";

  public const int TEM_HO_TRO_NGAY_VIP = -1; // No id in the sources.

  /// <summary>
  /// TYPE_ITEM shares -1 with TEM_HO_TRO_NGAY_VIP, so a test against -1 cannot tell the two apart.
  /// </summary>
  public const int TYPE_ITEM = -1; // No value in the sources.

  /// <summary>
  /// The game's text for a config key; this version holds no text table, so the key itself.
  /// </summary>
  public static string GetString(string key)
  {
    // The argument is returned unchanged: "abc" gives "abc", and null gives null.
    return key;
  }

  /// <summary>
  /// The game's text by id; with no text table, the id itself.
  /// </summary>
  public static string GetString(int id)
  {
    // This uses the usual decimal form: 42 gives "42" and -1 gives "-1".
    return id.ToString();
  }
}
/// <summary>
/// Serializable lets Unity save this struct inside components and show it in the inspector. Range
/// only limits the inspector slider for IndexSkill to 1–999. Code can still set any int, and
/// default(SkillFarm) holds IndexSkill 0, IsZSkill false and IdSkill 0.
/// </summary>
[Serializable]
public struct SkillFarm
{
  [Range(1f, 999f)]
  public int IndexSkill;
  public bool IsZSkill;
  public int IdSkill;
}
/// <summary>
/// Without Serializable, Unity neither saves this struct nor shows it in the inspector. Copying the
/// struct copies the Transform reference, not the object, and a default instance has a null
/// TargetTransform and IdTarget 0.
/// </summary>
public struct Struct_BulletProperties
{
  public Vector2 StartPos;
  public Transform TargetTransform;
  public long IdTarget;
  public TypeTarget TypeTarget;
  public bool IsRotate;
  public float SpeedBullet;
  public int IdSkinCharacter;
}
