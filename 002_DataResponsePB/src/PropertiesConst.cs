/// <summary>
/// Keys of the guild settings GiaTocThongTin sends (UPDATE_GUILD_CONFIG).
/// </summary>
public static partial class PropertiesConst
{
    public const int GUILD_JOIN_POWER = -1; // No number in the sources.
}
