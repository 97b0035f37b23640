using DataResponsePB;
using UnityEngine;

/// <summary>
/// Same fields as ChildMissionData, kept as a separate type for hidden missions.
/// </summary>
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

    }

    public void UpdateNumberCompleted(int newValue)
    {
    }
}
