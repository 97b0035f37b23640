/*
 * Plain data for one NPC mission, holding its step list and reward list; PopupNpcChat writes its
 * name, steps and rewards into the mission panel.
 */
using System.Collections.Generic;

public class NpcMissionJson
{
	public int id;

	public int levelRequire;

	public int npcId;

	public int mapId;

	public int mapLimit;

	public string name;

	public string des;

	public string talkStart;

	public string talkEnd;

	public List<MisionDetailsJson> listChildMission;

	public List<MisionRewardJson> rewards;
}
