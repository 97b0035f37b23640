using System.Collections.Generic;

/// <summary>
/// Gói runtime cũ — merge vào PlayerSkillVisualRegistry (một nguồn).
/// Editor / code mới đọc PlayerSkillVisualDatabase.Combo qua PlayerSkillVisualRegistry.
/// </summary>
public static class SkillAttackComboRegistry
{
    const string DatabasePath = "Assets/AssetBundles/Resource/Config/SkillAttackComboDatabase.asset";

    static Dictionary<long, SkillAttackComboEntry> _entries;
    static SkillAttackComboDatabase _database;

    public const long NormalAttackHeUnlockLevel = PlayerSkillVisualRegistry.NormalAttackHeUnlockLevel;

    public static long MakeKey(int heType, int indexSkill)
    {
        return PlayerSkillVisualRegistry.MakeKey(heType, indexSkill);
    }

    static Dictionary<long, SkillAttackComboEntry> Entries
    {
        get
        {
            EnsureLoaded();
            return _entries;
        }
    }

    public static void Initialize(SkillAttackComboDatabase database)
    {
        _database = database;
        _entries = null;
        EnsureLoaded();
        PlayerSkillVisualRegistry.Initialize(null);
    }

    static void EnsureLoaded()
    {
        if (_entries != null)
            return;

        PlayerSkillVisualRegistry.Initialize(null);
        _entries = new Dictionary<long, SkillAttackComboEntry>();

#if UNITY_EDITOR
        var db = _database != null
            ? _database
            : UnityEditor.AssetDatabase.LoadAssetAtPath<SkillAttackComboDatabase>(DatabasePath);
#else
        var db = _database;
#endif

        if (db != null && db.Entries != null)
        {
            foreach (var so in db.Entries)
            {
                if (so == null) continue;
                var entry = so.ToEntry();
                _entries[MakeKey(so.HeType, so.IndexSkill)] = entry;
            }
        }
    }

    [System.Obsolete("Use PlayerSkillVisualRegistry.ResolveComboHeType")]
    public static int ResolveComboHeType(int heType, long playerLevel)
    {
        return PlayerSkillVisualRegistry.ResolveComboHeType(heType, playerLevel);
    }

    [System.Obsolete("Use PlayerSkillVisualRegistry.HasCombo")]
    public static bool HasCombo(int indexSkill, int heType = 0)
    {
        return PlayerSkillVisualRegistry.HasCombo(indexSkill, heType);
    }

    [System.Obsolete("Use PlayerSkillVisualRegistry.HasComboForAttack")]
    public static bool HasComboForAttack(int indexSkill, int heType, long playerLevel)
    {
        return PlayerSkillVisualRegistry.HasComboForAttack(indexSkill, heType, playerLevel);
    }

    [System.Obsolete("Use PlayerSkillVisualRegistry.TryGetForAttack")]
    public static SkillAttackComboEntry TryGetForAttack(int indexSkill, int heType, long playerLevel)
    {
        return PlayerSkillVisualRegistry.TryGetForAttack(indexSkill, heType, playerLevel);
    }

    [System.Obsolete("Use PlayerSkillVisualRegistry.TryGetCombo")]
    public static SkillAttackComboEntry TryGet(int indexSkill, int heType = 0)
    {
        return PlayerSkillVisualRegistry.TryGetCombo(indexSkill, heType);
    }
}
