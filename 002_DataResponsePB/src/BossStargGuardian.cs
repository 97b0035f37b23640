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

    /// <summary>
    /// The advent boss event (BossTgAdr): its schedule, one row per boss chance, the raid's state
    /// and whether the player has joined (nothing fills them yet).
    /// </summary>
    public static System.Collections.Generic.List<AdventChance> bossAdvent = new System.Collections.Generic.List<AdventChance>();
    public static AdventRaidData resRaidPhobanData = new AdventRaidData();
    public static bool isADBossJoinWar;

    /// <summary>One boss chance of the advent event: when it starts and for how many days.</summary>
    public class AdventChance
    {
        public System.DateTime timeStart;
        public double totalTime;
    }

    /// <summary>The advent raid: the last boss killer's name and the current chance.</summary>
    public class AdventRaidData
    {
        public string lastKillerBoss;
        public AdventRaidCache cache1;
    }

    /// <summary>Index of the current boss chance in bossAdvent.</summary>
    public class AdventRaidCache
    {
        public long chanceId;
    }
}
