using DataResponsePB;

/// <summary>
/// NPC placement taken from the server message.
/// </summary>
public class NpcData
{
	public NpcData(NPCInfoPB pb)
	{
		// Server values are narrowed to int.
		this.npcId = (int)pb.npcId;
		this.cx = (int)pb.cx;
		this.cy = (int)pb.cy;
	}

	public int npcId;

	public int cx;

	public int cy;
}
