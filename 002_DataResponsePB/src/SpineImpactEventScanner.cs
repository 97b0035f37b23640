using System;
using System.Collections.Generic;
using Spine;
using Spine.Unity;
using UnityEngine;
/// <summary>
/// Impact moment reported by Spine (authoring is Unity Spine timeline Event keyframe).
/// </summary>
public readonly struct SpineImpactEventInfo
{
    /// <summary>
    /// The struct is readonly, so an event's name and time are fixed once it is scanned.
    /// </summary>
    public readonly string EventName;
    public readonly float TimeSec;
    public SpineImpactEventInfo(string eventName, float timeSec)
    {
        EventName = eventName;
        TimeSec = timeSec;
    }
}
/// <summary>
/// Unity-side scan for Spine 'Event' keys when authoring bundles in the Spine editor.
/// </summary>
public static class SpineImpactEventScanner
{
    public static List<SpineImpactEventInfo> Scan(SkeletonDataAsset skeleton, string animName)
    {
        return null;
    }
    /// <summary>
    /// The result goes to a separate out list instead of changing the input list in place.
    /// </summary>
    public static void SyncEventBindings(List<SkillFxEventBindingSO> bindings, List<SpineImpactEventInfo> scanned, out List<SkillFxEventBindingSO> synced)
    {
        synced = null;
    }
    private static UnityEngine.Object FindPreservedReference(List<SkillFxEventBindingSO> bindings, int index, SpineImpactEventInfo info)
    {
        return null;
    }
}
