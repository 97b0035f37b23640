/// <summary>
/// Init is 0, so an unassigned EAssetState field reads as Init.
/// </summary>
public enum EAssetState
{
	Init,
	Mode
}
