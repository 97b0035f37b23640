/// <summary>
/// Where the account logs in from (GameManager.Platform); None until the login says.
/// </summary>
public enum Platform_online
{
    None,
    OFFLINE,
}
