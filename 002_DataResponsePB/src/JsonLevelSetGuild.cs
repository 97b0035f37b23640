/// <summary>
/// One row of the guild level table ("level_set_guild"); GiaTocNhanThuat only counts the rows.
/// </summary>
public class JsonLevelSetGuild
{
}
