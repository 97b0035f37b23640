/// <summary>
/// Owner of the bullets and explosions spawned for one cast; GameManager holds one
/// (GameManager._skillsManager), and Struct_InitExplode/Struct_InitProjectile carry it to the
/// spawned effects, which name it as their parent.
/// </summary>
public class SkillsManager
{
}
