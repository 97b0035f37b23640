/*
 * Holds what an impact skill needs: the unit and target transforms, skill properties, hit index,
 * clone flag, character type and skin id.
 */
using System;
using DG.Tweening;
using TMPro;
using UnityEngine;
using Object = UnityEngine.Object;

public struct Struct_ImpactSkill
{
    public Transform unitMain;
    public Transform unitTarget;
    public SkillProperties SkillProperties;
    public bool isEffectClone;
    public int ImpactHitIndex;
    public TypeCharacter typeCharacter;
    public long IdSkinCharacter;
}
