using UnityEngine;

/// <summary>
/// Holder of the skill objects in the map (GameManager._skillsManager); projectiles and explosions
/// name it as their parent.
/// </summary>
public class SkillsManager
{
}
