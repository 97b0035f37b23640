using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Tra cứu cấu hình animation theo indexSkill (tuyệt kỹ), lấy từ ScriptableObject.
/// </summary>
public class BiThuatAnimEntry
{
    public int IndexSkill;
    public string DisplayName;
    public string AnimName;
    public string MappedAnimName;
    public float HoldAnim;
    public float BulletDelay;
    public float TimeScaleDivisor;
    public bool UseTuChuongBegin;

    public string ResolveAnimName()
    {
        return string.IsNullOrEmpty(MappedAnimName) ? AnimName : MappedAnimName;
    }
}

public static class BiThuatAnimRegistry
{
    private const string DatabasePath = "Assets/AssetBundles/Resource/Config/BiThuatAnimDatabase.asset";

    private static Dictionary<int, BiThuatAnimEntry> _entries;
    private static BiThuatAnimDatabase _database;

    private static void EnsureLoaded()
    {
        if (_entries != null)
            return;

        _entries = new Dictionary<int, BiThuatAnimEntry>();

        _database = Resources.Load<BiThuatAnimDatabase>("Config/BiThuatAnimDatabase");
        if (_database == null)
        {
            _database = Resources.Load<BiThuatAnimDatabase>(
                "AssetBundles/Resource/Config/BiThuatAnimDatabase");
        }
        if (_database == null)
        {
#if UNITY_EDITOR
            _database = UnityEditor.AssetDatabase.LoadAssetAtPath<BiThuatAnimDatabase>(DatabasePath);
#endif
        }

        if (_database == null || _database.Entries == null || _database.Entries.Count == 0)
        {
            Debug.LogWarning(
                $"[BiThuatAnimRegistry] Không load được database ({DatabasePath}). " +
                "Chạy menu BiThuat/Generate via MCP + Bake bi thuat anim db.");
            return;
        }

        foreach (var runtime in _database.BuildRuntimeEntries())
        {
            if (runtime == null || runtime.IndexSkill <= 0)
                continue;

            _entries[runtime.IndexSkill] = runtime;
        }

        Debug.Log($"[BiThuatAnimRegistry] Loaded {_entries.Count} entries từ {DatabasePath}");
    }

    /// <summary>Tra cứu config; fallback nếu indexSkill không có trong database.</summary>
    public static BiThuatAnimEntry Resolve(int indexSkill)
    {
        EnsureLoaded();
        if (_entries.TryGetValue(indexSkill, out var entry))
            return entry;
        entry = CreateFallback(indexSkill);
        Debug.LogWarning(
            $"[BiThuatAnimRegistry] Không tìm thấy indexSkill={indexSkill}, fallback {entry.ResolveAnimName()}. Hỏi lại Boss trước khi thêm vào bảng.");
        return entry;
    }

    private static BiThuatAnimEntry CreateFallback(int indexSkill)
    {
        // Tuyệt kỹ chưa có trong tuyet_ki.json index → không thể map tên ZSkill
        string anim = "Sit1";
        float hold = 0.2f;

        return new BiThuatAnimEntry
        {
            IndexSkill = indexSkill,
            DisplayName = $"Skill{indexSkill}",
            AnimName = anim,
            MappedAnimName = null,
            HoldAnim = hold,
            BulletDelay = 0.9f,
            TimeScaleDivisor = 1.5f,
            UseTuChuongBegin = false
        };
    }
}
