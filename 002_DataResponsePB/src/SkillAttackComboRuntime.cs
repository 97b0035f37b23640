/*
 * Keeps one attacker's combo state in three private fields (a step counter, a last-hit time and an
 * active skill index) and exposes only the step for reading.
 */
using UnityEngine;
/// <summary>
/// Per-attacker runtime state for the chained follow-up attack combo.
/// </summary>
public sealed class SkillAttackComboRuntime
{
    private int _comboStep;
    private float _lastHitTime;
    private int _activeIndexSkill;
    /// <summary>
    /// This getter is read-only, so code outside the class cannot set the step directly.
    /// </summary>
    public int CurrentStep
    {
        get
        {
            return _comboStep;
        }
    }
    public void Reset()
    {
    }
    public int ResolveStep(SkillAttackComboEntry cfg)
    {
        return default(int);
    }
    public bool IsWithinWindow(SkillAttackComboEntry cfg)
    {
        return default(bool);
    }
    public void RefreshWindow(SkillAttackComboEntry cfg)
    {
    }
    public void ShiftWindow(float pausedSeconds)
    {
    }
    public void CommitQueuedFollowUp(SkillAttackComboEntry cfg)
    {
    }
}
