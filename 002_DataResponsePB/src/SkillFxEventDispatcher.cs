/*
 * Static entry point that takes a Spine track entry and event name, together with a cast context,
 * an effect host and the effect's SkeletonAnimation. It has private handlers for impact, bullet,
 * appear and disappear bindings. An impact can also be spawned directly for a target by passing
 * explicit skill and skin arguments and a hit index instead of a context.
 */
using Spine;
using Spine.Unity;
using UnityEngine;
public static class SkillFxEventDispatcher
{
    public static bool HasEventNamed(SkillFxVisualConfig skillFx, string eventName)
    {
        return default(bool);
    }
    public static bool UsesSpineBulletEvent(int heType, int indexSkill)
    {
        return default(bool);
    }
    public static bool UsesSpineImpactEvents(int heType, int indexSkill)
    {
        return default(bool);
    }
    public static void Dispatch(SkillFxCastContext context, ISkillFxEventHost host, TrackEntry trackEntry, string eventName, SkeletonAnimation fxSpine)
    {
    }
    public static void SpawnImpactForTarget(int heType, int indexSkill, int idSkill, long idSkin, Transform target, Transform attacker, int hitIndex)
    {
    }
    private static void HandleImpact(SkillFxCastContext context, ISkillFxEventHost host, SkillFxEventBinding binding, int hitIndex)
    {
    }
    private static void HandleBullet(SkillFxCastContext context, ISkillFxEventHost host, SkillFxEventBinding binding)
    {
    }
    private static void HandleAppear(SkillFxCastContext context, ISkillFxEventHost host, SkeletonAnimation fxSpine, SkillFxEventBinding binding)
    {
    }
    private static void HandleDisappear(ISkillFxEventHost host, SkeletonAnimation fxSpine, SkillFxEventBinding binding)
    {
    }
    private static bool TryResolveCharacterSpineTarget(ISkillFxEventHost host, SkeletonAnimation fxSpine, SkillFxEventBinding binding, out SkeletonAnimation characterSpine)
    {
        // An out parameter must be assigned on every return path, so it is set to null before the
        // result is decided.
        characterSpine = null;
        return default(bool);
    }
}
