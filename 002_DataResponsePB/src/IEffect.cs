/// <summary>
/// Marker of the effect interfaces (IEffect_TangHinh, IEffect_Shapeshifting, IEffect_Troi, ...)
/// that the player and enemy handlers implement; it declares no member.
/// </summary>
public interface IEffect
{
}
