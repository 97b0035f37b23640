/// <summary>
/// Zero is None, so a default value of this enum means None.
/// </summary>
internal enum TypeChangeValue
{
    None = 0,
    Second = 1,
    Percent = 2,
    Dame = 3,
    point = 4,
    // What a skill line changes, as the upgrade-skill popup names its lines.
    SatThuongGayRa,
    ChuanBiVaThoiGianOi,
    DamBaoDonHetMucTieu,
    GiamDanhHoi,
    GiamOi,
    GiamBanThan,
    ThoiGianCuoiBoSung,
    GiamKyNangPhu,
    KichHoat,
    ExtraAttack,
    TrungKichVaLoiDongMoRong,
    ChonMaxHPIgnore,
    BlockKhangChanMeOn,
    UuTienBiChonLam,
    XoaBuff,
    Bounce,
}
