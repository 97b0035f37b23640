/*
 * Holds combo settings edited in the Inspector as a serializable entry class, collected in a
 * ScriptableObject list and turned into runtime SkillAttackComboEntry objects. ToEntry copies each
 * field across, and array fields share the same array instances. PlayerSkillVisualRegistry and
 * SkillAttackComboRegistry key the results by HeType and IndexSkill, so a later duplicate pair
 * replaces the earlier one.
 */
using System;
using System.Collections.Generic;
using Spine.Unity;
using UnityEngine;

[Serializable]
public class SkillAttackComboEntrySO
{
    /// <summary>
    /// The legacy loader in PlayerSkillVisualRegistry maps HeType values of zero or below to
    /// FxDefault.
    /// </summary>
    [Tooltip("Hệ nhân vật: 0=đánh thường dưới Lv10 (FxDefault), 11=Thủy, 12=Hỏa, 13=Lôi. Cùng IndexSkill phải khác HeType.")]
    public int HeType;
    public int IndexSkill;
    /// <summary>
    /// These initializers only seed newly added entries. The runtime copies whatever value is
    /// serialized.
    /// </summary>
    public float ResetWindowSec = 1.8f;
    public int MaxSteps = 4;
    [Tooltip("Kéo thả AnimationReferenceAsset từng bước FX.")]
    public AnimationReferenceAsset[] FxReferences;
    [Tooltip("Kéo thả AnimationReferenceAsset body (FxCharacterSpine) từng bước combo.")]
    public AnimationReferenceAsset[] BodyReferences;
    [Tooltip("Kéo thả AnimationReferenceAsset body khi cưỡi thú bay — cùng thứ tự BodyReferences.")]
    public AnimationReferenceAsset[] FlyBodyReferences;
    public float FollowUpCooldownSec = 1f;
    public bool UnlockAfterBullet = true;
    [Tooltip("Lv1(0)=FxDefault dưới Lv10, Lv10(1)=Front, Lv30(2), Lv50(3)")]
    public SkillAttackComboFxSlot FxSlot = SkillAttackComboFxSlot.Lv1;

    public SkillAttackComboEntry ToEntry()
    {
        // FxReferenceAssetPaths is not set here, so converted entries resolve FX only through
        // FxReferences.
        return new SkillAttackComboEntry
        {
            HeType = HeType,
            IndexSkill = IndexSkill,
            ResetWindowSec = ResetWindowSec,
            MaxSteps = MaxSteps,
            FxReferences = FxReferences,
            BodyReferences = BodyReferences,
            FlyBodyReferences = FlyBodyReferences,
            FollowUpCooldownSec = FollowUpCooldownSec,
            UnlockAfterBullet = UnlockAfterBullet,
            FxSlot = FxSlot
        };
    }
}

[CreateAssetMenu(fileName = "SkillAttackComboDatabase", menuName = "Combat/Skill Attack Combo Database")]
public class SkillAttackComboDatabase : ScriptableObject
{
    public List<SkillAttackComboEntrySO> Entries = new List<SkillAttackComboEntrySO>();

    /// <summary>
    /// This is a lazy iterator: it does nothing until enumerated, and each enumeration creates new
    /// entry objects. Null list elements are skipped.
    /// </summary>
    public IEnumerable<SkillAttackComboEntry> BuildRuntimeEntries()
    {
        foreach (var so in Entries)
        {
            if (so == null) continue;
            yield return so.ToEntry();
        }
    }
}
