/// <summary>
/// Holds the own character's combat stats on top of the shared PlayerProperties profile. The
/// constructor takes a MainCharacterPB and lets the base fill the shared fields, then copies
/// experience and armor. Every other stat is then set one call at a time through InitMyStats, keyed
/// by a PlayerStats id. The stats property builds a new dictionary on each read, holding current
/// mana and health keyed by those same ids.
/// </summary>
public class MyPlayerProperties : PlayerProperties
{
	/// <summary>
	/// The base constructor runs first and fills the shared fields the message carries;
	/// this body then fills only this class's fields.
	/// </summary>
	public MyPlayerProperties(DataResponsePB.MainCharacterPB pb) : base(pb)
	{
		// This game's MainCharacterPB carries only the experience and the armor (Defend) of these
		// stats; the others stay 0 until InitMyStats sets them one by one.
		this.ExpCurrent = pb.Exp;
		this.ArmorCurrent = pb.Defend;
	}

	/// <summary>
	/// Writes value into the single field that stat picks and leaves every other field as it is.
	/// The two health ids write the base class's HeathPoint fields, while the rest write this
	/// class's fields. For example, InitMyStats(PlayerStats.CritRate, 150) sets CritRate to 150 and
	/// nothing else.
	/// </summary>
	public void InitMyStats(MyPlayerProperties.PlayerStats stat, long value)
	{
		// There is no default case, so an id with no case, such as a cast of 30, matches nothing
		// and changes no field.
		switch (stat)
		{
		case MyPlayerProperties.PlayerStats.DamageCurrent:
			this.DamageCurrent = value;
			break;
		case MyPlayerProperties.PlayerStats.HealthPointMax:
			base.HeathPointMax = value;
			break;
		case MyPlayerProperties.PlayerStats.HealthPointCurrent:
			base.HeathPointCur = value;
			break;
		case MyPlayerProperties.PlayerStats.AttackSpeed:
			this.AttackSpeed = value;
			break;
		case MyPlayerProperties.PlayerStats.Speed:
			this.MoveSpeed = value;
			break;
		case MyPlayerProperties.PlayerStats.JumpForce:
			this.JumpForce = value;
			break;
		case MyPlayerProperties.PlayerStats.ManaPointMax:
			this.ManaPointMax = value;
			break;
		case MyPlayerProperties.PlayerStats.ManaPointCurrent:
			this.ManaPointCur = value;
			break;
		case MyPlayerProperties.PlayerStats.AccurateCurrent:
			this.AccurateCurrent = value;
			break;
		case MyPlayerProperties.PlayerStats.Evasion:
			this.EvasionCurrent = value;
			break;
		case MyPlayerProperties.PlayerStats.CritRate:
			this.CritRate = value;
			break;
		case MyPlayerProperties.PlayerStats.CritDamage:
			this.CritDamage = value;
			break;
		case MyPlayerProperties.PlayerStats.Armor:
			// Overwrites the armor the constructor took from Defend, so whichever of the two
			// writes comes last wins.
			this.ArmorCurrent = value;
			break;
		case MyPlayerProperties.PlayerStats.ArmorPenetration:
			// Two ids store into fields named differently from the id: ArmorPenetration here, and
			// PowerCriticCurrent into BaoKich.
			this.XuyenGiap = value;
			break;
		case MyPlayerProperties.PlayerStats.PhanDon:
			this.PhanDon = value;
			break;
		case MyPlayerProperties.PlayerStats.NeHieuUng:
			this.NeHieuUng = value;
			break;
		case MyPlayerProperties.PlayerStats.HutMau:
			this.HutMau = value;
			break;
		case MyPlayerProperties.PlayerStats.PowerCriticCurrent:
			this.BaoKich = value;
			break;
		case MyPlayerProperties.PlayerStats.BuffDamageEnemy:
			this.BuffDamageAttackEnemy = value;
			break;
		case MyPlayerProperties.PlayerStats.BuffExp:
			this.BuffExp = value;
			break;
		case MyPlayerProperties.PlayerStats.WindResistance:
			this.WindResistance = value;
			break;
		case MyPlayerProperties.PlayerStats.LightningResistance:
			this.LightningResistance = value;
			break;
		case MyPlayerProperties.PlayerStats.WaterResistance:
			this.WaterResistance = value;
			break;
		case MyPlayerProperties.PlayerStats.FireResistance:
			this.FireResistance = value;
			break;
		case MyPlayerProperties.PlayerStats.EarthResistance:
			this.EarthResistance = value;
			break;
		case MyPlayerProperties.PlayerStats.CooldownReduction:
			this.CooldownReduction = value;
			break;
		case MyPlayerProperties.PlayerStats.CooldownNormalAttack:
			this.CooldownNormalAttack = value;
			break;
		case MyPlayerProperties.PlayerStats.DamageReduction:
			this.DamageReduction = value;
			break;
		}
	}

	public long TotalCombatPower;

	public long CooldownReduction;

	public long CooldownNormalAttack;

	public long ManaPointMax;

	public long ManaPointCur;

	public long ExpCurrent;

	public long DamageCurrent;

	public long AttackSpeed;

	public long JumpForce;

	public long MoveSpeed;

	public long DamageReduction;

	public long AccurateCurrent;

	public long EvasionCurrent;

	public long CritRate;

	public long CritDamage;

	public long WindResistance;

	public long LightningResistance;

	public long WaterResistance;

	public long FireResistance;

	public long EarthResistance;

	public long ArmorCurrent;

	public long XuyenGiap;

	public long PhanDon;

	public long NeHieuUng;

	public long HutMau;

	public long BaoKich;

	public long BuffDamageAttackEnemy;

	public long BuffExp;

	// Read by TabThongTin's stat sheet; no message of this game fills them yet, so they stay 0.
	public long MinDamage;

	public long MaxDamage;

	public long BuffExpPercent;

	public long HieuChien;

	/// <summary>
	/// Numeric ids of the stats, used as keys both by InitMyStats and by the stats dictionary;
	/// ManaPointCurrent (8) and HealthPointCurrent (3) are the two keys that dictionary holds.
	/// </summary>
	public enum PlayerStats
	{
		DamageCurrent = 1,
		HealthPointMax,
		HealthPointCurrent,
		AttackSpeed = 4,
		Speed,
		JumpForce,
		ManaPointMax,
		ManaPointCurrent,
		AccurateCurrent = 9,
		Evasion,
		CritRate,
		CritDamage,
		Armor,
		ArmorPenetration,
		PhanDon,
		NeHieuUng,
		HutMau,
		PowerCriticCurrent,
		BuffDamageEnemy,
		BuffExp,
		/// <summary>
		/// The numbering jumps from BuffExp (20) to 52, so 21 to 51 name no stat, and the members
		/// after this count on up to DamageReduction at 59.
		/// </summary>
		WindResistance = 52,
		LightningResistance,
		WaterResistance,
		FireResistance,
		EarthResistance,
		CooldownReduction,
		CooldownNormalAttack,
		DamageReduction
	}

	/// <summary>The current resource values by stat column (mana and health), read by the cast check.</summary>
	public System.Collections.Generic.Dictionary<int, long> stats => new System.Collections.Generic.Dictionary<int, long>
	{
		{ (int)PlayerStats.ManaPointCurrent, ManaPointCur },
		{ (int)PlayerStats.HealthPointCurrent, HeathPointCur }
	};
}
