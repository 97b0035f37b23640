using System.Collections.Generic;

/// <summary>
/// One NPC's missions (by mission id) and whether the player has finished them all; read by
/// PopupNpcChat.
/// </summary>
public class NpcMissionState
{
	public Dictionary<int, NpcMissionJson> missions = new Dictionary<int, NpcMissionJson>();

	public bool isFinish;
}
