/*
 * Carries the inputs for adding an effect: the skill, start position, raw and displayed values,
 * effect type, and the target as id, transform and type.
 */
using System;
using Cysharp.Threading.Tasks;
using DG.Tweening;
using Newtonsoft.Json;
using ProtoBuf;
using Spine;
using Spine.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public struct Struct_HandleAddEffect
{
    public int IdSkill;
    public Vector2 StartPos;
    public long Value;
    public long DisplayValue;
    public EffectType EfxType;
    public long IdTarget;
    public Transform TransformTarget;
    public TypeTarget TypeTarget;
    public bool IsMe;
    public int IdNormalAtk;
    public bool EfxOfUeTho;
    /// <summary>
    /// This flag says whether KnockbackSourcePos holds a real position, because a default Vector2
    /// of zero can't mark an absent source.
    /// </summary>
    public bool HasKnockbackSource;
    public Vector2 KnockbackSourcePos;
    public bool FromAttackSuccess;
}
