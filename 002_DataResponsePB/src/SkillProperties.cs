using UnityEngine;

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

	/// <summary>
	/// Sprite name of the skill's icon in the iconSkill atlas (ResourceManager.IconSkill); nothing fills it yet.
	/// </summary>
	public string IconPath;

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

	// What the upgrade-skill popup reads. A description's @..n@ placeholders number the skill's
	// values in slots: 0 damage, 1 cooldown, 2..4 Value1..Value3, 5 duration, 6 max targets,
	// 7 radius. A passive bi thuat shows passiveRate, or baseValue when there is no rate.
	public bool isPassiveDisplayInfo;

	public long passiveRate;

	public long baseValue;

	public System.Collections.Generic.List<string> GetListValue()
	{
		return new System.Collections.Generic.List<string>
		{
			DamageSkill.ToString(), Cooldown.ToString(), Value1.ToString(), Value2.ToString(),
			Value3.ToString(), DurationTime.ToString(), MaxNumberTarget.ToString(), RadiusSkill.ToString()
		};
	}

	/// <summary>
	/// The value in the given slot; 0 for a slot the skill does not have.
	/// </summary>
	public long GetLongValue(int index)
	{
		System.Collections.Generic.List<string> values = GetListValue();
		return index >= 0 && index < values.Count ? Utilities.GetLong(values[index]) : 0;
	}

	/// <summary>
	/// The kind of the value in the given slot: times in milliseconds (cooldown, duration),
	/// damage, percentages (Value1..Value3) and counts (targets, radius); None past the last slot.
	/// </summary>
	internal TypeChangeValue GetSkillStats(int index)
	{
		switch (index)
		{
			case 0:
				return TypeChangeValue.Dame;
			case 1:
			case 5:
				return TypeChangeValue.Second;
			case 2:
			case 3:
			case 4:
				return TypeChangeValue.Percent;
			case 6:
			case 7:
				return TypeChangeValue.point;
			default:
				return TypeChangeValue.None;
		}
	}

	/// <summary>The stat column the skill's cost is drawn from: this game's skills cost mana.</summary>
	public int MIndexColumnMana => (int)MyPlayerProperties.PlayerStats.ManaPointCurrent;
	/// <summary>
	/// Whether the secret skill sits in a slot, and its reserve mark (0: not reserved); nothing in
	/// this game's data fills them yet.
	/// </summary>
	public CHARACTER_SKILL_STATUS Status;

	public int Reserve;

	// What an explosion of the skill reads (ImpactSkill); nothing in this game's data fills them
	// yet, so they stay at their defaults unless the caster sets them.
	public SkillProperties ExplodeSkill;

	public ImpactKind kind;

	public int elementType;

	public int preservedElementType;

	public bool preservedElementTypeCaptured;

	public bool IsSwitchSkillTrigger;

	public ElementType ElementBoss;

	public HeroId heroId;

	public long monsterId;

	public long idImpact;

	public TypeVisualExplode typeVisual;

	public TypeRenderExplode typeRender;

	public PositionExplodeEnum positionTarget;

	public string PathImpact;

	public Vector2 StartPos;

	public Vector2 EndPos;

	public Vector3 LocalScale = Vector3.one;

	public float Size;

	public bool IsFlip;

	public int Layer;

	public float LayerOffset;

	public float ImpactSizeConstant;

	public Vector2 ImpactOffsetConstant;

	public TypeRangeHitCheck TypeRangeHitCheck;

	public int SkillEffect;

	/// <summary>An explosion's skill: its start and end, size, flip, id, hit check and skill effect.</summary>
	public SkillProperties(Vector2 startPos, Vector2 endPos, float size, bool isFlip, int idSkill,
		TypeRangeHitCheck typeRangeHitCheck, int skillEffect = 0)
	{
		StartPos = startPos;
		EndPos = endPos;
		Size = size;
		IsFlip = isFlip;
		IdSkill = idSkill;
		TypeRangeHitCheck = typeRangeHitCheck;
		SkillEffect = skillEffect;
	}

	/// <summary>The element of the hit; false for a value that is no element.</summary>
	public bool TryGetElementType(out int element)
	{
		element = elementType;
		return System.Enum.IsDefined(typeof(ElementType), elementType) && elementType != (int)ElementType.ManualInitiate;
	}

	/// <summary>The element's impact skeleton (ElementImpactPaths); a boss skin's own impact when it has one.</summary>
	public string GetElementImpactPath(long skinIdBoss)
	{
		string bossPath = GetElementPathSub(skinIdBoss);
		if (bossPath != null)
			return bossPath;
		switch (elementType)
		{
			case (int)ElementType.Water: return ElementImpactPaths.HeThuy;
			case (int)ElementType.Fire: return ElementImpactPaths.HeHoa;
			case (int)ElementType.Thunder: return ElementImpactPaths.HeLoi;
			default: return null;
		}
	}

	/// <summary>The boss skin's impact skeleton, or null.</summary>
	public string GetElementPathSub(long skinIdBoss)
	{
		if (skinIdBoss <= SkillMonsterSOData.UnsetBossSkinId)
			return null;
		string path = $"Assets/AssetBundles/Resource/Boss_Visual/{skinIdBoss}/impact_SkeletonData.asset";
		return SkillMonsterManager.Instance.GetSkeleton(path) != null ? path : null;
	}

	/// <summary>The impact visual of the skill; this version has no separate one for a dash into a wall.</summary>
	public string GetPathImpact(bool isDashCrashWall)
	{
		return PathImpact;
	}

	public PositionExplodeEnum GetPositionTarget(int element)
	{
		return positionTarget;
	}
}
