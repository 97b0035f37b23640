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

    }

    public void UpdateNumberCompleted(int newValue)
    {
    }
}
