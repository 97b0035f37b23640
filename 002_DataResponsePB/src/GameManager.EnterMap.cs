using System;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using DataResponsePB;
using UnityEngine;

public partial class GameManager
{
    /// <summary>
    /// The login data of LOGIN_SUCCESS (main character, skills, bag, missions, ...), as SceneLoader
    /// hands it over once the Gameplay scene is ready.
    /// </summary>
    public LoginInfoPB DataLoginFirst;

    /// <summary>
    /// The Gameplay scene is ready for the login data once its GameManager has started
    /// (SceneLoader.LoadSceneGameplay waits for PB.IsUseGame).
    /// </summary>
    private void Start()
    {
        PB.IsUseGame = true;
    }

    /// <summary>
    /// Keeps the login data and spawns the player on the map.
    /// </summary>
    public void FirstLoadData(LoginInfoPB data)
    {
        this.DataLoginFirst = data;
        this.SpawnPlayerFirstLogin();
    }

    /// <summary>
    /// The map the player joins (INFOR_ROOM): HandleJoinMap clears the previous map's other
    /// players, loads this map, shows the other players and the own player in it, and enters it.
    /// </summary>
    public void JoinMap(InfoMapToPlayerJoinPB pb)
    {
        if (_handleJoinMap == null)
        {
            _handleJoinMap = new HandleJoinMap();
        }
        _handleJoinMap.Run(new DataJoinMap
        {
            DataPb = pb,
            ActionCleanObj = new List<Action> { _playerManager.RemoveAllPlayer },
            ActionInitMapObj = InitMapObj,
            ActionInitPlayers = InitPlayersInMap,
            ActionLoadUI = LoadUI,
            ActionInitEnemies = InitEnemiesInMap,
            ActionInitItemsDrop = HandleDropItem,
            ActionReadyIntoMap = ReadyIntoMap
        }).Forget();
    }

    /// <summary>
    /// Replaces the map under the map holder with this map's prefab (the bundle's, else the one in
    /// Resources) and starts its MapManager.
    /// </summary>
    private UniTask<bool> InitMapObj(InfoMapToPlayerJoinPB pb)
    {
        _idMapCurrent = pb.mapId;
        _prevTypeMapCurrent = _typeMapCurrent;
        _typeMapCurrent = (TypeBattle)pb.typeMap;
        if (_mapManager != null)
        {
            DestroyImmediate(_mapManager.gameObject);
        }
        string path = string.Format(StringConfig.Prefab_Map, pb.mapId);
        GameObject prefab = BundleManager.Instance.LoadAsset<GameObject>(path) ?? LoadPrefab.Instance.Load<GameObject>(path);
        _mapManager = Instantiate(prefab, _mapHolder).GetComponent<MapManager>();
        _mapManager.Init(this, pb.mapId, _cameraMain, pb.dauThanData);
        return UniTask.FromResult(true);
    }

    /// <summary>
    /// The map's player list holds the own character too: its entry gives the own player what the
    /// login data lacks (hp, speed, position, ...); the others are shown as other players. The own
    /// player is then shown at its position.
    /// </summary>
    private void InitPlayersInMap(InfoMapToPlayerJoinPB pb)
    {
        foreach (OtherCharacterPB other in pb.otherPlayers)
        {
            if (other.Id == GetMyId())
            {
                _playerManager.UpdateMyPropertiesBasic(other);
            }
            else
            {
                _playerManager.AddPlayer(new PlayerProperties(other), _playersHolder);
            }
        }
        if (_myPlayer.GetTransform() == null)
        {
            _myPlayer.InitVisual(_playersHolder, _mapManager.GetEdge());
        }
        else
        {
            _myPlayer.GetTransform().position = _myPlayer.GetProperties().PosSpawn;
        }
    }

    /// <summary>The HUD's panels are in place, and the mini map shows this map's name and area.</summary>
    private void LoadUI(InfoMapToPlayerJoinPB pb)
    {
        UiManager.Instance.EnsureJoinMapUiPanels();
        _subUpdateInfoMiniMap?.Invoke(MapProperties?.NameMap, pb.idArea);
    }

    /// <summary>
    /// The previous map's enemies leave; the map's monster table (infoEnemys) comes first, then its
    /// live enemies are made from their snapshots.
    /// </summary>
    private void InitEnemiesInMap(InfoMapToPlayerJoinPB pb)
    {
        _enemyManager.RemoveAllEnemy();
        _enemyManager.AddEnemyInfoPb(pb.infoEnemys != null ? pb.infoEnemys.listEnemies : new List<EnemyInfoPB>());
        foreach (EnemyDataPB enemy in pb.enemyDatas)
        {
            _enemyManager.RenewEnemy(enemy);
        }
    }

    private bool ReadyIntoMap(InfoMapToPlayerJoinPB pb)
    {
        _playerInput.Init(_myPlayer);
        ReadyToPlay = true;
        return true;
    }
}
