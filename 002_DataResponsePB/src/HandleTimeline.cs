using Spine;

/// <summary>
/// Starts the skill timelines of enemy clips and hands them the clips' Spine events
/// (EnemyVisual.PlayAnimInternal, ChangeType, OnSkillEventTrigger).
/// </summary>
public class HandleTimeline
{
    private static HandleTimeline _instance;

    public static HandleTimeline Instance => _instance ??= new HandleTimeline();

    /// <summary>
    /// The timeline started for the clip anim on the visual. This version holds no skill timeline
    /// data, so no clip has one and the answer is null (the caller keeps its current timeline).
    /// </summary>
    public Timeline PlayDataSkill(string anim, EnemyVisual visual)
    {
        return null;
    }

    /// <summary>
    /// A Spine event of the visual's clip (null when the clip was cut off). No clip has a timeline in
    /// this version (see PlayDataSkill), so there is nothing to hand it to.
    /// </summary>
    public void runEventAnim(EnemyVisual visual, Event e)
    {
    }
}
