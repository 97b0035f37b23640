/// <summary>
/// Implicit values run 1 to 12 through ZSkill_DamDragon; ZSkill_PhanThan restarts at 15, ending
/// with ZSkill_DeTrung at 18.
/// </summary>
public enum Enum_IndexGreatSkill
{
	ZSkill_SuperKamejoko = 1,
	ZSkill_Kaioken,
	ZSkill_BigMonkey,
	ZSkill_BigBody,
	ZSkill_Tie,
	ZSkill_Genkidama,
	ZSkill_FinalExplosion,
	ZSkill_BeamCannon,
	ZSkill_Teleport,
	ZSkill_KhiCongPhao,
	ZSkill_MaPhongBa,
	ZSkill_DamDragon,
	ZSkill_PhanThan = 15,
	ZSkill_TangHinh,
	ZSkill_SuperNova,
	ZSkill_DeTrung
}
