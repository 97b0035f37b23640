/// <summary>
/// The character's element (hệ) as the int HeType of PlayerProperties and the skill visual
/// tables: 0 = default FX (normal attack below level 10), 11 = Water (Thủy), 12 = Fire (Hỏa),
/// 13 = Thunder (Lôi).
/// </summary>
public static class HeTypeConverter
{
	public const int FxDefault = 0;

	public const int Water = 11;

	public const int Fire = 12;

	public const int Thunder = 13;

	public static bool IsWater(int heType) => heType == Water;

	public static bool IsFire(int heType) => heType == Fire;

	public static bool IsThunder(int heType) => heType == Thunder;

	/// <summary>The element of an attack: Water, Fire or Thunder as given; anything else the default FX.</summary>
	public static int ResolveAttackHeType(int heType) => IsWater(heType) || IsFire(heType) || IsThunder(heType) ? heType : FxDefault;

	/// <summary>Folder of the element's skill FX (the root PlayerSkillFxPathHelper builds its paths under).</summary>
	public static string FxPath(int heType) => $"Assets/AssetBundles/GameRes/Skills/Character/{PlayerSkillFxPathHelper.GetHeName(heType)}";

	/// <summary>
	/// The skill's FX asset under FxPath, as PlayerSkillFxPathHelper.BuildFxSkeletonPath names it
	/// ("Skill_N/Skill_N/Skill_N/Attack_50"); empty for an index with no FX level.
	/// </summary>
	public static string FxAssetBundle(int heType, int indexSkill) =>
		PlayerSkillFxPathHelper.TryGetFxLevel(indexSkill, out int lv) ? $"Skill_{lv}/Skill_{lv}/Skill_{lv}/Attack_50" : string.Empty;
}
