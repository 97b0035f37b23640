/*
 * Unity component that holds hidden-mission progress: the current mission id, per-step progress
 * keyed by step id, and success, reward and completion flags. The constructor fills it from a
 * MissionDataPB, and UpdateChildMissionData then applies single-step count changes by step id.
 */
using System.Collections.Generic;
using UnityEngine;

public class MissionHiddenData : MonoBehaviour
{
    public int CurrentMissionId;

    public Dictionary<int, ChildMissionHiddenData> ChildMissionDatas;

    public bool Success;

    public bool Rewarded;

    public bool Completed;

    private Dictionary<int, MissionHiddenInfo> _missionHiddenInfos;

    public Dictionary<int, MissionHiddenInfo> MissionHiddenInfos => null;

    public string DescripMission()
    {
        return null;
    }

    public string DescriptMainMission()
    {
        return null;
    }

    public MissionHiddenInfo GetMissionHiddenInfoCurrent()
    {
        return null;
    }

    public MissionHiddenData(DataResponsePB.MissionDataPB pb)
    {
        CurrentMissionId = pb.currentMissionId;
        // A fresh dictionary is made on each construction, so no step data carries over from
        // elsewhere.
        ChildMissionDatas = new Dictionary<int, ChildMissionHiddenData>();
        foreach (DataResponsePB.ChildMissionPB child in pb.listChildMissions)
        {
            // Indexer assignment means a repeated childId overwrites the earlier entry instead of
            // throwing.
            ChildMissionDatas[child.childId] = new ChildMissionHiddenData(child);
        }
        Success = pb.Success;
        Rewarded = pb.Rewarded;
    }

    /// <summary>The child's id and its completed count.</summary>
    public void UpdateChildMissionData(DataResponsePB.PBIntInt pb)
    {
        // An unknown step id, or a null dictionary, makes the update a no-op.
        if (ChildMissionDatas != null && ChildMissionDatas.TryGetValue(pb.Key, out ChildMissionHiddenData child))
        {
            child.UpdateNumberCompleted(pb.Value);
        }
    }
}
