/*
 * Lists what skill FX event handling needs from its host: a local-player flag, the body skeleton,
 * projectile requests, body animation and visibility switches.
 */
using Spine.Unity;

/// <summary>GamePlayer: body + FX pool + request server projectile.</summary>
public interface ISkillFxEventHost
{
    bool IsLocalPlayer { get; }
    SkeletonAnimation BodySpine { get; }
    void RequestProjectile(int heType, int indexSkill);
    void PlayBodyAnimation(string animName, float timeScale);
    void SetFxSpineVisible(SkeletonAnimation fxSpine, bool visible);
    void SetFxSpineRenderedVisible(SkeletonAnimation fxSpine, bool visible);
    void SetBodySpineVisible(bool visible);
}
