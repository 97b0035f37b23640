/// <summary>
/// Text lookup by key. This game keeps its texts inline and has no text table, so a key is shown as
/// itself.
/// </summary>
public static class LanguageManager
{
	public static string L(string key)
	{
		return key;
	}
}
