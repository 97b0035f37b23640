using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Text and rewards for one mission. Rewards is a reference type and is null in a default instance,
/// so check it before iterating.
/// </summary>
public struct Struct_MissionInfo
{
    public string ProcessLevel;
    public string ProcessTitle;
    public string ProcessContent;
    public string ProcessDescripts;
    public string ProcessGiveBack;
    public List<Struct_InfoItemSlot> Rewards;
    // Values MissionInfo holds: id, levelRequire, des (read by TabNhiemVu.UpdateInfoMission).
    public int IdMission;
    public int MinLevel;
    public string Description;
    // Read by TabNhiemVu.UpdateInfoMission; nothing fills them yet (MissionInfo has no such values).
    public int MapId;
    public int MaxLevel;
    public int Status;
    public int TotalCurrentCount;
    public int NumberToCompleteMission;
    public string SubMissionDescs;
}
