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
    /// Builds a party of at most two from the record; a slot with id 0 is left out.
    /// </summary>
    public PartyInfo(DataResponsePB.ToDoiInfoPB pb, long myId)
    {
        // Master defaults to slot 1, or to slot 2 when slot 2 is this player.
        var charIdMe = pb.FriendId1;

        if (pb.FriendId2 == myId)
        {
            charIdMe = pb.FriendId2;
        }

        MasterId = charIdMe;

        Friends = new List<PartyInfoCharacter>();

        if (pb.FriendId1 != 0)
        {
            PartyInfoCharacter friend1 = new PartyInfoCharacter();

            // The local player's details come from local character data by IdShow1, which must be
            // present in CharactersMap or this throws.
            if (pb.FriendId1 == myId)
            {
                friend1.PlayerId = myId;

                friend1.idShow = pb.IdShow1;
                
                friend1.PlayerCharacter = 1;

                friend1.PlayerClass = DataManager.Player.Characters.CharactersMap[pb.IdShow1].CharacterColor;

                friend1.PlayerName = DataManager.Player.Characters.CharactersMap[pb.IdShow1].Name;

                friend1.PlayerLevel = DataManager.Player.Characters.CharactersMap[pb.IdShow1].Level;

                friend1.PlayerSkinId = DataManager.Player.Characters.CharactersMap[pb.IdShow1].CharacterSkinID;

                friend1.PlayerIsOnline = true;

                friend1.GuildName = pb.GuildName1;

                friend1.PlayerIsMaster = (charIdMe == friend1.PlayerId);

                friend1.IsLocalPlayer = true;

                friend1.CurrentHp = DataManager.Player.Characters.CharactersMap[pb.IdShow1].Character.CurrentHp;

                friend1.MaxHp = DataManager.Player.Characters.CharactersMap[pb.IdShow1].Character.MaxHp;

                Friends.Add(friend1);
            }
            else
            {
                friend1.PlayerId = pb.FriendId1;

                friend1.idShow = pb.IdShow1;

                friend1.PlayerCharacter = 1;

                friend1.PlayerClass = (TypeClassCharacter) pb.FriendClass1;

                friend1.PlayerName = pb.FriendName1;

                friend1.PlayerLevel = pb.FriendLevel1;

                friend1.PlayerSkinId = pb.FriendSkinId1;

                friend1.PlayerIsOnline = !pb.FriendOffline1;

                friend1.GuildName = pb.FriendGuildName1;

                friend1.PlayerIsMaster = charIdMe == friend1.PlayerId;

                friend1.IsLocalPlayer = false;

                friend1.CurrentHp = pb.FriendCurrentHp1;

                friend1.MaxHp = pb.FriendMaxHp1;

                Friends.Add(friend1);
            }
        }

        if (pb.FriendId2 != 0)
        {
            PartyInfoCharacter friend2 = new PartyInfoCharacter();

            // Same rules as slot 1, using the slot 2 fields.
            if (pb.FriendId2 == myId)
            {
                friend2.PlayerId = myId;

                friend2.idShow = pb.IdShow2;

                friend2.PlayerCharacter = 1;

                friend2.PlayerClass = DataManager.Player.Characters.CharactersMap[pb.IdShow2].CharacterColor;

                friend2.PlayerName = DataManager.Player.Characters.CharactersMap[pb.IdShow2].Name;

                friend2.PlayerLevel = DataManager.Player.Characters.CharactersMap[pb.IdShow2].Level;

                friend2.PlayerSkinId = DataManager.Player.Characters.CharactersMap[pb.IdShow2].CharacterSkinID;

                friend2.PlayerIsOnline = true;

                friend2.GuildName = pb.GuildName2;

                friend2.PlayerIsMaster = charIdMe == friend2.PlayerId;
                
                friend2.IsLocalPlayer = true;

                friend2.CurrentHp = DataManager.Player.Characters.CharactersMap[pb.IdShow2].Character.CurrentHp;

                friend2.MaxHp = DataManager.Player.Characters.CharactersMap[pb.IdShow2].Character.MaxHp;

                Friends.Add(friend2);
            }
            else
            {
                friend2.PlayerId = pb.FriendId2;

                friend2.idShow = pb.IdShow2;

                friend2.PlayerCharacter = 1;

                friend2.PlayerClass = (TypeClassCharacter) pb.FriendClass2;

                friend2.PlayerName = pb.FriendName2;

                friend2.PlayerLevel = pb.FriendLevel2;

                friend2.PlayerSkinId = pb.FriendSkinId2;

                friend2.PlayerIsOnline = !pb.FriendOffline2;

                friend2.GuildName = pb.FriendGuildName2;

                friend2.PlayerIsMaster = charIdMe == friend2.PlayerId;
                
                friend2.IsLocalPlayer = false;

                friend2.CurrentHp = pb.FriendCurrentHp2;

                friend2.MaxHp = pb.FriendMaxHp2;

                Friends.Add(friend2);
            }
        }

        Lock = pb.Lock;
    }
}
