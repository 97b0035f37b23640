/// <summary>
/// Plain data for an NPC chat: its ids, speaker name, action codes and lines.
/// </summary>
public class NpcChatJson
{
	public int chatId;

	public int npcID;

	public int[] action;

	public string npcName;

	public string[] chats;
}
