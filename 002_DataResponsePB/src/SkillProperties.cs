public class SkillProperties
{
	/// <summary>
	/// Leaves every field at its default: 0 for the numbers and null for NameSkill.
	/// </summary>
	public SkillProperties()
	{
	}

	/// <summary>
	/// IndexSkill is always reset to 0 here rather than read from the message, so any slot position
	/// must be set by the caller afterwards.
	/// </summary>
	public SkillProperties(DataResponsePB.SkillInfoPB skillInfoPb)
	{
		this.IdSkill = skillInfoPb.idSkill;
		this.IdCharacter = skillInfoPb.idCharacter;
		this.IndexSkill = 0;
		this.TypeSkill = skillInfoPb.Type;
		this.LevelSkill = skillInfoPb.Level;
		this.Cooldown = skillInfoPb.Cooldown;
		this.RangeCast = skillInfoPb.Range;
		this.ManaCost = skillInfoPb.Mana;
		this.LevelRequire = skillInfoPb.levelRequire;
		this.NameSkill = skillInfoPb.Name;
		this.MaxNumberTarget = skillInfoPb.numberInfluence;
		this.RadiusSkill = skillInfoPb.rangeInfluence;
		this.TypeAttack = skillInfoPb.typeRange;
		this.DamageSkill = skillInfoPb.Damage;
		this.Value1 = skillInfoPb.Value1;
		this.Value2 = skillInfoPb.Value2;
		this.Value3 = skillInfoPb.Value3;
		this.DurationTime = skillInfoPb.duringTime;
		this.numberItemUpgrade = skillInfoPb.itemUpgrade;
		this.itemUpgrade2 = skillInfoPb.itemUpgrade2;
		this.numberUpgrade2 = skillInfoPb.numberUpgrade2;
	}

	public int IdSkill;

	public int IdCharacter;

	public int IndexSkill;

	public int TypeSkill;

	public int LevelSkill;

	public int Cooldown;

	public int RangeCast;

	public int ManaCost;

	public int LevelRequire;

	public string NameSkill;

	public int MaxNumberTarget;

	public int RadiusSkill;

	public int TypeAttack;

	public int DamageSkill;

	public int Value1;

	public int Value2;

	public int Value3;

	public int DurationTime;

	public int numberItemUpgrade;

	public int itemUpgrade2;

	public int numberUpgrade2;
}
