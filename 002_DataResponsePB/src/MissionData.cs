using System.Collections.Generic;

/// <summary>
/// Player progress on main missions, built from a server MissionDataPB message.
/// </summary>
public class MissionData
{
    public int CurrentMissionId;

    /// <summary>
    /// Progress for each child step, keyed by an int id.
    /// </summary>
    public Dictionary<int, ChildMissionData> ChildMissionDatas;

    /// <summary>
    /// Success, Rewarded and Completed are separate flags, so each can be checked on its own.
    /// </summary>
    public bool Success;

    public bool Rewarded;

    public bool Completed;

    private Dictionary<int, MissionInfo> _missionInfos;

    /// <summary>The mission table ("MissionInfos"), by mission id, read on first use.</summary>
    public Dictionary<int, MissionInfo> MissionInfos => _missionInfos ??= ConfigJson.Get<Dictionary<int, MissionInfo>>("MissionInfos");

    public int CanShowAcceptMission()
    {
        return 0;
    }

    /// <summary>
    /// The overload with npcId restricts the check to the given NPC.
    /// </summary>
    public int CanShowAcceptMission(int npcId)
    {
        return 0;
    }

    public DataResponsePB.PBIntInt GetIdNpcMissionCurrent()
    {
        return null;
    }

    public int GetIdMapMissionCurrent()
    {
        return 0;
    }

    public string DescriptMission()
    {
        return null;
    }

    public ChildMissionInfo GetCurrentChildMission()
    {
        return null;
    }

    public string DescriptMainMission()
    {
        return null;
    }

    /// <summary>
    /// defaultDes is passed in as the description to use for this step.
    /// </summary>
    private string GetDynamicDes(int missionId, int childId, string defaultDes)
    {
        return null;
    }

    /// <summary>
    /// The first mission's steps are things the player does on screen: when the step the player
    /// just did is the current one and is not done yet, its completion goes out.
    /// </summary>
    public void CheckSendMission_1(Enum_Step_Mission_1 idMission)
    {
        if (CurrentMissionId == 1 && ChildMissionDatas != null && ChildMissionDatas.TryGetValue((int)idMission, out ChildMissionData child) && !child.Success)
        {
            GameManager.Instance.ButtonSendCompleteMission(idMission);
        }
    }

    public MissionData()
    {
    }

    public MissionData(DataResponsePB.MissionDataPB pb)
    {
        CurrentMissionId = pb.currentMissionId;
        ChildMissionDatas = new Dictionary<int, ChildMissionData>();
        foreach (DataResponsePB.ChildMissionPB child in pb.listChildMissions)
        {
            ChildMissionDatas[child.childId] = new ChildMissionData(child);
        }
        Success = pb.Success;
        Rewarded = pb.Rewarded;
    }

    /// <summary>
    /// A PBIntInt carries an int pair for a single child mission's progress: the child's id and
    /// its completed count.
    /// </summary>
    public void UpdateChildMissionData(DataResponsePB.PBIntInt pb)
    {
        if (ChildMissionDatas != null && ChildMissionDatas.TryGetValue(pb.Key, out ChildMissionData child))
        {
            child.UpdateNumberCompleted(pb.Value);
        }
    }

    public MissionInfo GetMissionInfo()
    {
        return GetMissionInfo(CurrentMissionId);
    }

    public MissionInfo GetMissionInfo(int missionId)
    {
        return MissionInfos.TryGetValue(missionId, out MissionInfo info) ? info : null;
    }

    public MissionInfo GetMissionInfoCurrent()
    {
        return GetMissionInfo();
    }

    public bool CheckMissionCompleted(int id)
    {
        return false;
    }

    /// <summary>The huyen-trung part MapManager.ApplyPowerSaveMapVisuals waits for; nothing sets it in this version.</summary>
    public object m_huyentrung;

    /// <summary>Whether this progress is on that main mission (MapManager's mission areas).</summary>
    public bool isContainMission(int missionId) => CurrentMissionId == missionId;

    /// <summary>This progress when it is on that mission, else null (MapManager.CheckShowNpcByMission).</summary>
    public MissionData GetMissionDataByIDMission(int missionId) => isContainMission(missionId) ? this : null;


    /// <summary>The quests the player holds: this game keeps one main mission, this progress.</summary>
    public List<MissionData> HaveQuests => new List<MissionData> { this };

    /// <summary>The quest's id, whether it is done, and its current step (NpcVisual.UpdateMark).</summary>
    public int QuestID => CurrentMissionId;
    public bool IsFinished => Completed;
    public int CurrentQuestStepID => GetCurrentChildMission()?.id ?? 0;

    /// <summary>Whether the quest is in its story part; nothing sets it in this version.</summary>
    public bool IsStartPlot;
}
