/*
 * Copies an NPC packet's npcId, Cx and Cy, each cast to int.
 */
using DataResponsePB;

public class NpcData
{
	public NpcData(NPCInfoPB pb)
	{
		this.npcId = (int)pb.npcId;
		this.cx = (int)pb.Cx;
		this.cy = (int)pb.Cy;
	}

	public int npcId;

	public int cx;

	public int cy;
}
