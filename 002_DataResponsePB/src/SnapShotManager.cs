using System.Collections.Generic;

/// <summary>
/// The player's spoiler (unlock) flags by id and the spoiler marks the boss screens put on their
/// slots. Nothing fills the flags in this version yet, so every flag reads as off.
/// </summary>
public static class SnapShotManager
{
	public static readonly HashSet<int> spoils = new HashSet<int>();

	/// <summary>Spoiler mark of each boss slot, by the slot's place on its page.</summary>
	public static readonly Dictionary<int, string> slotSpoilers = new Dictionary<int, string>();

	public static bool isspoil(int id)
	{
		return spoils.Contains(id);
	}

	/// <summary>Keeps the boss data's spoiler mark for slot index of a page of pageSize slots.</summary>
	public static void checkspionis(string spoiler, int pageSize, int index)
	{
		slotSpoilers[index % pageSize] = spoiler;
	}
}
