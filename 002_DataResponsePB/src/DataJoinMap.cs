/*
 * Carries an InfoMapToPlayerJoinPB with the delegates used when joining a map: cleanup lists,
 * async asset and map-object loaders that return success flags, setup for drops, players, enemies
 * and UI, a readiness check, and a GC step.
 */
using System;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using DataResponsePB;

public struct DataJoinMap
{
	public InfoMapToPlayerJoinPB DataPb;

	public List<UniTask> ActionCleanObjAsync;

	public List<Action> ActionCleanObj;

	public Func<InfoMapToPlayerJoinPB, UniTask<bool>> ActionLoadAssetEnemies;

	public Func<InfoMapToPlayerJoinPB, UniTask<bool>> ActionInitMapObj;

	public Action<List<BattleDropItemPB>> ActionInitItemsDrop;

	public Action<InfoMapToPlayerJoinPB> ActionInitPlayers;

	public Action<InfoMapToPlayerJoinPB> ActionInitEnemies;

	public Action<InfoMapToPlayerJoinPB> ActionLoadUI;

	public Func<InfoMapToPlayerJoinPB, bool> ActionReadyIntoMap;

	public Func<UniTask> ActionGcCollect;

	public Action<long> ActionShowCallDragonGod;

	public Action<long> ActionShowCallDragonGodNamek;
}
