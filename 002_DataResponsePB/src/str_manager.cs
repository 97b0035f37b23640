/// <summary>
/// The game's common texts by key ("TEXT.2023"); this version ships no text table, so a key's text
/// is the key itself.
/// </summary>
public partial class str_manager
{
    public class CommonText
    {
        public string t;
    }

    public static str_manager Instance { get; } = new str_manager();

    public CommonText GetCommonTextByKey(string key)
    {
        return new CommonText { t = key };
    }
}
