/*
 * Defines a Unity asset holding a list of body-animation rows, each pairing a character type and
 * skill index with ground, flying and alternate flying animation names and a hide flag, and
 * exposes them as runtime SkillBodyAnimEntry values.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Serializable lets Unity store these rows inline in the asset's Entries list and edit them in the
/// Inspector.
/// </summary>
[Serializable]
public class SkillBodyAnimEntrySO
{
    [Tooltip("Hệ nhân vật: 0=fallback, 11=Thủy, 12=Hỏa, 13=Lôi.")]
    public int HeType;
    [Tooltip("Index skill: 3=Lv15, 4=Lv20, 5=Lv25/Lv30, 8=Lv35, 9=Lv40.")]
    public int IndexSkill;
    [Tooltip("Tự động — tên skill theo HeType và IndexSkill (HeType=0: cả 3 hệ, cách nhau bởi dấu phẩy).")]
    public string SkillName;
    [Tooltip("Anim body khi đứng đất.")]
    public string BodyAnimName;
    [Tooltip("Anim body khi cưỡi thú bay (saddle).")]
    public string FlyBodyAnimName;
    [Tooltip("Saddle thay thế cho SkillLv30 (IndexSkill 5). Để trống nếu không dùng.")]
    public string FlyBodyAnimNameLv30;
    [Tooltip("Ẩn mesh + shadow player trong lúc FX skill chạy.")]
    public bool IsBodyHide;
    public SkillBodyAnimEntry ToEntry()
    {
        return default(SkillBodyAnimEntry);
    }
}
/// <summary>
/// CreateAssetMenu adds an editor menu item under Combat for creating this asset.
/// </summary>
[CreateAssetMenu(fileName = "SkillBodyAnimDatabase", menuName = "Combat/Skill Body Anim Database")]
public class SkillBodyAnimDatabase : ScriptableObject
{
    /// <summary>
    /// Starts empty rather than null.
    /// </summary>
    public List<SkillBodyAnimEntrySO> Entries = new List<SkillBodyAnimEntrySO>();
    public IEnumerable<SkillBodyAnimEntry> BuildRuntimeEntries()
    {
        return null;
    }
}
