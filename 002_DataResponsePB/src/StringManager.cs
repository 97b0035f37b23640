/// <summary>
/// Texts by id. The sources hold no text table, so a text is its id.
/// </summary>
public static class StringManager
{
    public static string getString(int id)
    {
        return id.ToString();
    }
}
