using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lớp dữ liệu di chuyển theo HỆ nhân vật (chứ không theo tuyệt kỹ cụ thể).
/// Mỗi hệ có 1 lunge dash + 1 spin dùng chung cho mọi tuyệt kỹ; tuyệt kỹ chỉ ghi đè
/// hướng thế công và animation đánh.
/// </summary>
public class BiThuatMovementEntry
{
    /// <summary>Hệ: 11=Thủy, 12=Hỏa, 13=Lôi (TyLe/BaoHinh Group).</summary>
    public int HeType;

    public string DisplayName;

    /// <summary>Anim Spine tuyệt kỹ (indexSkill) cho lunge/dash — tách riêng khỏi nhân thuật spin.</summary>
    public List<int> LungeDashIndexSkills = new List<int>();

    /// <summary>Anim Spine tuyệt kỹ spin — riêng cho từng hệ (tuyet_ki.idSkill).</summary>
    public int SpinIndexSkill;
}

public static class BiThuatMovementRegistry
{
    private const string DatabasePath =
        "Assets/AssetBundles/Resource/Config/BiThuatMovementConfig.asset";

    // heType → entry (dùng chung cho mọi tuyệt kỹ của hệ đó).
    private static Dictionary<int, BiThuatMovementEntry> _entries;
    private static BiThuatMovementConfig _database;

    private static void EnsureLoaded()
    {
        if (_entries != null)
            return;

        _entries = new Dictionary<int, BiThuatMovementEntry>();

        _database = Resources.Load<BiThuatMovementConfig>("Config/BiThuatMovementConfig");
        if (_database == null)
        {
            _database = Resources.Load<BiThuatMovementConfig>(
                "AssetBundles/Resource/Config/BiThuatMovementConfig");
        }
        if (_database == null)
        {
#if UNITY_EDITOR
            _database = UnityEditor.AssetDatabase.LoadAssetAtPath<BiThuatMovementConfig>(DatabasePath);
#endif
        }

        if (_database == null || _database.Entries == null || _database.Entries.Count == 0)
        {
            Debug.LogWarning(
                $"[BiThuatMovementRegistry] Không load được config ({DatabasePath}). Dùng hardcode fallback. " +
                "Chạy menu BiThuat/Generate via MCP + Bake bi thuat movement config để ghi đè.");
            ApplyHardcodedFallback();
            return;
        }

        foreach (var runtime in _database.BuildRuntimeEntries())
        {
            if (runtime == null)
                continue;

            _entries[runtime.HeType] = runtime;
        }

        Debug.Log($"[BiThuatMovementRegistry] Loaded {_entries.Count} hệ từ {DatabasePath}");
    }

    /// <summary>Fallback hardcode nếu CreateAssetMenu chưa bake hoặc asset trống.</summary>
    private static void ApplyHardcodedFallback()
    {
        // [Tuyệt-kỹ-249] Thủy Đạo — cung hướng x7 | spin Skill15.
        _entries[11] = new BiThuatMovementEntry
        {
            HeType = 11,
            DisplayName = "ThuyDao",
            LungeDashIndexSkills = new List<int> { 249 },
            SpinIndexSkill = 15
        };

        // [Tuyệt-kỹ-257] Thiên Hỏa — phi tống x7 | spin Skill30.
        _entries[12] = new BiThuatMovementEntry
        {
            HeType = 12,
            DisplayName = "ThienHoa",
            LungeDashIndexSkills = new List<int> { 257 },
            SpinIndexSkill = 30
        };

        // [Tuyệt-kỹ-253] Thiên Lôi — phi nhập x7 | spin Skill29.
        _entries[13] = new BiThuatMovementEntry
        {
            HeType = 13,
            DisplayName = "ThienLoi",
            LungeDashIndexSkills = new List<int> { 253 },
            SpinIndexSkill = 29
        };
    }

    /// <summary>
    /// Tra cứu chỉ số di chuyển theo HỆ (1 lớp dùng chung — không theo tuyệt kỹ).
    /// Mọi tuyệt kỹ trong cùng hệ đều dùng chung 1 entry; null nếu hệ chưa có config.
    /// </summary>
    public static BiThuatMovementEntry GetForHeType(int heType)
    {
        EnsureLoaded();
        if (_entries.TryGetValue(heType, out var specific))
            return specific;

        Debug.LogWarning(
            $"[BiThuatMovementRegistry] Không có config cho heType={heType}. Cần thêm hệ mới thì vào Boss trao đổi.");
        return null;
    }
}
