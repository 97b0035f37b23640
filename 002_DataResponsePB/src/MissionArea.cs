/*
 * Marks an area with the mission and child ids that MapManager.GetMissionArea matches.
 */
using UnityEngine;

public class MissionArea : MonoBehaviour
{
    [SerializeField] private int missionId;
    [SerializeField] private int missionChildId;

    public int MissionId => missionId;
    public int MissionChildId => missionChildId;
}
