using DataResponsePB;

/// <summary>
/// The world boss event's last known status, read by the boss info tabs: DATA_MAP is the event's
/// InfoPhoBanPB (time left in timeRemain), and the top damages of the last kill. Nothing of this
/// version stores them yet, so DATA_MAP stays null and the damages 0.
/// </summary>
public static partial class BossStargGuardian
{
    public static InfoPhoBanPB DATA_MAP;

    public static long TotalDamageKillTopOne;
}
