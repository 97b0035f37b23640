/*
 * Holds one hidden mission step's progress, built from a ChildMissionPB.
 */
using DataResponsePB;
using UnityEngine;

public class ChildMissionHiddenData
{
    public int ChildId;
    public int NumberCompleted;
    public int NumberRequire;
    public bool Success;
    public ChildMissionHiddenData()
    {
    }
    public ChildMissionHiddenData(ChildMissionPB pb)
    {
        ChildId = pb.childId;
        // NumberRequire must be set before UpdateNumberCompleted, because Success is compared
        // against it.
        NumberRequire = pb.numberRequire;
        UpdateNumberCompleted(pb.numberCompleted);
    }

    /// <summary>The step is done once the completed count reaches the required one.</summary>
    public void UpdateNumberCompleted(int newValue)
    {
        NumberCompleted = newValue;
        Success = NumberCompleted >= NumberRequire;
    }
}
