/*
 * Static helpers that turn an authored reference asset and a fallback into impact or bullet visual
 * configs, and read an animation name from a SkeletonDataAsset.
 */
using Spine.Unity;
using UnityEngine;
/// <summary>
/// Moves VFX / bullet binding authoring to 'AnimationReferenceAsset'.
/// </summary>
public static class SkillFxReferenceResolver
{
    /// <summary>
    /// Object here is UnityEngine.Object, because only UnityEngine and Spine.Unity are imported.
    /// The private overloads take the narrower AnimationReferenceAsset instead.
    /// </summary>
    public static ImpactVisualConfig ToImpactConfig(Object referenceAsset, ImpactVisualConfig fallback)
    {
        return null;
    }
    public static BulletVisualConfig ToBulletConfig(Object referenceAsset, BulletVisualConfig fallback)
    {
        return null;
    }
    private static ImpactVisualConfig ToImpactConfigFromAnimationReference(AnimationReferenceAsset animRef, ImpactVisualConfig fallback)
    {
        return null;
    }
    private static BulletVisualConfig ToBulletConfigFromAnimationReference(AnimationReferenceAsset animRef, BulletVisualConfig fallback)
    {
        return null;
    }
    public static string ResolveAnimNameFromSkeleton(SkeletonDataAsset skeleton)
    {
        return null;
    }
}
