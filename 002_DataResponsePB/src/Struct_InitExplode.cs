/*
 * Describes one explosion to spawn: its parent skills manager, target, start and end positions,
 * skill, clone count, explode, skin and boss ids, plus visual and attack options. The constructor
 * fills only the sub-hit fields and leaves fields such as SkillsManagerParent, TransformTarget,
 * StartPos and EndPos at their defaults.
 */
using DG.Tweening;
using Spine;
using UnityEngine;

public struct Struct_InitExplode
{
    public SkillsManager SkillsManagerParent;
    public Transform TransformTarget;
    public Vector2 StartPos;
    public Vector2 EndPos;
    public SkillProperties SkillProp;
    public int NumberClone;
    public long IdExplode;
    public long IdSkinMaster;
    public long BossSkinId;
    public bool IsHuyDiet;
    public bool AttackerFacingRight;
    public ImpactVisualConfig OverrideImpact;

    /// <summary>
    /// typeVisual is the one field the constructor derives rather than copying straight from an
    /// argument.
    /// </summary>
    public TypeVisualExplode typeVisual;
    public AttackType AttackType;
    public DrowVelocity drowVelocity;
    public bool IsDashCrashWall;
    public long SkillIDMonster;

    /// <summary>A sub hit (ImpactSkill.InitSub): its skill, boss skin, sub id, attacker and facing.</summary>
    public Struct_InitExplode(SkillProperties explodeSkill, long skinIDBoss, long idSub, AttackType attackType,
        bool isAttackerFacingRight)
    {
        SkillProp = explodeSkill;
        BossSkinId = skinIDBoss;
        IdExplode = idSub;
        AttackType = attackType;
        AttackerFacingRight = isAttackerFacingRight;
        // With a null explodeSkill, typeVisual falls back to the enum default instead of
        // dereferencing null.
        typeVisual = explodeSkill != null ? explodeSkill.typeVisual : default;
    }
}
