using Spine.Unity;

/// <summary>
/// Shared helper for setting Spine skeleton data for player skill visuals.
/// Prefers the serialized SkeletonData already assigned on the target component;
/// falls back to reading from the bundle asset (skipping Spine blend-mode .mat files).
/// </summary>
public static class PlayerSkillVisualSpineHelper
{
    /// <summary>
    /// A skeleton passed in always wins over bundlePath. Loading is only tried for paths ending in
    /// _SkeletonData.asset, so .mat paths are never loaded.
    /// </summary>
    public static void ApplySkeleton(SkeletonAnimation visual, SkeletonDataAsset skeleton, string bundlePath)
    {
        if (visual == null) return;

        SkeletonDataAsset sdata = skeleton;

        if (sdata == null && !string.IsNullOrEmpty(bundlePath)
            && bundlePath.EndsWith("_SkeletonData.asset", System.StringComparison.OrdinalIgnoreCase))
        {
            sdata = BundleManager.Instance.LoadAsset<SkeletonDataAsset>(bundlePath);
            // Falls back to loading from Resources by name when the asset bundle lookup returns
            // null.
            if (sdata == null)
                sdata = LoadPrefab.Instance.Load<SkeletonDataAsset>(bundlePath);
        }

        // If nothing resolves, the current skeleton and its state are left untouched.
        if (sdata != null)
        {
            visual.skeletonDataAsset = sdata;
            visual.Initialize(true);
        }
    }
}
