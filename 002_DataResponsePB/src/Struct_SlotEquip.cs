/*
 * Records a skill slot: its index, skill id, and current and maximum cooldown.
 */
using Cysharp.Threading.Tasks;
using DG.Tweening;
using Newtonsoft.Json;
using UnityEngine;

public struct Struct_SlotEquip
{
    public int IndexSkill;
    public int IdSkill;
    public float CurrentCooldown;
    public float MaxCooldown;
}
