/*
 * Drives one loaded map. Init takes the map id, camera and parent GameManager, then reads the
 * MapInfo for that id. From it, Init switches day or night lighting, links each of the four edge
 * objects to a neighbouring map or hides it, caches background layers and mission areas, and wires
 * gates through UpdateGateWarp before activating the map. Each frame, Update moves the sky layer
 * with the camera and, when layers and offsets match in count, recomputes parallax positions. NPCs
 * registered through AddNpcEvent are shown or hidden by mission state, read through reflection
 * from their data field. Static helpers check boss maps and map entry through shared Utilities and
 * GameManager state.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json;
using Unity.Burst;
using Unity.Collections;
using Unity.Jobs;
using Unity.Mathematics;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class MapManager : JalnoVia.DesignPattern.Singleton<MapManager>
{
    private GameManager _parent;
    private int _mapId = -1;

    [SerializeField] private CameraFollow _cameraMain;

    [SerializeField] private Transform _layerBGSky;

    [SerializeField] private Transform[] _layersBG;
    /// <summary>
    /// Per-layer x and y offsets, one for each entry of _layersBG; OnValidate keeps the two the
    /// same length in the editor.
    /// </summary>
    [SerializeField] private List<Vector2> _offsetLayers;
    /// <summary>
    /// MeshRenderers of the background layers, rebuilt by Init in the same order as _layersBG.
    /// </summary>
    [SerializeField] private List<MeshRenderer> _layersBG1;

    /// <summary>
    /// True when _layersBG and _offsetLayers have the same count; Init sets it, and Update and
    /// RunParallaxEffectJob rely on it so that _offsetLayers[i] stays in range.
    /// </summary>
    private bool _layersNotNull;

    [SerializeField] private Transform _edgeColTop;
    [SerializeField] private Transform _edgeColBtm;
    [SerializeField] private Transform _edgeColLeft;
    [SerializeField] private Transform _edgeColRight;
    /// <summary>
    /// Edge objects in a fixed order: index 0 top, 1 bottom, 2 left, 3 right; Init and the reset
    /// methods index all four, so the array needs four entries.
    /// </summary>
    [SerializeField] private EdgeOutSide[] _edgeOutside;

    [SerializeField] private bool _useDayNight;

    [SerializeField] private GameObject[] _missionHide;
    [SerializeField] private DauThanVisual dauThanVisual;

    [Header("Mission Area")] 
    [SerializeField] private Transform _missionAreaRoot;

    [SerializeField] private NpcVisual[] _npcs;
    public int MapId => _mapId;

    /// <summary>
    /// Last camera local position seen by RunParallaxEffectJob; an unchanged x skips the whole
    /// recomputation.
    /// </summary>
    private Vector3 positionCam;

    private NativeArray<float3> _layerPositions;
    private NativeArray<float> _offsetX;
    private NativeArray<float2> _calculatedOffsets;

    private List<MissionArea> _missionAreas = new List<MissionArea>();
    private bool _dauThanActive;

    public void Dispose()
    {
        // The IsCreated check on _layerPositions stands for all three arrays, so they are expected
        // to be created and released together.
        if (!_layerPositions.IsCreated) return;
        _layerPositions.Dispose();
        _offsetX.Dispose();
        _calculatedOffsets.Dispose();
    }

    public void Init(GameManager parent, int idMap, CameraFollow cam, DataResponsePB.DauThanPB dauThanPB)
    {
        ResetCallbackEdges();
        _cameraMain = cam;
        _mapId = idMap;
        _parent = parent;
        EdgeOutSide objTop = _edgeOutside[0], objBtm = _edgeOutside[1], objLeft = _edgeOutside[2], objRight = _edgeOutside[3];
        // When the id has no MapInfo, lighting, mission areas and edges are left as they were and
        // only the layer setup below runs.
        if (_parent.MapInfos.TryGetValue(_mapId, out MapInfo map))
        {
            CacheMissionAreas();
            if (_useDayNight)
            {
                _parent.LightController.gameObject.SetActive(true);
                _parent.targetLight2D = map.nightMode ? _parent.nightLightIntensity : _parent.dayLightIntensity;
            }
            else
            {
                _parent.LightController.gameObject.SetActive(false);
            }

            // A missing neighbour becomes -1, and GetGateClosestById returns null for any id below
            // 1, so that edge gets no gate.
            objLeft.GateClosest = GetGateClosestById(map.mapLeftID != null ? map.mapLeftID.Value : -1);
            objRight.GateClosest = GetGateClosestById(map.mapRightID != null ? map.mapRightID.Value : -1);
            objTop.GateClosest = GetGateClosestById(map.mapTopID != null ? map.mapTopID.Value : -1);
            objBtm.GateClosest = GetGateClosestById(map.mapBottomID != null ? map.mapBottomID.Value : -1);

            // A neighbour id of null or 0 hides the edge; otherwise the edge gets SwitchMap as its
            // callback, along with the target id and this map's info.
            if (map.mapLeftID != null && map.mapLeftID != 0) objLeft.InitEdge(SwitchMap, map.mapLeftID.Value, map);
            else _edgeOutside[2].gameObject.SetActive(false);

            if (map.mapRightID != null && map.mapRightID != 0) objRight.InitEdge(SwitchMap, map.mapRightID.Value, map);
            else _edgeOutside[3].gameObject.SetActive(false);

            if (map.mapTopID != null && map.mapTopID != 0) objTop.InitEdge(SwitchMap, map.mapTopID.Value, map);
            else _edgeOutside[0].gameObject.SetActive(false);

            if (map.mapBottomID != null && map.mapBottomID != 0) objBtm.InitEdge(SwitchMap, map.mapBottomID.Value, map);
            else _edgeOutside[1].gameObject.SetActive(false);
        }

        // Layers are used only when every background transform has a matching offset entry; for
        // example, three layers and two offsets leave parallax off.
        _layersNotNull = _layersBG.Length == _offsetLayers.Count;

        if (_layersNotNull)
        {
            _parent.RunJobListParallelFor(_layersBG.Length);

            var length = _layersBG.Length;

            _layersBG1.Clear();
            for (int i = 0; i < length; i++)
            {
                _parent.JobCount++;
                _layersBG1.Add(_layersBG[i].GetComponent<MeshRenderer>());
                // Each layer takes the render layer of the object it sits under.
                _layersBG[i].gameObject.layer = _layersBG[i].parent.gameObject.layer;
            }
        }
        UpdateGateWarp();
        // Map children can be removed only under the ultra-low setting; without a parent the
        // setting is treated as off.
        ApplyPowerSaveMapVisuals(_parent != null && _parent.GetSetting().IsUltraLow);
        gameObject.SetActive(true);
    }

/// <summary>
/// Tắt các object phẩy mạnh trong map khi bật tiết kiệm siêu nhẹ.
/// Logic: map root gắn script này, nên vừa áp dụng với bản đồ đang mở.
/// Map mới sẽ được lọc luôn trong Init qua gọi lại hàm này.
/// </summary>
/// <param name="ultraLowOn">true = tắt các object trong map không được giữ lại</param>
    public void ApplyPowerSaveMapVisuals(bool ultraLowOn)
    {
        if (transform == null) return;
        // With a parent present, nothing is touched unless the screen-centre camera may draw and
        // the mission data and its m_huyentrung entry exist.
        if (_parent != null
            && (!_parent.IsScreenCenterCameraAllowedToDraw() || _parent.MissionData == null || _parent.MissionData.m_huyentrung == null))
        {
            return;
        }

        // Walks children from the last index down, so removals do not disturb indices still to be
        // visited.
        for (int i = transform.childCount - 1; i >= 0; i--)
        {
            Transform child = transform.GetChild(i);
            if (child == null) continue;
            if (ShouldKeepMapChildInPowerSave(child)) continue;
            // A child that is not kept is destroyed only when ultraLowOn is true; calling with
            // false removes nothing and cannot bring back children already destroyed.
            if (!ultraLowOn) continue;

            // Any exception from Destroy is swallowed so that one child cannot stop the loop.
            try { UnityEngine.Object.Destroy(child.gameObject); } catch { }
        }
    }

    private static bool ShouldKeepMapChildInPowerSave(Transform child)
    {
        bool hasMainComponent = child.GetComponent<MainComponent>() != null;

        // Absolute skip: gắn MainComponent thì giữ luôn, không cần đụng vào nữa.
        if (hasMainComponent) return true;

        return true;
    }
    public Vector3 GetEdge()
    {
        // Width is right x minus left x, and height is top y minus bottom y plus 10. With edges at
        // x -20 and 20 and y -10 and 30, this gives 40 and 50, which the floors below raise to 50
        // and 55.
        Vector3 posXAndY = new Vector3(_edgeColRight.position.x - _edgeColLeft.position.x, _edgeColTop.position.y - _edgeColBtm.position.y + 10f, _edgeColRight.position.z - _edgeColLeft.position.z);

        posXAndY.x = Mathf.Max(posXAndY.x, 50f);
        posXAndY.y = Mathf.Max(posXAndY.y, 55f);
        return posXAndY;
    }

    /// <summary>
    /// Linear search of the parent's gates for the first one whose IdMapGate equals targetMapId;
    /// ids below 1 return null without searching.
    /// </summary>
    public EdgeOutSide GetGateClosestById(int targetMapId)
    {
        if (targetMapId < 1) return null;
        var gates = _parent.Gates;
        for (int i = 0; i < gates.Length; i++)
        {
            if (gates[i].IdMapGate == targetMapId)
            {
                return _parent.Gates[i];
            }
        }

        return null;
    }

    private void CacheMissionAreas()
    {
        if (!_missionAreaRoot) return;
        // Fills _missionAreas with every MissionArea under the root, inactive ones included.
        _missionAreaRoot.GetComponentsInChildren<MissionArea>(true, _missionAreas);
    }

    /// <summary>
    /// Returns the first cached area matching both ids. It returns null when MissionData does not
    /// hold the mission, when the cache is empty or when nothing matches; null entries are skipped.
    /// </summary>
    public MissionArea GetMissionArea(int missionId, int missionChildId)
    {
        if (_parent == null || _parent.MissionData == null || !_parent.MissionData.isContainMission(missionId))
        {
            return null;
        }

        if (_missionAreas.Count == 0) return null;

        for (int i = 0; i < _missionAreas.Count; i++)
        {
            var missionArea = _missionAreas[i];
            if (missionArea == null) continue;
            if (missionArea.MissionId != missionId) continue;
            if (missionArea.MissionChildId != missionChildId) continue;
            return missionArea;
        }

        return null;
    }

    public void UpdateGateWarp()
    {
        var gates = _parent.Gates;
        int gi = 0;
        // Gates are taken in steps of 10, starting from _mapId % 10, and the first four found get
        // the left, right, top and bottom edges in that order. Map 23 uses gates 3, 13, 23 and 33;
        // any later index matches no case.
        for (int i = _mapId % 10; i < gates.Length; i += 10)
        {
            switch (gi)
            {
                case 0:
                    gates[i].InitMap(_edgeOutside[2]);
                    break;
                case 1:
                    gates[i].InitMap(_edgeOutside[3]);

                    break;
                case 2:
                    gates[i].InitMap(_edgeOutside[0]);

                    break;
                case 3:
                    gates[i].InitMap(_edgeOutside[1]);

                    break;
            }

            gi++;
        }
    }

    /// <summary>
    /// NPCs registered by AddNpcEvent; CheckShowNpcByMission decides which of them are visible.
    /// </summary>
    private List<NpcVisual> npcs = new List<NpcVisual>();

    /// <summary>The quest marks of this map: which NPC shows one, at which quest step (NpcVisual); nothing fills it in this version.</summary>
    public List<MarkQuestInMap> ListMarkQuestInMap = new List<MarkQuestInMap>();

    public void AddNpcEvent(NpcVisual npcEvent)
    {
        // A newly added NPC starts hidden until CheckShowNpcByMission shows it.
        npcEvent.gameObject.SetActive(false);
        npcs.Add(npcEvent);
        UpdateGateWarp();
    }

    public void RemoveNpcEvent(NpcVisual npcEvent)
    {
        npcs.Remove(npcEvent);
        try
        {
            // Hides the NPC's parent object; if this throws, for example with no parent, the
            // exception is swallowed because the NPC has already left the list.
            npcEvent.gameObject.transform.parent.gameObject.SetActive(false);
        }
        catch (Exception exception)
        {
        }
        // Re-runs the mission visibility check for the NPCs still registered.
        CheckShowNpcByMission();
    }

    public void ClearNpcEvents()
    {
        if (npcs == null) return;
        // Each NPC is deactivated, and any that throws is ignored, before the list is emptied.
        foreach (var npc in npcs)
        {
            try
            {
                npc.gameObject.SetActive(false);
            }
            catch (Exception exception)
            {
            }
        }

        npcs.Clear();
    }
    public void UpdateMarkNpc(int idNpc)
    {
        if (!GameManager.Instance.GetNPCByID(idNpc, out NpcMissionJson npcQ)) return;
        foreach (var npc in npcs)
        {
            var type = npc.GetType();
            var fieldInfo = type.GetField("data", BindingFlags.Instance | BindingFlags.Public);
            if (fieldInfo == null) continue;
            if (fieldInfo.FieldType != typeof(NpcMissionJson)) continue;
            // The NPC's quest data is read through reflection from a public instance field named
            // data, and only NpcMissionJson-typed fields are matched.
            if (((NpcMissionJson)fieldInfo.GetValue(npc)).npcId != idNpc) continue;
            break;
        }
    }

    
    /// <summary>
    /// Only the first NPC whose public data field holds npcId is hidden, together with its parent;
    /// any other NPC with the same id is left as it is.
    /// </summary>
    public void HideNpcById(int npcId)
    {
        foreach (var npc in npcs)
        {
            var type = npc.GetType();
            var fieldInfo = type.GetField("data", BindingFlags.Instance | BindingFlags.Public);
            if (fieldInfo == null) continue;
            if (fieldInfo.FieldType != typeof(NpcMissionJson)) continue;
            if (((NpcMissionJson)fieldInfo.GetValue(npc)).npcId != npcId) continue;
            
            // Tìm thấy npc, gọi hàm ẩn
            npc.gameObject.SetActive(false);
            npc.gameObject.transform.parent.gameObject.SetActive(false);
            return;
        }
    }


    public void CheckShowNpcByMission()
    {
        var missionManager = _parent.MissionData;
        foreach (var npc in npcs)
        {
            var type = npc.GetType();

            // Tìm field "data" (không phân biệt access modifier)
            System.Reflection.FieldInfo fieldInfo = type.GetField(
                "data",
                BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.IgnoreCase
            );

            // Nếu không có field data → bỏ qua
            if (fieldInfo == null)
                continue;

            // Nếu không phải NpcMissionJson → bỏ qua
            if (fieldInfo.FieldType != typeof(NpcMissionJson))
                continue;

            // Lấy giá trị data
            NpcMissionJson npcQuest = (NpcMissionJson)fieldInfo.GetValue(npc);
            // Mission ids 0 and 9999 show the NPC and its parent, and -1 hides the parent. Any
            // other id shows the NPC once that mission is completed, and hides the parent while
            // the mission is incomplete or unknown.
            var mid = npcQuest.id;
            if (mid == 0 || mid == 9999)
            {
                npc.gameObject.SetActive(true);
                npc.gameObject.transform.parent.gameObject.SetActive(true);
            }
            else if (mid == -1)
            {
                npc.gameObject.transform.parent.gameObject.SetActive(false);
            }
            else
            {
                var missionData = missionManager.GetMissionDataByIDMission(mid);
                if (missionData != null)
                {
                    if (missionData.Completed)
                    {
                        // Only the NPC itself is activated here; its parent keeps its current
                        // state, so an NPC whose parent is inactive stays out of view.
                        npc.gameObject.SetActive(true);
                    }
                    else
                    {
                        npc.gameObject.transform.parent.gameObject.SetActive(false);
                    }
                }
                else
                {
                    npc.gameObject.transform.parent.gameObject.SetActive(false);
                }
            }
        }

        CheckNpcQuest();
    }

    /// <summary>Refreshes the quest marks of the map's NPCs after their visibility changed.</summary>
    private void CheckNpcQuest()
    {
        foreach (var npc in npcs)
        {
            npc.UpdateMark(npc.NpcId);
        }
    }

    public void ShowNpcById(int npcId)
    {
        foreach (var npc in npcs)
        {
            var type = npc.GetType();
            var fieldInfo = type.GetField("data", BindingFlags.Instance | BindingFlags.Public);
            if (fieldInfo == null) continue;
            if (fieldInfo.FieldType != typeof(NpcMissionJson)) continue;
            // Only the first NPC with a matching npcId is shown, with its parent.
            if (((NpcMissionJson)fieldInfo.GetValue(npc)).npcId != npcId) continue;

            // Tìm thấy npc, gọi hàm hiện
            npc.gameObject.SetActive(true);
            npc.gameObject.transform.parent.gameObject.SetActive(true);
            return;
        }
    }

    public void ActiveMissionHide(bool set)
    {
        if (_missionHide.Length == 0) return;
        foreach (var mission in _missionHide)
        {
            mission.SetActive(set);
        }
    }

    
    
    /// <summary>
    /// Passed to every active edge through InitEdge. It shows the loading notice and closes popups
    /// before asking the parent to join the target map at posBack, then closes the notice as soon
    /// as SendJoinMap returns.
    /// </summary>
    private void SwitchMap(int idMap, Vector2 posBack)
    {
        CanvasNotice.Instance.OpenLoad();
        UiManager.Instance.CloseAllPopup();
        
        _parent.SendJoinMap(idMap, posBack);
        CanvasNotice.Instance.CloseLoad();
    }

    public void ResetCallbackEdges()
    {
        // Both reset methods assume four edges whenever the array is not empty.
        if (_edgeOutside.Length > 0)
        {
            _edgeOutside[0].ResetCalled();
            _edgeOutside[1].ResetCalled();
            _edgeOutside[2].ResetCalled();
            _edgeOutside[3].ResetCalled();
        }
    }
    public void ResetCallbackEdgesWithCooldown()
    {
        if (_edgeOutside.Length > 0)
        {
            _edgeOutside[0].ResetCalledWithCooldown();
            _edgeOutside[1].ResetCalledWithCooldown();
            _edgeOutside[2].ResetCalledWithCooldown();
            _edgeOutside[3].ResetCalledWithCooldown();
        }
    }

    [BurstCompile]
    private struct ParallaxJob : IJobParallelFor
    {
        public float CameraX;
        public NativeArray<float3> LayerPositions;

        public void Execute(int index)
        {
            var x = LayerPositions[index].x;

            var pos = new float3(x * -1 - CameraX, 0f, 1f);
        }
    }

    [BurstCompile]
    private struct CalculateOffsetJob : IJobParallelFor
    {
        public float CameraX;
        [ReadOnly] public NativeArray<float> OffsetsX;

        public NativeArray<float2> CalculatedOffsets;

        /// <summary>
        /// Each entry is CameraX minus that index's offset, with y 0; for example, CameraX 12 and
        /// offset 2 give (10, 0).
        /// </summary>
        public void Execute(int index)
        {
            var offset = OffsetsX[index];
            CalculatedOffsets[index] = new float2(CameraX - offset, 0);
        }
    }

    private void Update()
    {
        if (_layersNotNull) RunParallaxEffectJob();
        if (!_layerBGSky) return;
        if (_cameraMain == null) return;
        // The sky layer copies the camera's x and z but keeps its own y, so it follows sideways
        // moves of the view and ignores vertical ones.
        var campos = _cameraMain.transform.position;
        campos.y = _layerBGSky.transform.position.y;
        _layerBGSky.transform.position = campos;
    }

    /// <summary>
    /// Positions chain from layer to layer: each layer moves layerX by a fraction layerSpeed of the
    /// distance to the camera x, then adds its own offset. With camera x 10 and speed 0.1, layer 0
    /// sits at 1 plus its offset and layer 1 at 1 + 0.1 × 9 = 1.9 plus its offset.
    /// </summary>
    private void RunParallaxEffectJob()
    {
        var positionX = _cameraMain.transform.localPosition.x;
        // Exact float compare: any change in the camera's local x triggers a recompute, and an
        // unchanged x leaves the earlier positions as they are.
        if (positionX == positionCam.x) return;
        positionCam = _cameraMain.transform.localPosition;

        var camX = positionX;
        var layerX = 0f;
        var parallaxVal = 0.1f;
        int count = this._layerPositions.Length;
        int length = _layersNotNull ? this._layersBG.Length : 0;
        var pos = new ParallaxJob()
        {
            CameraX = camX,
            LayerPositions = _layerPositions
        };

        AnchorController anchorController = null;
        for (int i = 0; i < count; i++)
        {
            var layer = i < _layersBG1.Count ? _layersBG1[i] : null;
            if (layer != null)
            {
                anchorController = layer.GetComponent<AnchorController>();
            }
           
            var layerSpeed = 0.1f;
            Vector3 factor = Vector3.zero;
            // The slot right after the last background layer holds the sky layer's x instead of a
            // chained parallax value.
            if (i == length)
            {
                factor = new Vector2(_layerBGSky.position.x, 0);
                _layerPositions[i] = new float3(factor.x, 0, 1);
                continue;
            }

            // An AnchorController lowers the base speed of 0.1 by its Factor; a Factor of 0.05
            // gives 0.05, so that layer closes less of the gap to the camera.
            if (anchorController != null) layerSpeed = parallaxVal - anchorController.Factor;

            layerX += layerSpeed * (camX - layerX);

            factor = Vector2.zero;
            factor.x = layerX + _offsetLayers[i].x;
            factor.y = _offsetLayers[i].y;

            _layerPositions[i] = new float3(factor.x, 0, 1);
        }


        pos.Schedule(count, 64).Complete();
    }
    
    /// <summary>
    /// Keeps _offsetLayers the same length as _layersBG in the editor: extra offsets are removed
    /// from the end and missing ones are added as (10, 10).
    /// </summary>
    private void OnValidate()
    {
        if (_layersBG != null)
            if (_offsetLayers.Count > _layersBG.Length)
                for (var i = _layersBG.Length; i < _offsetLayers.Count;)
                {
                    // Always removes at index _layersBG.Length, so the loop ends when the
                    // shrinking count reaches that length; 3 layers and 5 offsets remove index 3
                    // twice.
                    _offsetLayers.RemoveAt(_layersBG.Length);
                }
            else if (_offsetLayers.Count < _layersBG.Length)
                for (var i = _offsetLayers.Count; i < _layersBG.Length; i++)
                {
                    _offsetLayers.Add(new Vector2(10, 10));
                }
    }

    /// <summary>How many world-boss maps currently hold a boss.</summary>
    public static int CountMapBossWorld()
    {
        int count = 0;
        foreach (var map in Utilities.MapControllerDictionary.Values)
        {
            // Entries that Find created empty are counted only once their dataFBGiaToc is set.
            if (map.dataFBGiaToc != null) count++;
        }
        return count;
    }

    /// <summary>The boss state kept for this world-boss map (an empty one when none is kept).</summary>
    public static MapBossController Find(int idMap)
    {
        // An unknown id gets a new empty MapBossController stored in the shared dictionary, so
        // later calls for the same id return that same object.
        if (!Utilities.MapControllerDictionary.TryGetValue(idMap, out var map))
        {
            map = new MapBossController();
            Utilities.MapControllerDictionary[idMap] = map;
        }
        return map;
    }

    /// <summary>A boss map can't be entered while the auto is changing maps.</summary>
    public static (bool, string) VerifyEnterMapBoss()
    {
        if (AutoScript.OnAutoChangingMap)
            return (false, StringConfig.KoDuocDoiMapKhiDangAuto);
        return (true, string.Empty);
    }

    /// <summary>The player must reach the map's required level (MapInfo.LevelRequire).</summary>
    public static (bool, string) Verify(int idMap)
    {
        var infos = GameManager.Instance.MapInfos;
        // A missing MapInfos table or an unknown map id lets the check pass; only a known map with
        // a higher LevelRequire blocks entry.
        if (infos != null && infos.TryGetValue(idMap, out var info)
            && GameManager.Instance.MyPlayerRef.GetProperties().PlayerLevel < info.LevelRequire)
            return (false, StringConfig.KhongDuLevelDeSangMap);
        return (true, string.Empty);
    }

    /// <summary>
    /// Whether the player stands on an ordinary world map (not in a battle, dungeon or event map).
    /// </summary>
    public bool IsInHomeMap()
    {
        return GameManager.Instance.TypeMapCurrent == TypeBattle.NORMAL;
    }

    public const int MAP_GIA_TOC = -1; // No id in the sources.

    /// <summary>
    /// Whether the player stands on the guild's own map (quick harvest is free there).
    /// </summary>
    public bool IsClan()
    {
        return MapId == MAP_GIA_TOC;
    }
}

/// <summary>A quest mark on an NPC of the map (MapManager.ListMarkQuestInMap).</summary>
public class MarkQuestInMap
{
    public int NpcId;
    public int QuestStepId;
}
