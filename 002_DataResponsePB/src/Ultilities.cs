/// <summary>
/// Names of the pet's Spine animations, as PetVisual plays them.
/// </summary>
public static class Ultilities
{
	public const string Fly = "fly";

	public const string Run = "run";
}
