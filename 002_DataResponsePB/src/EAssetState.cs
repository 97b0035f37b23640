/// <summary>
/// Init is 0, so an unassigned EAssetState field reads as Init.
/// </summary>
public enum EAssetState
{
	Init,
	Mode,
	// BundleManager's download states: None after Reset, Start while its bundles load, Done and
	// StartDone as it reports progress.
	None,
	Start,
	Done,
	StartDone
}
