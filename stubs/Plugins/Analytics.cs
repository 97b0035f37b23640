// Stands in for the analytics service (AnalyticsManager) and its event-name constants
// (AnalyticConstant). No analytics are sent: LogEvent only writes the event to the debug log.
using System.Collections.Generic;

public class AnalyticsManager
{
    public static AnalyticsManager Instance { get; } = new AnalyticsManager();

    public void LogEvent(Dictionary<string, object> parameters)
    {
        UnityEngine.Debug.Log("Analytics event: " + string.Join(", ", parameters));
    }
}

public static class AnalyticConstant
{
    public const string ACTION_QUEST = "ACTION_QUEST";
    public const string CHARACTER_ACTION = "CHARACTER_ACTION";
    public const string GO_TO_STATUE_DRAGON = "GO_TO_STATUE_DRAGON";
    public const string CHARACTER_TOP_UP_POPUP = "CHARACTER_TOP_UP_POPUP";
}
