using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// Data-driven overrides for player skill visuals, built into runtime entries on demand.
/// </summary>
[CreateAssetMenu(fileName = "PlayerSkillVisualDatabase", menuName = "Combat/Player Skill Visual Database")]
public class PlayerSkillVisualDatabase : ScriptableObject
{
	public List<PlayerSkillVisualEntrySO> Entries = new List<PlayerSkillVisualEntrySO>();

	/// <summary>
	/// Deferred: entries are built only while the caller enumerates, and each pass builds them
	/// afresh.
	/// </summary>
	public IEnumerable<PlayerSkillVisualEntry> BuildRuntimeEntries()
	{
		foreach (PlayerSkillVisualEntrySO entry in Entries)
		{
			yield return entry.ToEntry();
		}
	}

	/// <summary>The built entries keyed by HeType and IndexSkill (a later row of the same pair wins).</summary>
	public Dictionary<long, PlayerSkillVisualEntry> BuildRuntimeMap()
	{
		var map = new Dictionary<long, PlayerSkillVisualEntry>();
		foreach (PlayerSkillVisualEntry entry in BuildRuntimeEntries())
		{
			if (entry != null)
				map[((long)entry.HeType << 32) | (uint)entry.IndexSkill] = entry; // PlayerSkillVisualRegistry.MakeKey
		}
		return map;
	}
}
