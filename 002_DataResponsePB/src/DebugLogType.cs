/// <summary>
/// Three log severities, Log, Warning and Error, numbered 0 to 2.
/// </summary>
public enum DebugLogType
{
	Log,
	Warning,
	Error
}
