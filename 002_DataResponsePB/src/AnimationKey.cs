/// <summary>
/// Animations PlayerHandler plays on the player's visual (the Spine animation of the same name).
/// </summary>
public enum AnimationKey
{
    Idle,
    Die,
    HoldTight,
    Hide,
    Show
}
