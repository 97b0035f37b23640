/// <summary>
/// Text lookup by key for the game's screens. This version ships no language table, so a key's
/// text is the key itself.
/// </summary>
public static class NgonNguController
{
	public static string GetString(string key)
	{
		return key;
	}
}
