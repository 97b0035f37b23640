/// <summary>
/// Đường dẫn tài nguyên Impact cho hiệu ứng đòn đánh / trúng đích của Mob quái.
/// </summary>
public static class EnemyImpactPaths
{
    /// <summary>
    /// Bullet impact for the Kimetsu enemies, paired with the animation name on the next line
    /// rather than with the shared ImpactAnim below.
    /// </summary>
    public const string KimetsuGenericBullet = "Assets/AssetBundles/Resource/Effect/Impact/EnemyImpact/1/shiore_SkeletonData.asset";
    /// <summary>
    /// Lowercase "impact", so it is a different string from both ElementImpactPaths.ImpactAnim
    /// ("Impact") and ImpactAnim here.
    /// </summary>
    public const string KimetsuGenericBulletAnim = "impact";

    // MOD (EnemyImpact/impact/impactmodblue/impact_mod_SkeletonData.asset).
    public const string Default = "Assets/AssetBundles/Resource/Effect/Impact/EnemyImpact/impact/impactmodblue/impact_mod_SkeletonData.asset";

    // MOD (EnemyImpact/impact/impactmodblue/...).
    public const string Blue = "Assets/AssetBundles/Resource/Effect/Impact/EnemyImpact/impact/impactmodblue/impact_mod_SkeletonData.asset";

    // MOD (EnemyImpact/impact/impactmodorange/...).
    public const string Orange = "Assets/AssetBundles/Resource/Effect/Impact/EnemyImpact/impact/impactmodorange/impact_mod_SkeletonData.asset";

    // Kimimaru (EnemyImpact/kimimaru/...).
    public const string Kimimaru = "Assets/AssetBundles/Resource/Effect/Impact/EnemyImpact/kimimaru/Kimimaro_skill_1_vfx_SkeletonData.asset";

    // Vi Thu (EnemyImpact/impactViThu/...).
    public const string ViThu = "Assets/AssetBundles/Resource/Effect/Impact/EnemyImpact/impactViThu/VFX_End_QuaCauKenhKhi_SkeletonData.asset";

    // ===== Pure =====
    public const string PureWarning = "Assets/AssetBundles/Resource/Effect/Impact/NgocRong_Impact/Pure_impact/001Pure_impact_SkeletonData.asset";
    /// <summary>
    /// Paired with SkillWarningImpactAnim, whose value "Skill5_3" matches this asset's folder name.
    /// </summary>
    public const string SkillWarning = "Assets/AssetBundles/Resource/Effect/Impact/NgocRong_Impact/Skill5_3/FXSkill5_3_SkeletonData.asset";

    // Animation name cho Impact.
    public const string ImpactAnim = "fx_attack_normal";
    /// <summary>
    /// Named for the MOD entries above (Default, Blue, Orange), whose three paths all end in the
    /// same impact_mod file name in different colour folders.
    /// </summary>
    public const string ModImpactAnim = "animation";
    public const string KimimaruImpactAnim = "Skill_1_1";
    /// <summary>
    /// Same text as the ViThu asset's file name before the _SkeletonData suffix.
    /// </summary>
    public const string ViThuImpactAnim = "VFX_End_QuaCauKenhKhi";
    public const string SkillWarningImpactAnim = "Skill5_3";
}
