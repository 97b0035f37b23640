/*
 * ScriptableObject asset that holds per-element movement rows and builds runtime entries from
 * them. BuildRuntimeEntries yields one entry for each non-null row with a positive HeType. ToEntry
 * copies the fields of each row.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "BiThuatMovementConfig", menuName = "Combat/Bi Thuat Movement Config")]
public class BiThuatMovementConfig : ScriptableObject
{
    public List<BiThuatMovementEntrySO> Entries = new List<BiThuatMovementEntrySO>();

    public IEnumerable<BiThuatMovementEntry> BuildRuntimeEntries()
    {
        if (Entries == null)
            yield break;

        for (int i = 0; i < Entries.Count; i++)
        {
            var so = Entries[i];
            // Rows with HeType 0 or less are skipped, so new rows left at the default 0 are
            // ignored.
            if (so != null && so.HeType > 0)
                yield return so.ToEntry();
        }
    }
}

/// <summary>
/// Cấu hình di chuyển theo hệ nhân vật (anim tuyệt kỹ lunge + spin).
/// </summary>
[Serializable]
public class BiThuatMovementEntrySO
{
    [Tooltip("Hệ: 11=Thủy, 12=Hỏa, 13=Lôi.")]
    public int HeType;

    [Tooltip("Tên hệ — chỉ để đọc trong Editor.")]
    public string DisplayName;

    [Tooltip("Index tuyệt kỹ (tuyet_ki.idSkill) dùng dash/lunge — tách riêng khỏi nhân thuật.")]
    public List<int> LungeDashIndexSkills = new List<int>();

    [Tooltip("Index tuyệt kỹ (tuyet_ki.idSkill) dùng spin (-1 nếu không có).")]
    public int SpinIndexSkill;

    public BiThuatMovementEntry ToEntry()
    {
        // The lunge list is copied into a new list, so changing it at runtime leaves the asset's
        // list intact. A null list stays null.
        return new BiThuatMovementEntry
        {
            HeType = HeType,
            DisplayName = DisplayName,
            LungeDashIndexSkills = LungeDashIndexSkills != null
                ? new List<int>(LungeDashIndexSkills)
                : null,
            SpinIndexSkill = SpinIndexSkill
        };
    }
}
