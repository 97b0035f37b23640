using System.Collections.Generic;

/// <summary>
/// State of the Son Thuy PvP event that SonThuyThongTin counts down from: the round time (seconds),
/// the registered players, the local player's seat and the reward sets. No message of this version
/// fills it yet, so SonThuy stays null and the panel shows nothing.
/// </summary>
public static class SonThuyInfo
{
    public static SonThuyData SonThuy;

    public class SonThuyData
    {
        public float Time;

        public List<SonThuyPlayer> Players = new List<SonThuyPlayer>();

        public SonThuyPlayer Attacker = new SonThuyPlayer();

        public List<SonThuyReward> Rewards = new List<SonThuyReward>();

        /// <summary>
        /// Gives each registered player its seat in sign-up order, the local Attacker included.
        /// </summary>
        public void Cacldata()
        {
            for (int i = 0; i < Players.Count; i++)
            {
                Players[i].IdSeat = i;
            }
        }

        /// <summary>
        /// The round is over: no player keeps a seat.
        /// </summary>
        public void CacldataFinish()
        {
            foreach (var player in Players)
            {
                player.IdSeat = int.MaxValue;
            }
        }
    }

    public class SonThuyPlayer
    {
        public int IdSeat;
    }

    public class SonThuyReward
    {
        public int Id;

        public List<int> IdItems = new List<int>();
    }
}
