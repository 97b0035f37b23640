/*
 * Builds the map state a player gets on joining a map from the join packet. It keeps the enemy
 * entries as they arrive and wraps each other player and each NPC in a client type.
 */
using System.Collections.Generic;
using DataResponsePB;

public class InfoMapData
{
	public InfoMapData(InfoMapToPlayerJoinPB pb)
	{
		this.listEnemyData = new List<EnemyDataPB>();
		this.listPlayerInMap = new List<PlayerProperties>();
		this.mapSkillCooldown = new Dictionary<int, int>();
		this.listNpc = new List<NpcData>();
		// Without a MapManager instance, id, mapId, idArea and typeMap all stay zero, even though
		// the packet carries the last three.
		if (MapManager.Instance != null)
		{
			// id comes from the current MapManager, not from the packet.
			this.id = MapManager.Instance.MapId;
			this.mapId = pb.mapId;
			this.idArea = pb.idArea;
			this.typeMap = pb.typeMap;
		}
		if (pb.enemyDatas != null)
		{
			foreach (EnemyDataPB pb2 in pb.enemyDatas)
			{
				this.listEnemyData.Add(pb2);
			}
		}
		if (pb.otherPlayers != null)
		{
			foreach (OtherCharacterPB pb3 in pb.otherPlayers)
			{
				this.listPlayerInMap.Add(new PlayerProperties(pb3));
			}
		}
		if (pb.npcInfoes != null)
		{
			foreach (NPCInfoPB pb4 in pb.npcInfoes)
			{
				this.listNpc.Add(new NpcData(pb4));
			}
		}
	}

	public long id;

	public int mapId;

	public int idArea;

	public int typeMap;

	public int state;

	public long timeRemain;

	private List<EnemyDataPB> listEnemyData;

	public List<PlayerProperties> listPlayerInMap;

	public List<NpcData> listNpc;

	private Dictionary<int, int> mapSkillCooldown;
}
