/*
 * Shows an NPC on the map. Init stores the NPC's id and name from an NPCInfoPB record. ChangeType
 * spawns its skeleton, with optional wings, from the pool and sets a skin, and Dispose returns
 * those pooled objects. CheckShowNpcDependOnMission, called from Start, uses the current map and
 * mission state to decide whether the NPC is visible and which minimap icon and quest mark it
 * gets. Its mark checks compare against npcId, which Init sets. UpdateMark scans the player's
 * quests for one that involves a given NPC and asks DialogueManager to show its pointer image.
 */
using System;
using Spine.Unity;
using TMPro;
using UnityEngine;

public class NpcVisual : UnitRenderer
{
    [SerializeField] private TMP_Text _typeNPC;
    [SerializeField] private SpriteRenderer _visualSprite;
    /// <summary>
    /// When false, Start leaves visibility and marks untouched.
    /// </summary>
    [SerializeField] private bool isDependOnMission;
    
    [Header("Mark Minimap")] 
    [SerializeField] private SpriteRenderer _markMinimap;
    /// <summary>
    /// Quest marker over the NPC, toggled by the mark searches below.
    /// </summary>
    [SerializeField] private GameObject _markQuest;
    
    [Header("ID CHAT NPC")]
    [SerializeField] private int _idChatNpc;
    
    [Header("Chat")]
    [SerializeField] private GameObject _chatObject;
    private int npcId;
    public int NpcId => npcId;

    // Dialogue backgrounds hidden on Init; the wing and skin names used by ChangeType.
    [SerializeField] private GameObject _bgDialogueObj;
    [SerializeField] private GameObject _bgDialogueIndieObj;
    [SerializeField] private string _wings;
    [SerializeField] private string _skinSelect;
    // An NPC is never the local player nor player-controlled; the meta flag comes from Init.
    private bool _isLocalPlayer;
    private bool IsPlayerController;
    private bool _changeTypeAnother;
    /// <summary>Whether this NPC belongs to the home map's quest (set in the scene).</summary>
    [SerializeField] private bool HomeQuestProperties;
    /// <summary>The NPC's skeleton prefab, spawned by ChangeType (set in the scene).</summary>
    [SerializeField] private GameObject _resource;
    /// <summary>The wings worn on the skeleton, if any.</summary>
    private PetEquipments _petEquipments;
    
    #region INIT

    private void Start()
    {
        CheckShowNpcDependOnMission();
    }

    public void CheckShowNpcDependOnMission()
    {
        if (!isDependOnMission) return;
        
        var mapInfo = GameManager.Instance.MapInfos[GameManager.Instance.IdMapCurrent];

        // Having a mission means the current mission info exists and has an id.
        var haveMission = GameManager.Instance.MissionData.GetMissionInfoCurrent()?.id != null;
        // The minimap mark starts hidden and is shown only in the first branch.
        _markMinimap.gameObject.SetActive(false);
        
        // First branch: map 50 with a mission on an NPC flagged for the home quest. The NPC is
        // shown with the mission-actor minimap icon and mark.
        if (mapInfo.IdMap == 50 && haveMission && HomeQuestProperties)
        {
            gameObject.SetActive(true);
            MiniMapManager.Instance?.SetPositionIcon(transform, MiniMapIconType.MissionActor);
            _markMinimap.gameObject.SetActive(true);
            var icons = GameManager.Instance.MapManager.ListMarkQuestInMap;

            // The quest mark shows when any icon in the list is this NPC's; the search stops there.
            foreach (var icon in icons)
            {
                // If no icon matches, the loop ends with the mark hidden; an empty list leaves the
                // mark as it was.
                if (icon.NpcId == npcId)
                {
                    _markQuest.SetActive(true);
                    break;
                }
                else
                {
                    _markQuest.SetActive(false);
                }

                if(icon.NpcId == 22001006)
                    Debug.Log("Quennel "+icon.NpcId +" "+  npcId +" "+haveMission);
            }
            
            
            // The child Animator, if any, is turned off in this branch only.
            var animator = GetComponentInChildren<Animator>();

            if (animator != null)
                animator.enabled = false;
        }
        else
        {
            // The NPC stays visible here only on map 50 with a mission (home-quest flag off) or on
            // map 10 without a mission; every other case hides it and stops.
            if ((mapInfo.IdMap != 50 && haveMission) || (mapInfo.IdMap != 10 && !haveMission))
            {
                gameObject.SetActive(false);
                return;
            }
            
            MiniMapManager.Instance?.SetPositionIcon(transform, MiniMapIconType.NPC);
            var icons = GameManager.Instance.MapManager.ListMarkQuestInMap;

            // Only icons at quest step 12 affect the mark, and again the search stops at this
            // NPC's own icon.
            foreach (var icon in icons)
            {
                // Icons at any other step neither show nor hide the mark.
                if (icon.QuestStepId == 12)
                {
                    if (icon.NpcId == npcId)
                    {
                        _markQuest.SetActive(true);
                        break;
                    }
                    else
                    {
                        _markQuest.SetActive(false);
                    }
                }
            }
            
            gameObject.SetActive(true);
        }
    }
    
    public override void Init(params object[] data)
    {
        // data[0] must be an NPCInfoPB, or the cast throws; any further arguments are ignored.
        var pb = (DataResponsePB.NPCInfoPB)data[0];
        
        // Renames the GameObject, for example to NPCVisual_12 for npcId 12.
        name = "NPCVisual_" + pb.npcId;
        _typeNPC.text = pb.Name;
        _isLocalPlayer = false;

        _bgDialogueObj?.SetActive(false);
        _bgDialogueIndieObj?.SetActive(false);

        npcId = pb.npcId;
        _changeTypeAnother = pb.IsMeta;
    }

    public override void Dispose()
    {
        _typeNPC.text = "";

        // The skeleton goes back to the pool and the name label's scale is reset to 1. This
        // happens only if a skeleton was spawned.
        if (_spine != null)
        {
            JalnoVia.DesignPattern.PoolingObject.Instance.ReturnObject(_spine);
            _spine = null;
            IsPlayerController = false;
            _typeNPC.transform.localScale = new Vector3(1f, 1f, 1f);
        }

        // The wings are returned separately from the skeleton they were parented to.
        if (_petEquipments != null)
        {
            JalnoVia.DesignPattern.PoolingObject.Instance.ReturnObject(_petEquipments.gameObject);
            _petEquipments = null;
        }
    }
    
    protected override void ChangeType(object type, long skinID)
    {
        // Any previous skeleton returns to the pool before a fresh one is taken from _resource
        // under _spineParent, so only one is held at a time.
        if (_spine != null)
        {
            JalnoVia.DesignPattern.PoolingObject.Instance.ReturnObject(_spine);
            _spine = null;
        }

        _spine = JalnoVia.DesignPattern.PoolingObject.Instance.GetObject(_resource, _spineParent.transform).GetComponent<SkeletonAnimation>();

        _spine.transform.localPosition = Vector3.zero;
        
        // Old wings are released before new ones may be spawned.
        if (_petEquipments != null)
        {
            JalnoVia.DesignPattern.PoolingObject.Instance.ReturnObject(_petEquipments.gameObject);
            _petEquipments = null;
        }
        
        if (!string.IsNullOrEmpty(_wings))
        {
            // Level-0 wing data supplies the wing prefab. Its SkeletonDataAsset is copied onto the
            // pooled wings, which are then rebuilt.
            HomeMapPropertiesCharacter.Equipment equipData = new HomeMapPropertiesCharacter.Equipment();
            equipData.Type = EquipItemType.WING;
            equipData.Level = 0;

            _petEquipments = JalnoVia.DesignPattern.PoolingObject.Instance.GetObject(equipData.WingResource, _spine.transform).GetComponent<PetEquipments>();
            _petEquipments.GetSkeletonAnimationReference().skeletonDataAsset =
                equipData.WingResource.GetComponent<SkeletonAnimation>().skeletonDataAsset;

            _petEquipments.GetSkeletonAnimationReference().Initialize(true);
            Init();
            if (_petEquipments.GetSkeletonAnimationReference().skeleton != null)
            {
                var skeleton = _petEquipments.GetSkeletonAnimationReference().skeleton;
                // With wings, the skin is applied to the wings' skeleton, not to _spine; without
                // wings, it goes on _spine itself.
                skeleton.SetSkin(_skinSelect);
                skeleton.SetSlotsToSetupPose();
            }
        }
        else
        {
            Init();
            if (_spine.skeleton != null)
            {
                var skeleton = _spine.skeleton;
                skeleton.SetSkin(_skinSelect);
                skeleton.SetSlotsToSetupPose();
            }
        }
        
        // The final position is one unit below the parent, replacing the zero set earlier.
        _spine.transform.localPosition = new Vector3(0, -1.0f, 0);

        StartAnim();
    }
    
    /// <summary>Starts the skeleton's idle loop.</summary>
    private void StartAnim()
    {
        _spine.AnimationState.SetAnimation(0, "idle", true);
    }

    #endregion
    
    #region CONTROLLER
    
    public int GetIdChatNpc() => _idChatNpc;

    public void SetIdChatNpc(int id) => _idChatNpc = id;

    public void UpdateMark(int idNpc)
    {
        // Runs only on a MapInfo map whose runtime type name does not contain "Home"; otherwise
        // nothing happens.
        if (GameManager.Instance.MapProperties is MapInfo && !GameManager.Instance.MapProperties.GetType().ToString().Contains("Home"))
        {
            var quests = GameManager.Instance.MissionData.HaveQuests;

            int questIdCanDo = -1;
            int questIdInMap = -1;

            int idMap = (GameManager.Instance.MapProperties as MapInfo).IdMap;
            
            // Looks for the first unfinished quest whose FrontNPC[0] or FrontNPC[1] equals idNpc
            // and whose LimitShow_<quest id> pref is 0 or below. FrontNPC needs at least two
            // entries.
            foreach (var quest in quests)
            {
                MissionInfo questProperties = GameManager.Instance.GetMissionInfoById(quest.QuestID);
                
                bool haveNpc1 = idNpc == questProperties.FrontNPC[0];
                bool haveNpc2 =  idNpc == questProperties.FrontNPC[1];
                
                bool haveNpc = haveNpc1 || haveNpc2;

                bool check = !quest.IsFinished;

                if (!haveNpc || !check) continue;
                
                // A quest that has not started its plot qualifies at once.
                if (!quest.IsStartPlot)
                {
                    questIdInMap = quest.QuestID;
                    int haveLimitShown = PlayerPrefs.GetInt("LimitShow_"+quest.QuestID);
                    if (haveLimitShown <= 0)
                    {
                        questIdCanDo = quest.QuestID;
                        break;
                    }
                }
                else
                {
                    // A quest in its plot qualifies only if its current step lists this map in
                    // PlotStepMaps.
                    var curStep = GameManager.Instance.GetChildMissionInfo(quest.CurrentQuestStepID);

                    if (curStep.PlotStepMaps != null)
                    {
                        foreach (var plotStepMap in curStep.PlotStepMaps)
                        {
                            if (plotStepMap.MapId == idMap)
                            {
                                questIdInMap = quest.QuestID;
                                int haveLimitShown = PlayerPrefs.GetInt("LimitShow_" + quest.QuestID);
                                if (haveLimitShown <= 0)
                                {
                                    questIdCanDo = quest.QuestID;
                                    break;
                                }
                            }
                        }

                        // The inner break leaves only the step loop. This repeats the pref test so
                        // the quest loop also ends once a quest qualifies on this map.
                        if (questIdInMap != -1)
                        {
                            int haveLimitShown = PlayerPrefs.GetInt("LimitShow_" + quest.QuestID);
                            if (haveLimitShown <= 0)
                                break;
                        }
                    }
                }
            }
            
            if (questIdCanDo != -1)
            {
                // The pointer shows only while QuestShowHook<id> is 0 or below. For example, an
                // unset QuestShowHook7 reads as 0 by GetInt's default, so the pointer shows.
                int haveShow = PlayerPrefs.GetInt("QuestShowHook"+questIdCanDo);
                if (haveShow <= 0)
                    DialogueManager.Instance?.ShowPointingPullingImage(questIdCanDo);
                return;
            }
        }
    }
    #endregion
}
