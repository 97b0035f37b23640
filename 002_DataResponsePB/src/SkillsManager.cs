/// <summary>
/// Owner of the bullets and explosions spawned for one cast; GameManager holds one, and
/// Struct_InitExplode/Struct_InitProjectile carry it to the spawned effects.
/// </summary>
public class SkillsManager
{
}
