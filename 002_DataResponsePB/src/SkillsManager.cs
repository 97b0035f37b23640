/// <summary>
/// Owner of the bullets and explosions spawned for one cast; GameManager holds one
/// (GameManager._skillsManager), and Struct_InitExplode/Struct_InitProjectile carry it to the
/// spawned effects, which name it as their parent.
/// </summary>
public class SkillsManager
{
    /// <summary>The caster, the unit aimed at, and the cast's skill effect; nothing fills them yet.</summary>
    public SkillCaster manager;
    public UnityEngine.GameObject target;
    public int skillEffect;
}
