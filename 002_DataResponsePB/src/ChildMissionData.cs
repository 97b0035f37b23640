using DataResponsePB;
using UnityEngine;

/// <summary>
/// Progress record for one child mission: completed against required count.
/// </summary>
public class ChildMissionData
{
    public int ChildId;
    public int NumberCompleted;
    public int NumberRequire;
    public bool Success;
    public ChildMissionData()
    {
    }
    public ChildMissionData(ChildMissionPB pb)
    {
        ChildId = pb.childId;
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
