/// <summary>
/// The NPC a level-up fight is asked against (PopupNpcChat action 2): its dialogue record, which
/// holds the NPC's id and name.
/// </summary>
public class NpcCardInfo
{
	public NpcChatDataJson BasicNpcCard;
}
