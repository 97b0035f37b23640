/// <summary>
/// Burst is zero, so it is the value of any unset field of this type.
/// </summary>
public enum PlayerForce
{
    Burst = 0,
    Decay = 1,
    /// <summary>How PlayerHandler.SetVelocity applies a velocity: set it, add it, push it as an
    /// impulse, or set only its x or y.</summary>
    Module,
    SelfVelocity,
    Force,
    VelocityX,
    VelocityY,
}
