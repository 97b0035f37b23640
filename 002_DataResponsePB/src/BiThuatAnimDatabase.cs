/*
 * ScriptableObject asset that holds a serialized list of per-skill animation settings and turns
 * them into runtime entry objects. BuildRuntimeEntries walks the list and calls ToEntry on each
 * usable row, so each consumer gets its own copies. BiThuatAnimRegistry enumerates this sequence
 * once and stores the result by IndexSkill.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "BiThuatAnimDatabase", menuName = "Combat/Bi Thuat Anim Database")]
public class BiThuatAnimDatabase : ScriptableObject
{
    public List<BiThuatAnimEntrySO> Entries = new List<BiThuatAnimEntrySO>();

    /// <summary>
    /// This is an iterator, so nothing runs until the caller enumerates it, and each enumeration
    /// builds new entry objects. Duplicate IndexSkill values are not filtered here.
    /// </summary>
    public IEnumerable<BiThuatAnimEntry> BuildRuntimeEntries()
    {
        // A null list ends the sequence with no items instead of throwing.
        if (Entries == null)
            yield break;

        for (int i = 0; i < Entries.Count; i++)
        {
            var so = Entries[i];
            // Rows that are null or have IndexSkill 0 or less are dropped, so a freshly added row
            // still at the default 0 never reaches the runtime table.
            if (so != null && so.IndexSkill > 0)
                yield return so.ToEntry();
        }
    }
}

/// <summary>
/// Cấu hình cho một bí thuật (order code: CreateAssetMenu → BiThuatAnimDatabase.Entries).
/// </summary>
[Serializable]
public class BiThuatAnimEntrySO
{
    [Tooltip("Index tuyệt kỹ trong tuyet_ki.json (field idSkill / motatuyetki_json.id).")]
    public int IndexSkill;

    [Tooltip("Tên hiển thị (motatuyetki_json.name) — chỉ để đọc trong Editor.")]
    public string DisplayName;

    [Tooltip("Tên anim Spine trên skeleton nhân vật.")]
    public string AnimName;

    [Tooltip("Nếu có: dùng anim này thay AnimName (vd: SkillLv40 cho ZSkill21).")]
    public string MappedAnimName;

    [Tooltip("Giữ pose trước khi chạy anim chính (giây).")]
    public float HoldAnim;

    [Tooltip("Delay trước khi spawn bullet (giây).")]
    public float BulletDelay;

    [Tooltip("Chia duration để ra timeScale (mặc định 1.5).")]
    public float TimeScaleDivisor = 1.5f;

    [Tooltip("ZSkill1 (Khiên): spawn TuChuong lúc ActionBegin.")]
    public bool UseTuChuongBegin;

    /// <summary>
    /// Copies every field into a separate runtime object, so later edits to the entry do not write
    /// back into the asset.
    /// </summary>
    public BiThuatAnimEntry ToEntry()
    {
        return new BiThuatAnimEntry
        {
            IndexSkill = IndexSkill,
            DisplayName = DisplayName,
            AnimName = AnimName,
            MappedAnimName = MappedAnimName,
            HoldAnim = HoldAnim,
            BulletDelay = BulletDelay,
            TimeScaleDivisor = TimeScaleDivisor,
            UseTuChuongBegin = UseTuChuongBegin
        };
    }
}
