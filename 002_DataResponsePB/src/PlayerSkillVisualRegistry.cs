using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// Registry một nguồn: Assets/AssetBundles/Resource/Config/PlayerSkillVisualDatabase.asset
/// Runtime merge thêm SkillFx / ImpactFx / Bullet / Combo từ các DB legacy (FxPath + Impact + Combo).
/// </summary>
public static class PlayerSkillVisualRegistry
{
    const string DatabasePath = "Assets/AssetBundles/Resource/Config/PlayerSkillVisualDatabase.asset";

    static Dictionary<long, PlayerSkillVisualEntry> _entries;
    static PlayerSkillVisualDatabase _database;

    /// <summary>Đạn runtime override gắn ở heType+indexSkill (shader VFX / UV).</summary>
    static readonly Dictionary<long, BulletVisualConfig> _pendingBulletOverrides
        = new Dictionary<long, BulletVisualConfig>();

    public const long NormalAttackHeUnlockLevel = 10;

    public static long MakeKey(int heType, int indexSkill)
    {
        return ((long)heType << 32) | (uint)indexSkill;
    }

    public static void Initialize(PlayerSkillVisualDatabase database)
    {
        _database = database;
        _entries = null;
        EnsureLoaded();
    }

    static void EnsureLoaded()
    {
        if (_entries != null) return;

        if (_database == null)
        {
#if UNITY_EDITOR
            _database = UnityEditor.AssetDatabase.LoadAssetAtPath<PlayerSkillVisualDatabase>(DatabasePath);
#endif
        }

        if (_database != null)
        {
            _entries = _database.BuildRuntimeMap();
            return;
        }

        _entries = new Dictionary<long, PlayerSkillVisualEntry>();
        LoadFromLegacyDatabases();
    }

    static void LoadFromLegacyDatabases()
    {
        SkillVisualDatabase fxDb = null;
        ImpactVisualDatabase impactDb = null;
        BulletVisualDatabase bulletDb = null;
        SkillAttackComboDatabase comboDb = null;

#if UNITY_EDITOR
        fxDb = UnityEditor.AssetDatabase.LoadAssetAtPath<SkillVisualDatabase>("Assets/AssetBundles/Resource/Config/SkillVisualDatabase.asset");
        impactDb = UnityEditor.AssetDatabase.LoadAssetAtPath<ImpactVisualDatabase>("Assets/AssetBundles/Resource/Config/ImpactVisualDatabase.asset");
        bulletDb = UnityEditor.AssetDatabase.LoadAssetAtPath<BulletVisualDatabase>("Assets/AssetBundles/Resource/Config/BulletVisualDatabase.asset");
        comboDb = UnityEditor.AssetDatabase.LoadAssetAtPath<SkillAttackComboDatabase>("Assets/AssetBundles/Resource/Config/SkillAttackComboDatabase.asset");
#endif

        var merged = new Dictionary<long, PlayerSkillVisualEntry>();

        if (fxDb != null && fxDb.Entries != null)
        {
            foreach (var e in fxDb.Entries)
            {
                if (e == null) continue;
                int he = e.HeType <= 0 ? HeTypeConverter.FxDefault : e.HeType;
                int idx = e.IndexSkill;
                var entry = GetOrCreateLegacy(merged, he, idx);
                entry.SkillFx = SkillVisualDatabase.ToEntry(he, e);
            }
        }

        if (impactDb != null && impactDb.Entries != null)
        {
            foreach (var e in impactDb.Entries)
            {
                if (e == null) continue;
                int he = e.HeType <= 0 ? HeTypeConverter.FxDefault : e.HeType;
                int idx = e.IndexSkill;
                var entry = GetOrCreateLegacy(merged, he, idx);
                entry.Impact = ImpactVisualDatabase.ToEntry(he, e);
                entry.ImpactVariants = e.Variants ?? new List<ImpactVariantEntry>();
            }
        }

        if (bulletDb != null && bulletDb.Entries != null)
        {
            foreach (var e in bulletDb.Entries)
            {
                if (e == null) continue;
                int he = e.HeType <= 0 ? HeTypeConverter.FxDefault : e.HeType;
                int idx = e.IndexSkill;
                var entry = GetOrCreateLegacy(merged, he, idx);
                entry.Bullet = BulletVisualDatabase.ToEntry(he, e);
            }
        }

        if (comboDb != null && comboDb.Entries != null)
        {
            foreach (var e in comboDb.Entries)
            {
                if (e == null) continue;
                int he = e.HeType <= 0 ? HeTypeConverter.FxDefault : e.HeType;
                int idx = e.IndexSkill;
                var entry = GetOrCreateLegacy(merged, he, idx);
                entry.Combo = e.ToEntry();
            }
        }

        SeedLegacyImpactAndBullet(merged);

        _entries = merged;
    }

    static PlayerSkillVisualEntry GetOrCreateLegacy(
        Dictionary<long, PlayerSkillVisualEntry> merged, int heType, int indexSkill)
    {
        long key = MakeKey(heType, indexSkill);
        if (!merged.TryGetValue(key, out var entry))
        {
            entry = new PlayerSkillVisualEntry
            {
                HeType = heType,
                IndexSkill = indexSkill,
                SkillFx = BuildLegacySkillFx(heType, indexSkill),
                Impact = BuildLegacyImpact(heType, indexSkill, out var variants),
                Bullet = BuildLegacyBullet(heType, indexSkill),
                ImpactVariants = variants
            };
            merged[key] = entry;
        }
        else
        {
            if (entry.SkillFx == null)
                entry.SkillFx = BuildLegacySkillFx(heType, indexSkill);
            if (entry.Impact == null)
                entry.Impact = BuildLegacyImpact(heType, indexSkill, out var variants);
            if (entry.Bullet == null)
                entry.Bullet = BuildLegacyBullet(heType, indexSkill);
        }

        return entry;
    }

    /// <summary>Legacy IndexSkill=50: impact bug is shader VFX, combo chạm mới phát — vẫn giữ Zone A.</summary>
    static void SeedLegacyImpactAndBullet(Dictionary<long, PlayerSkillVisualEntry> merged)
    {
        void Seed(int he, ImpactVisualConfig impact, BulletVisualConfig bullet, List<ImpactVariantEntry> variants)
        {
            if (impact != null && merged.TryGetValue(MakeKey(he, 50), out var e50))
            {
                bool hasImpactAsset = !string.IsNullOrWhiteSpace(impact.BundlePath)
                                       || (impact.VariantReferences != null && impact.VariantReferences.Length > 0)
                                       || (impact.HitReferences != null && impact.HitReferences.Length > 0);
                if (!hasImpactAsset)
                {
                    e50.Impact = impact.Clone();
                    if (variants != null && e50.ImpactVariants == null)
                        e50.ImpactVariants = variants;
                }
            }

            if (bullet != null && merged.TryGetValue(MakeKey(he, 50), out var b50))
            {
                bool hasBulletAsset = !string.IsNullOrWhiteSpace(bullet.BundlePath)
                                      || (bullet.ProjectileReferences != null && bullet.ProjectileReferences.Length > 0)
                                      || (bullet.HitReferences != null && bullet.HitReferences.Length > 0)
                                      || (bullet.ProjectileReferencePaths != null && bullet.ProjectileReferencePaths.Length > 0)
                                      || (bullet.HitReferencePaths != null && bullet.HitReferencePaths.Length > 0);
                if (!hasBulletAsset)
                    b50.Bullet = bullet.Clone();
            }
        }

        Seed(HeTypeConverter.Water, ImpactVisualDb.AssetSkill50Impact, ImpactVisualDb.AssetSkill50Bullet,
            ImpactVisualDb.Skill50Variants);
        Seed(HeTypeConverter.Fire, ImpactVisualDb.AssetSkill50ImpactFire, ImpactVisualDb.AssetSkill50BulletFire, null);
        Seed(HeTypeConverter.Thunder, ImpactVisualDb.AssetSkill50ImpactThunder, ImpactVisualDb.AssetSkill50BulletThunder, null);
    }

    static SkillFxVisualConfig BuildLegacySkillFx(int heType, int indexSkill)
    {
        var fxBundle = $"{HeTypeConverter.FxPath(heType)}/{HeTypeConverter.FxAssetBundle(heType, indexSkill)}_SkeletonData.asset";

        switch (indexSkill)
        {
            case 50:
            {
                heType = HeTypeConverter.ResolveAttackHeType(heType);
                string sp = HeTypeConverter.IsWater(heType)
                    ? "Attack_Close/Attack_50"
                    : HeTypeConverter.IsFire(heType) ? "Attack_Close/Attack_closeFire50" : "Attack_close/Attack_50";
                string bundlePath = $"{HeTypeConverter.FxPath(heType)}/{sp}_SkeletonData.asset";
                string animName = "animation";

                return new SkillFxVisualConfig
                {
                    BundlePath = bundlePath,
                    AnimName = animName,
                    Loop = false,
                    TimeScale = 0.6f,
                    Scale = 0.5f,
                    FlipX = false,
                    InheritPlayerFlipX = true,
                    SortingLayerName = SortingLayers.Combat,
                    OrderInLayer = SortingOrders.PlayerSkillFx,
                    BindHandPoint = true,
                    SortWithPlayer = false,
                    HandPointOffset = new Vector2(0, 0.1f),
                };
            }

            case 51:
                return new SkillFxVisualConfig
                {
                    BundlePath = fxBundle,
                    AnimName = "animation",
                    Loop = false,
                    TimeScale = 2.5f,
                    Scale = 0.5f,
                    FlipX = false,
                    InheritPlayerFlipX = false,
                    SortingLayerName = SortingLayers.Combat,
                    OrderInLayer = SortingOrders.PlayerSkillFx,
                    BindHandPoint = true,
                    SortWithPlayer = false,
                    HandPointOffset = new Vector2(0, 0.1f),
                };
            case 52:
                return new SkillFxVisualConfig
                {
                    BundlePath = fxBundle,
                    AnimName = "animation",
                    Loop = false,
                    TimeScale = 2.5f,
                    Scale = 0.5f,
                    FlipX = false,
                    InheritPlayerFlipX = false,
                    SortingLayerName = SortingLayers.Combat,
                    OrderInLayer = SortingOrders.PlayerSkillFx + 1,
                    BindHandPoint = true,
                    SortWithPlayer = false,
                    HandPointOffset = new Vector2(0, 0),
                };

            default:
                return null;
        }
    }

    static ImpactVisualConfig BuildLegacyImpact(int heType, int indexSkill, out List<ImpactVariantEntry> variants)
    {
        variants = null;
        bool water = HeTypeConverter.IsWater(heType);
        bool fire = HeTypeConverter.IsFire(heType);
        bool thunder = HeTypeConverter.IsThunder(heType);

        switch (indexSkill)
        {
            case 50:
            {
            if (water)
            {
                variants = ImpactVisualDb.Skill50Variants;
                return ImpactVisualDb.AssetSkill50Impact;
            }

            if (fire)
                return ImpactVisualDb.AssetSkill50ImpactFire;

            if (thunder)
                return ImpactVisualDb.AssetSkill50ImpactThunder;

            break;
            }

            case 51:
            if (water)
                return ImpactVisualDb.AssetSkillFxImpact;

            if (fire)
                return new ImpactVisualConfig
                {
                    BundlePath = $"{HeTypeConverter.FxPath(heType)}/Impact/Impact_51_SkeletonData.asset",
                    AnimName = "animation",
                    Loop = false,
                    TimeScale = 2f,
                    Size = 0.5f,
                    Offset = new Vector2(0, 0),
                    SortingLayerName = SortingLayers.Combat,
                    OrderInLayer = SortingOrders.PlayerSkillVfx,
                    SkipAutoAnimationName = true,
                };

            break;

            case 52:
            if (water)
                return ImpactVisualDb.AssetSkillFxImpact;

            if (fire)
                return new ImpactVisualConfig
                {
                    BundlePath = $"{HeTypeConverter.FxPath(heType)}/Impact/Impact_52_SkeletonData.asset",
                    AnimName = "animation",
                    Loop = false,
                    TimeScale = 2f,
                    Size = 0.5f,
                    Offset = new Vector2(0, 0),
                    SortingLayerName = SortingLayers.Combat,
                    OrderInLayer = SortingOrders.PlayerSkillVfx,
                    SkipAutoAnimationName = true,
                };

            break;
        }

        return ImpactVisualDb.BuildBug(HeTypeConverter.FxAssetBundle(heType, indexSkill), indexSkill);
    }

    static BulletVisualConfig BuildLegacyBullet(int heType, int indexSkill)
    {
        if (HeTypeConverter.IsWater(heType) && indexSkill == 50)
            return ImpactVisualDb.AssetSkill50Bullet;

        string assetBase = HeTypeConverter.FxAssetBundle(heType, indexSkill);
        string dir = $"{HeTypeConverter.FxPath(heType)}/Bullet";
        return string.IsNullOrEmpty(assetBase) ? null : BulletVisualDb.BuildBundled(assetBase, indexSkill, dir);
    }

    public static PlayerSkillVisualEntry TryGet(int heType, int indexSkill)
    {
        EnsureLoaded();

        if (_entries.TryGetValue(MakeKey(heType, indexSkill), out var entry))
            return entry;

        if (heType != HeTypeConverter.FxDefault
            && _entries.TryGetValue(MakeKey(HeTypeConverter.FxDefault, indexSkill), out entry))
            return entry;

        return null;
    }

    public static int ResolveComboHeType(int heType, long playerLevel)
    {
        return heType > 0 && playerLevel >= NormalAttackHeUnlockLevel ? heType : HeTypeConverter.FxDefault;
    }

    public static string ResolveBodyAnim(int heType, int indexSkill, bool isRidingFly, string variant = null)
    {
        var entry = TryGet(heType, indexSkill);

        if (entry == null || entry.Body == null || string.IsNullOrWhiteSpace(entry.Body.BodyAnimName))
            return null;

        if (isRidingFly && !string.IsNullOrWhiteSpace(entry.Body.FlyBodyAnimName))
            return entry.Body.FlyBodyAnimName;

        return entry.Body.BodyAnimName;
    }

    /// <summary>Dump path FX/Impact/Bullet per HE và IndexSkill (console log).</summary>
    public static void DumpEntries(int heTypeFilter = -1)
    {
        EnsureLoaded();

        var sb = new StringBuilder();
        sb.AppendLine($"[PlayerSkillVisualRegistry] DumpEntries count={_entries.Count}");

        foreach (var pair in _entries.OrderBy(p => p.Value.HeType).ThenBy(p => p.Value.IndexSkill))
        {
            int heType = (int)(pair.Key >> 32);
            if (heTypeFilter >= 0 && heType != heTypeFilter)
                continue;

            int idx = (int)pair.Key;
            var e = pair.Value;
            sb.Append($"HeType={heType} IndexSkill={idx} HeName={PlayerSkillFxPathHelper.GetHeName(heType)}");

            if (e.SkillFx != null)
            {
                sb.Append($" | FX={e.SkillFx.BundlePath ?? "-"}");
                if (!string.IsNullOrWhiteSpace(e.SkillFx.AnimName))
                    sb.Append($" anim={e.SkillFx.AnimName}");
                if (!string.IsNullOrWhiteSpace(e.Body?.BodyAnimName))
                    sb.Append($" body={e.Body.BodyAnimName}");
            }
            else
                sb.Append(" | FX=none");

            if (e.Impact != null)
            {
                sb.Append($" | Impact={e.Impact.BundlePath ?? "-"}");
                if (e.Impact.VariantReferences != null && e.Impact.VariantReferences.Length > 0)
                    sb.Append($" hitRefs={e.Impact.VariantReferences.Length}");
                else if (e.Impact.HitReferences != null && e.Impact.HitReferences.Length > 0)
                    sb.Append($" hitRefs={e.Impact.HitReferences.Length}");
                else if (e.Impact.HitReferencePaths != null && e.Impact.HitReferencePaths.Length > 0)
                    sb.Append($" hitPaths={e.Impact.HitReferencePaths.Length}");
            }
            else
                sb.Append(" | Impact=none");

            if (e.Bullet != null)
            {
                sb.Append($" | Bullet={e.Bullet.BundlePath ?? "-"}");
                if (e.Bullet.ProjectileReferences != null && e.Bullet.ProjectileReferences.Length > 0)
                    sb.Append($" projRefs={e.Bullet.ProjectileReferences.Length}");
                else if (e.Bullet.ProjectileReferencePaths != null && e.Bullet.ProjectileReferencePaths.Length > 0)
                    sb.Append($" projPaths={e.Bullet.ProjectileReferencePaths.Length}");
                if (e.Bullet.HitReferences != null && e.Bullet.HitReferences.Length > 0)
                    sb.Append($" hitRefs={e.Bullet.HitReferences.Length}");
                else if (e.Bullet.HitReferencePaths != null && e.Bullet.HitReferencePaths.Length > 0)
                    sb.Append($" hitPaths={e.Bullet.HitReferencePaths.Length}");
            }
            else
                sb.Append(" | Bullet=none");

            if (e.Combo != null)
            {
                if (e.Combo.UsesFxReferences)
                    sb.Append($" | Combo refs={e.Combo.FxReferences.Length}");
                else if (e.Combo.UsesFxReferencePaths)
                    sb.Append($" | Combo paths={e.Combo.FxReferenceAssetPaths.Length}");
                else
                    sb.Append($" | Combo stepsNoRef={e.Combo.FxStepCount}");
            }

            sb.AppendLine();
        }

        Debug.Log(sb.ToString());
    }

    public static bool IsBodyHide(int heType, int indexSkill)
    {
        var entry = TryGet(heType, indexSkill);
        return entry != null && entry.Body != null && entry.Body.IsBodyHide;
    }

    public static SkillAttackComboEntry TryGetCombo(int indexSkill, int heType = 0)
    {
        return TryGet(heType, indexSkill)?.Combo;
    }

    public static bool HasCombo(int indexSkill, int heType = 0)
    {
        var entry = TryGet(heType, indexSkill);
        return entry != null && entry.Combo != null;
    }

    public static bool HasComboForAttack(int indexSkill, int heType, long playerLevel)
    {
        return HasCombo(indexSkill, ResolveComboHeType(heType, playerLevel));
    }

    public static SkillAttackComboEntry TryGetForAttack(int indexSkill, int heType, long playerLevel)
    {
        return TryGetCombo(indexSkill, ResolveComboHeType(heType, playerLevel));
    }

    public static SkillFxVisualConfig ResolveSkillFx(int heType, int indexSkill)
    {
        var entry = TryGet(heType, indexSkill);
        return entry != null ? entry.SkillFx : null;
    }

    public static ImpactVisualConfig ResolveImpact(int heType, int indexSkill, int hitIndex = 0)
    {
        var entry = TryGet(heType, indexSkill);
        if (entry == null || entry.Impact == null)
            return null;

        if (entry.ImpactVariants != null && entry.ImpactVariants.Count > 0)
        {
            var match = ImpactVisualDb.ResolveVariant(entry.ImpactVariants, hitIndex);
            return match?.Impact ?? entry.Impact;
        }

        return entry.Impact;
    }

    public static BulletVisualConfig ResolveBullet(int heType, int indexSkill)
    {
        var entry = TryGet(heType, indexSkill);
        return entry != null ? entry.Bullet : null;
    }

    public static void SetPendingBulletOverride(int heType, int indexSkill, BulletVisualConfig config)
    {
        long key = MakeKey(heType > 0 ? heType : HeTypeConverter.FxDefault, indexSkill);
        if (config == null)
            _pendingBulletOverrides.Remove(key);
        else
            _pendingBulletOverrides[key] = config;
    }

    public static BulletVisualConfig ConsumePendingBulletOverride(int heType, int indexSkill)
    {
        long key = MakeKey(heType, indexSkill);
        if (_pendingBulletOverrides.TryGetValue(key, out var config))
        {
            _pendingBulletOverrides.Remove(key);
            return config;
        }

        long fxKey = MakeKey(HeTypeConverter.FxDefault, indexSkill);
        if (_pendingBulletOverrides.TryGetValue(fxKey, out config))
        {
            _pendingBulletOverrides.Remove(fxKey);
            return config;
        }

        return null;
    }

    public static ImpactVisualConfig ResolveElementFallbackImpact(TypeCharacter heType)
    {
        return heType switch
        {
            TypeCharacter.HE_HOA => ImpactVisualRegistry.ResolveFallback("Impact_Bug_Fire"),
            TypeCharacter.HE_LOI => ImpactVisualRegistry.ResolveFallback("Impact_Bug_Thunder"),
            _ => ImpactVisualRegistry.ResolveFallback("Impact_Bug_Water"),
        };
    }
}
