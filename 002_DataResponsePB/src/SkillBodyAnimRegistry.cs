/*
 * Defines the runtime body-animation row and a static registry that caches rows in a dictionary
 * keyed by a long built from a character type and a skill index, with two lookups marked obsolete
 * in favour of PlayerSkillVisualRegistry.
 */
using System.Collections.Generic;
public class SkillBodyAnimEntry
{
    public int HeType;
    public int IndexSkill;
    public string BodyAnimName;
    public string FlyBodyAnimName;
    public string FlyBodyAnimNameLv30;
    public bool IsBodyHide;
    public string Resolve(bool isRidingFly, string variant = null)
    {
        return default(string);
    }
}
public static class SkillBodyAnimRegistry
{
    private const string DatabasePath = "Assets/AssetBundles/Resource/Config/SkillBodyAnimDatabase.asset";
    /// <summary>
    /// These fields are static, so the cache and the loaded database are shared by every caller for
    /// the life of the app domain.
    /// </summary>
    private static Dictionary<long, SkillBodyAnimEntry> _entries;
    private static SkillBodyAnimDatabase _database;
    public static long MakeKey(int heType, int indexSkill)
    {
        return default(long);
    }
    private static void EnsureLoaded()
    {
    }
    /// <summary>
    /// ObsoleteAttribute makes each call site raise a build warning that names the replacement.
    /// </summary>
    [System.ObsoleteAttribute("Use PlayerSkillVisualRegistry.ResolveBodyAnim")]
    public static string Resolve(int heType, int indexSkill, bool isRidingFly, string variant = null)
    {
        return default(string);
    }
    [System.ObsoleteAttribute("Use PlayerSkillVisualRegistry.IsBodyHide")]
    public static bool IsBodyHide(int heType, int indexSkill)
    {
        return default(bool);
    }
}
