/// <summary>
/// Shared names of the effect animators' events (the trigger parameters of the open/close
/// effect animator controllers, e.g. PanelFusionEfx).
/// </summary>
public static class EffectManager
{
    public const string EVT_OPEN = "Open";

    public const string EVT_CLOSE = "Close";
}
