/// <summary>
/// Holds compile-time string constants for the asset paths of hit-impact effects for three
/// elements, with level-specific variants for two of them, plus one animation name shared by all.
/// Because these are const, callers in other assemblies keep the old value until they are
/// recompiled.
/// </summary>
public static class ElementImpactPaths
{
    // ===== Hệ Thủy =====
    public const string HeThuy = "Assets/AssetBundles/Resource/Effect/Impact/HeThuy/Impact/Impact_SkeletonData.asset";
    public const string HeThuyLv40 = "Assets/AssetBundles/Resource/Effect/Impact/HeThuy/ImpactLv40/Nuoc_lv40_impact_SkeletonData.asset";

    // ===== Hệ Hỏa =====
    public const string HeHoa = "Assets/AssetBundles/Resource/Effect/Impact/HeHoa/Impact/Impact_SkeletonData.asset";
    public const string HeHoaLv15 = "Assets/AssetBundles/Resource/Effect/Impact/HeHoa/Lua_lv15_impact/Lua_lv15_impact_SkeletonData.asset";

    // ===== Hệ Lôi =====
    public const string HeLoi = "Assets/AssetBundles/Resource/Effect/Impact/HeLoi/Impact/Impact_SkeletonData.asset";

    // ===== Chung =====
    public const string ImpactAnim = "Impact";
}
