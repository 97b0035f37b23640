/*
 * Static lookup from a character type and skill index to a skill name, with a shared static cache
 * of MotaSkillJson entries.
 */
using System.Collections.Generic;
public static class SkillBodyAnimSkillNameResolver
{
    private static readonly int[] DefaultHeTypes;
    private static List<MotaSkillJson> _motaCache;
    private static List<MotaSkillJson> GetMotaSkills()
    {
        return null;
    }
    private static string FindName(int heType, int indexSkill)
    {
        return null;
    }
    public static string Resolve(int heType, int indexSkill)
    {
        return null;
    }
}
