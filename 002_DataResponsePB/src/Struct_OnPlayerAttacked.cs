/*
 * Passes the details of a skill cast: skill index, cooldown, visual flip, combo step, cast kind
 * and a UnityAction callback.
 */
using Cysharp.Threading.Tasks;
using DG.Tweening;
using Newtonsoft.Json;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

public struct Struct_OnPlayerAttacked
{
    public int IndexSkill;
    public float CooldownSkill;
    public bool FlipVisual;
    public UnityAction Callback;
    public int ComboStep;
    public SkillCastKind CastKind;
}
