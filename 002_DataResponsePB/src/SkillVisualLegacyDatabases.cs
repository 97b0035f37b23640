using System;
using System.Collections.Generic;
using UnityEngine;

// The legacy per-kind visual databases that PlayerSkillVisualRegistry merges when no
// PlayerSkillVisualDatabase is set (loaded only in the editor), and the built-in impact and bullet
// configs it seeds from.

[Serializable]
public class SkillVisualDatabaseEntry
{
    public int HeType;
    public int IndexSkill;
    public SkillFxVisualConfig Config;
}

public class SkillVisualDatabase : ScriptableObject
{
    public List<SkillVisualDatabaseEntry> Entries = new List<SkillVisualDatabaseEntry>();

    public static SkillFxVisualConfig ToEntry(int heType, SkillVisualDatabaseEntry e)
    {
        return e?.Config;
    }
}

[Serializable]
public class ImpactVisualDatabaseEntry
{
    public int HeType;
    public int IndexSkill;
    public ImpactVisualConfig Config;
    public List<ImpactVariantEntry> Variants;
}

public class ImpactVisualDatabase : ScriptableObject
{
    public List<ImpactVisualDatabaseEntry> Entries = new List<ImpactVisualDatabaseEntry>();

    public static ImpactVisualConfig ToEntry(int heType, ImpactVisualDatabaseEntry e)
    {
        return e?.Config;
    }
}

[Serializable]
public class BulletVisualDatabaseEntry
{
    public int HeType;
    public int IndexSkill;
    public BulletVisualConfig Config;
}

public class BulletVisualDatabase : ScriptableObject
{
    public List<BulletVisualDatabaseEntry> Entries = new List<BulletVisualDatabaseEntry>();

    public static BulletVisualConfig ToEntry(int heType, BulletVisualDatabaseEntry e)
    {
        return e?.Config;
    }
}

/// <summary>
/// Built-in impact configs per element, from the element impact skeletons (ElementImpactPaths).
/// The lv50 bullets and hit variants have no asset in the sources and stay null.
/// </summary>
public static class ImpactVisualDb
{
    public static readonly ImpactVisualConfig AssetSkill50Impact = Element(ElementImpactPaths.HeThuy);
    public static readonly ImpactVisualConfig AssetSkill50ImpactFire = Element(ElementImpactPaths.HeHoa);
    public static readonly ImpactVisualConfig AssetSkill50ImpactThunder = Element(ElementImpactPaths.HeLoi);
    public static readonly ImpactVisualConfig AssetSkillFxImpact = Element(ElementImpactPaths.HeThuy);

    public static readonly BulletVisualConfig AssetSkill50Bullet = null;
    public static readonly BulletVisualConfig AssetSkill50BulletFire = null;
    public static readonly BulletVisualConfig AssetSkill50BulletThunder = null;
    public static readonly List<ImpactVariantEntry> Skill50Variants = null;

    static ImpactVisualConfig Element(string path)
    {
        return new ImpactVisualConfig { BundlePath = path, AnimName = ElementImpactPaths.ImpactAnim, Size = 1f };
    }

    /// <summary>The element's impact ("bug") of a skill: its asset's _impact skeleton; null without an asset.</summary>
    public static ImpactVisualConfig BuildBug(string assetBase, int indexSkill)
    {
        if (string.IsNullOrEmpty(assetBase))
            return null;
        return new ImpactVisualConfig
        {
            BundlePath = $"{assetBase}_impact_SkeletonData.asset",
            AnimName = ElementImpactPaths.ImpactAnim,
            Size = 1f
        };
    }

    /// <summary>The first variant whose hit range holds hitIndex, or null.</summary>
    public static ImpactVariantEntry ResolveVariant(List<ImpactVariantEntry> variants, int hitIndex)
    {
        if (variants == null) return null;
        foreach (var v in variants)
            if (v != null && v.MatchesHitIndex(hitIndex))
                return v;
        return null;
    }
}

public static class BulletVisualDb
{
    /// <summary>The bullet skeleton of a skill's asset in dir.</summary>
    public static BulletVisualConfig BuildBundled(string assetBase, int indexSkill, string dir)
    {
        return new BulletVisualConfig { BundlePath = $"{dir}/{assetBase}_SkeletonData.asset" };
    }
}

/// <summary>The element fallback impacts by name (Impact_Bug_Water/Fire/Thunder).</summary>
public static class ImpactVisualRegistry
{
    public static ImpactVisualConfig ResolveFallback(string name)
    {
        switch (name)
        {
            case "Impact_Bug_Fire": return ImpactVisualDb.AssetSkill50ImpactFire;
            case "Impact_Bug_Thunder": return ImpactVisualDb.AssetSkill50ImpactThunder;
            default: return ImpactVisualDb.AssetSkill50Impact;
        }
    }
}
