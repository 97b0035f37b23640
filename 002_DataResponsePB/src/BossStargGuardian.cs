using DataResponsePB;

/// <summary>
/// State of the star-guardian world boss shown by its info tabs: the top damage totals and the
/// boss map's phó bản status (nothing fills them yet).
/// </summary>
public static class BossStargGuardian
{
    public static long TotalDamageKillTopOne;
    public static long TotalDamageKillTopTwo;
    public static InfoPhoBanPB DATA_MAP;
}
