/// <summary>
/// The other client's reader of XOR-hidden text assets (TabAuto's option lists). Hidden text is
/// not decoded in this build: the text is handed back as stored.
/// </summary>
public static class Xor
{
    public static string getString(string text, int startIndex)
    {
        return text;
    }
}
