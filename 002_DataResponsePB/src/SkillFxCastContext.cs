/*
 * Carries the inputs for one cast (skill identifiers, skin, target, attacker and effect time
 * scale) plus a counter dictionary keyed by event name.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Per-cast state shared by <see cref="SkillFxEventDispatcher.Dispatch"/> and effect hosts.
/// </summary>
public sealed class SkillFxCastContext
{
    public int HeType;
    public int IndexSkill;
    public int IdSkill;
    public long IdSkin;
    public Transform Target;
    public Transform Attacker;
    public float FxTimeScale;
    /// <summary>
    /// Readonly fixes the dictionary instance but not its contents, so entries can still be added,
    /// changed or cleared.
    /// </summary>
    public readonly Dictionary<string, int> EventOccurrenceCounters = new Dictionary<string, int>();
    public int TakeOccurrenceIndex(string eventName)
    {
        return default(int);
    }
    public void ResetOccurrences()
    {
    }
}
