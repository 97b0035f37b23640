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
}
