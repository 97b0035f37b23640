using System.Collections.Generic;

/// <summary>
/// Rows of the client's config tables: GetQuery gives the guild tech rows (GuildTechInfo) of the
/// named table (GiaTocNhanThuat reads "enchantment"); empty when the table is missing.
/// </summary>
public partial class SQLConfig
{
    public static SQLConfig Instance { get; } = new SQLConfig();

    public List<GuildTechInfo> GetQuery(string table)
    {
        return ConfigJson.Get<List<GuildTechInfo>>(table);
    }
}
