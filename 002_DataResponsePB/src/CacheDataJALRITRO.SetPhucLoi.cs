/// <summary>
/// SetPhucLoi: the online-reward state PhucLoiOnl keeps between PhucLoiDataPB replies
/// (times in seconds; TimeExpire is the Unix second the current cooldown ends).
/// </summary>
public static partial class CacheDataJALRITRO
{
    public static class SetPhucLoi
    {
        public static long TimeExpire;

        public static long cooldown;

        public static long Time;

        public static int totalTimePlayed;

        public static object devicesPB;

        public static int[] colectedIndexs;

        public static void Reset()
        {
            TimeExpire = 0;
            cooldown = 0;
            Time = 0;
            totalTimePlayed = 0;
            devicesPB = null;
            colectedIndexs = null;
        }
    }
}
