/// <summary>
/// Text lookup by id or key. This version carries no localized text table, so each lookup returns
/// its key.
/// </summary>
public static class Localization
{
	public static string Get(int id)
	{
		return id.ToString();
	}

	public static string Get(string key)
	{
		return key;
	}
}
