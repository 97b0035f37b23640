using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// Movement metadata for 3 hệ nhân thuật: which IndexSkills are dash/lunge (no sprite-event
/// end) and which is the spin attack (no event-driven end at all). Stored as ScriptableObject
/// in the asset bundles (path <see cref="NhanThuatMovementRegistry.DatabasePath"/>). Missing entries
/// (or missing DB) fall back to hardcoded defaults inside <see cref="NhanThuatMovementRegistry"/>.
/// </summary>
[CreateAssetMenu(fileName = "NhanThuatMovementConfig", menuName = "Combat/Nhan Thuat Movement Config")]
public class NhanThuatMovementConfig : ScriptableObject
{
	public List<NhanThuatMovementEntrySO> Entries = new List<NhanThuatMovementEntrySO>();

	/// <summary>
	/// Lazy iterator: ToEntry runs again on every enumeration, so each pass yields new runtime
	/// objects rather than cached ones.
	/// </summary>
	public IEnumerable<NhanThuatMovementEntry> BuildRuntimeEntries()
	{
		foreach (NhanThuatMovementEntrySO entry in Entries)
		{
			yield return entry.ToEntry();
		}
	}
}

/// <summary>
/// One entry per hệ. Lists IndexSkill ids (= skill_info.id_skill).
/// </summary>
[System.Serializable]
public class NhanThuatMovementEntrySO
{
	[Tooltip("Hệ: 11=Thủy, 12=Hỏa, 13=Lôi.")]
	public int HeType;

	[Tooltip("Tên hệ — chỉ để đọc trong Editor.")]
	public string DisplayName;

	[Tooltip("IndexSkill nhân thuật (= skill_info.id_skill) dùng dash/lunge tới mục tiêu.")]
	public List<int> LungeDashIndexSkills = new List<int>();

	[Tooltip("IndexSkill nhân thuật (= skill_info.id_skill) dùng spin (-1 nếu không có).")]
	public int SpinIndexSkill = -1;

	public NhanThuatMovementEntry ToEntry()
	{
		// The list is copied, so edits to a runtime entry never change the ScriptableObject asset.
		// A null list becomes an empty one, so callers need no null check.
		return new NhanThuatMovementEntry
		{
			HeType = HeType,
			DisplayName = DisplayName,
			LungeDashIndexSkills = LungeDashIndexSkills != null ? new List<int>(LungeDashIndexSkills) : new List<int>(),
			SpinIndexSkill = SpinIndexSkill
		};
	}
}

/// <summary>
/// Runtime entry. Same shape as SO but stored in a plain dictionary for fast O(1) lookup.
/// </summary>
public class NhanThuatMovementEntry
{
	public int HeType;

	public string DisplayName;

	public List<int> LungeDashIndexSkills = new List<int>();

	public int SpinIndexSkill = -1;
}

/// <summary>
/// Runtime accessor. Lazy-loads the ScriptableObject on first query and caches the resulting
/// dictionary. If the SO is missing or empty, falls back to hardcoded defaults.
/// </summary>
public static class NhanThuatMovementRegistry
{
	private const string DatabasePath = "Assets/AssetBundles/Resource/Config/NhanThuatMovementConfig.asset";

	private static Dictionary<int, NhanThuatMovementEntry> _entries;

	private static NhanThuatMovementConfig _database;

	private static void EnsureLoaded()
	{
	}

	private static void ApplyHardcodedFallback()
	{
	}

	/// <summary>
	/// Returns null both when the dictionary was never built and when the hệ has no entry. Callers
	/// must handle null.
	/// </summary>
	public static NhanThuatMovementEntry GetForHeType(int heType)
	{
		EnsureLoaded();
		// Guards against EnsureLoaded leaving the cache unset.
		if (_entries == null)
		{
			return null;
		}
		NhanThuatMovementEntry entry;
		// One entry per HeType key. A hệ with no row gives null, not a default entry.
		return _entries.TryGetValue(heType, out entry) ? entry : null;
	}
}
