using System.Collections.Generic;

public class PartyInfo
{
    public long MasterId;

    public List<PartyInfoCharacter> Friends;

    public bool Lock;
    
    public PartyInfo()
    {
        
    }

    /// <summary>
    /// Builds the party from the record's member list; a member with id 0 is left out.
    /// </summary>
    public PartyInfo(DataResponsePB.ToDoiInfoPB pb, long myId)
    {
        // The master is the one the record names.
        var charIdMe = pb.masterId;

        MasterId = charIdMe;

        Friends = new List<PartyInfoCharacter>();

        foreach (DataResponsePB.InfoCharacterPB friend in pb.Friends)
        {
            if (friend.playerId == 0)
            {
                continue;
            }

            // The local player's details come from the own character's properties.
            if (friend.playerId == myId)
            {
                PartyInfoCharacter friend1 = new PartyInfoCharacter(GameManager.Instance.MyPlayerRef.GetMyProperties());

                friend1.GuildName = friend.guildName;

                friend1.PlayerIsMaster = (charIdMe == friend1.PlayerId);

                Friends.Add(friend1);
            }
            else
            {
                Friends.Add(new PartyInfoCharacter(friend, charIdMe, myId));
            }
        }

        Lock = pb.Lock;
    }
}
