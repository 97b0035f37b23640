/*
 * Abstract base for skills: each subclass must implement HandleAnimSpine and shares an index,
 * attack timing fields, a Spine visual and a time scale.
 */
using Spine.Unity;

public abstract class SkillBase
{
    protected abstract void HandleAnimSpine();

    public int IndexSkill;

    protected float _FrameLastAttacked;

    protected float _AttackCooldown;

    protected float _DurationAnimation;

    protected SkeletonAnimation _Visual;

    protected float _TimeScale;
}
