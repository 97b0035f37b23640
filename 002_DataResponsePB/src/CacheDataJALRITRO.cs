using System.Collections.Generic;

/// <summary>
/// Client-side cache the screens read between server replies.
/// DataPlayer: the player's referral data shown by TabGioiThieu.
/// </summary>
public static partial class CacheDataJALRITRO
{
    // No message of this game fills the referral data yet; it stays empty until one does.
    public static class DataPlayer
    {
        public static string referralCode = "";

        public static string inviter = "";

        public static List<string> listReferral = new List<string>();
    }

    /// <summary>
    /// The result of the last referral request: retcode -1 with retMsg when it failed. No message of
    /// this game fills it yet; it stays at its default until one does.
    /// </summary>
    public static class ResponseLogPB
    {
        public static int retcode;

        public static string retMsg = "";
    }
}
