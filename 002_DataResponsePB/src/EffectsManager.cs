/// <summary>
/// Holder of the effects played in the map (GameManager._effectsManager).
/// </summary>
public class EffectsManager
{
}
