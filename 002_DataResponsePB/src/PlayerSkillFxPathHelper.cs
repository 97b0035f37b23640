/// <summary>
/// Resolve path/anim FX theo HE + IndexSkill (Fire → FX_Fire/FX_*_N.asset, Water → FxPath).
/// </summary>
public static class PlayerSkillFxPathHelper
{
    /// <summary>
    /// The second decimal digit of indexSkill is read as the FX level. For example, 52 gives
    /// fxLevel 2 and returns true, while 51 gives digit 1 and returns false.
    /// </summary>
    public static bool TryGetFxLevel(int indexSkill, out int fxLevel)
    {
        // fxLevel defaults to 1, so callers get level 1 whenever the method returns false,
        // including for one-digit values.
        fxLevel = 1;
        if (indexSkill.ToString().Length < 2)
            return false;

        // Only the single second character is read, so 123 yields 2, not 23.
        string lvStr = indexSkill.ToString()[1].ToString();
        if (!int.TryParse(lvStr, out int lv) || lv <= 1)
            return false;

        fxLevel = lv;
        return true;
    }

    public static string GetHeName(int heType)
    {
        // Any heType without a case maps to an empty string. DumpEntries prints this as the
        // element name.
        return heType switch
        {
            HeTypeConverter.Water => "Water",
            HeTypeConverter.Fire => "Fire",
            HeTypeConverter.Thunder => "Thunder",
            _ => ""
        };
    }

    public static string BuildFxSkeletonPath(int heType, int fxLevel)
    {
        // Every heType except Thunder, Water included, falls back to the Fire folder.
        string heKey = heType switch
        {
            HeTypeConverter.Fire => "Fire/Skill_" + fxLevel,
            HeTypeConverter.Thunder => "Thunder/Skill_" + fxLevel,
            _ => "Fire/Skill_" + fxLevel
        };

        // Example: Thunder at level 3 gives
        // …/Character/Thunder/Skill_3/Skill_3/Skill_3/Attack_50_SkeletonData.asset, with the level
        // segment repeated three times.
        return $"Assets/AssetBundles/GameRes/Skills/Character/{heKey}/Skill_{fxLevel}/Skill_{fxLevel}/Attack_50_SkeletonData.asset";
    }

    /// <summary>
    /// Anim per HE: Fire dùng attack_fire50_N cho Lv>1, Thunder dùng attackThunder50_N.
    /// </summary>
    public static string BuildFxAnimName(int heType, int fxLevel)
    {
        // Non-Thunder types use the fire base too, so Fire at level 2 gives attack_fire50_2.
        string animBase = heType switch
        {
            HeTypeConverter.Fire => "attack_fire50_",
            HeTypeConverter.Thunder => "attackThunder50_",
            _ => "attack_fire50_"
        };
        return animBase + fxLevel;
    }
}
