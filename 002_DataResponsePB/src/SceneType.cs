/// <summary>
/// Kind of scene the player is in; TabUeTho leaves wilderness and arena scenes before summoning a
/// disciple.
/// </summary>
public enum SceneType
{
    None,
    WildernessScene,
    ArenaScene
}
