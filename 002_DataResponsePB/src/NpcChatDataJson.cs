/// <summary>
/// Holds an NPC chat record: ids, action codes, name, type and chat lines.
/// </summary>
public class NpcChatDataJson
{
	public int chatId;
	public int npcId;
	public int[] action;
	public string npcName;
	public string typeNPC;
	public string[] chats;
}
