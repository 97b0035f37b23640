/*
 * Gathers what a projectile launch needs: skills manager, start position and transform, target id,
 * transform and type, skill, bullet and skin ids, speed, and rotation, damage and skip-visual
 * flags.
 */
using DG.Tweening;
using Spine;
using Spine.Unity;
using UnityEngine;

public struct Struct_InitProjectile
{
    public SkillsManager SkillsManagerParent;
    public bool IsMe;
    public Vector2 StartPos;
    public Transform TargetTransform;
    public Transform StartTransform;
    public long IdTarget;
    public TypeTarget TypeTarget;
    public SkillProperties SkillProp;
    public bool IsInflictDamage;
    public long IdBullet;
    public long IdSkinMaster;
    public bool IsRotate;
    public float SpeedBullet;
    public TypeCharacter typetungchieu;
    public bool SkipVisual;
}
