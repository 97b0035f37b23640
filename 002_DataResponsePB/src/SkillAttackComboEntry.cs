/*
 * Resolves a combo's FX and body animations step by step. Steps are 1-based and clamped into the
 * array, so out-of-range steps reuse the first or last element. For FX, directly assigned
 * references win over asset paths, which are loaded through BundleManager. For body, the fly array
 * is used when riding, if it has a non-null element at that step.
 */
using Spine.Unity;
using UnityEngine;

public sealed class SkillAttackComboEntry
{
    public int HeType;
    public int IndexSkill;
    public float ResetWindowSec = 1.8f;
    public int MaxSteps = 4;
    public AnimationReferenceAsset[] FxReferences;
    public string[] FxReferenceAssetPaths;
    public AnimationReferenceAsset[] BodyReferences;
    public AnimationReferenceAsset[] FlyBodyReferences;
    public float FollowUpCooldownSec = 1f;
    public bool UnlockAfterBullet = true;
    public SkillAttackComboFxSlot FxSlot = SkillAttackComboFxSlot.Lv1;

    public bool UsesFxReferences => FxReferences != null && FxReferences.Length > 0;

    public bool UsesFxReferencePaths => FxReferenceAssetPaths != null && FxReferenceAssetPaths.Length > 0;

    public bool UsesFxReferenceAssets => UsesFxReferences || UsesFxReferencePaths;

    public bool UsesBodyReferences => BodyReferences != null && BodyReferences.Length > 0;

    public bool UsesFlyBodyReferences => FlyBodyReferences != null && FlyBodyReferences.Length > 0;

    /// <summary>
    /// Example: 3 FX references gives 3; no references and 2 paths gives 2; neither gives MaxSteps,
    /// which defaults to 4.
    /// </summary>
    public int FxStepCount => UsesFxReferences
        ? FxReferences.Length
        : UsesFxReferencePaths ? FxReferenceAssetPaths.Length : MaxSteps;

    public AnimationReferenceAsset ResolveBodyReference(int step, bool isRidingFly)
    {
        // A null fly element at this step falls through to BodyReferences at the same step.
        if (isRidingFly && UsesFlyBodyReferences)
        {
            var fly = ResolveFxReferenceFromArray(FlyBodyReferences, nameof(FlyBodyReferences), step);
            if (fly != null)
                return fly;
        }

        // With no body references this returns null, even when fly references exist but were not
        // used.
        return UsesBodyReferences
            ? ResolveFxReferenceFromArray(BodyReferences, nameof(BodyReferences), step)
            : null;
    }

    public AnimationReferenceAsset ResolveFxReference(int step)
    {
        // Paths are consulted only when FxReferences is null or empty.
        if (UsesFxReferences)
            return ResolveFxReferenceFromArray(FxReferences, nameof(FxReferences), step);

        if (UsesFxReferencePaths)
            return ResolveFxReferenceFromPaths(FxReferenceAssetPaths, step);

        return null;
    }

    AnimationReferenceAsset ResolveFxReferenceFromArray(AnimationReferenceAsset[] refs, string fieldName, int step)
    {
        if (refs == null || refs.Length == 0)
            return null;

        // With 4 references, step 0 maps to index 0, step 2 to index 1 and step 9 to index 3.
        int index = Mathf.Clamp(step - 1, 0, refs.Length - 1);
        var reference = refs[index];
        // A null element is logged and still returned, so the caller gets null.
        if (reference == null)
            Debug.LogWarning($"[SkillAttackComboEntry] HeType={HeType} IndexSkill={IndexSkill} {fieldName}[{index}] is null");

        return reference;
    }

    AnimationReferenceAsset ResolveFxReferenceFromPaths(string[] paths, int step)
    {
        if (paths == null || paths.Length == 0)
            return null;

        int index = Mathf.Clamp(step - 1, 0, paths.Length - 1);
        string path = paths[index];
        // A blank path returns null without a warning.
        if (string.IsNullOrWhiteSpace(path))
            return null;

        // The asset is loaded on each call; nothing is cached here.
        var reference = BundleManager.Instance.LoadAsset<AnimationReferenceAsset>(path);
        if (reference == null)
            Debug.LogWarning($"[SkillAttackComboEntry] HeType={HeType} IndexSkill={IndexSkill} cannot load FX path {path}");

        return reference;
    }
}
