/// <summary>
/// Client-side state of the own player (MyPlayer.SetCharState); only the states the code sets.
/// </summary>
public enum CharState
{
	JOIN_MAP
}
