using System.Collections.Generic;

/// <summary>
/// The passive skill each character kind has on, with its effect marks (Haches). Nothing fills it
/// in this version yet, so no character has one.
/// </summary>
public class CombatSkillHandler
{
    public static CombatSkillHandler Instance { get; } = new CombatSkillHandler();

    private readonly Dictionary<TypeCharacter, CombatSkill> _currentSkills = new Dictionary<TypeCharacter, CombatSkill>();

    public CombatSkill GetCurrentSkill(TypeCharacter type)
    {
        return _currentSkills.TryGetValue(type, out CombatSkill skill) ? skill : null;
    }
}

public class CombatSkill
{
    public List<int> Haches = new List<int>();
}

/// <summary>Effect marks a passive skill can carry.</summary>
public static class SkillHachID
{
    public const int FunnyEffect = -1; // No id in the sources.
}
