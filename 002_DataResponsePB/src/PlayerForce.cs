/// <summary>
/// Burst is zero, so it is the value of any unset field of this type.
/// </summary>
public enum PlayerForce
{
    Burst = 0,
    Decay = 1,
}
