/*
 * Holds one party member's display data, filled from one of three sources: an InfoCharacterPB
 * record alone, the same record with the master and local player ids, or the local player's own
 * properties. The constructors differ in how the master and local flags are derived. idShow is set
 * only by the master-id constructor, and GuildName only by the other two.
 */
using UnityEngine;

public class PartyInfoCharacter
{
    public long PlayerId;

    public long idShow;

    public int PlayerCharacter;

    public TypeClassCharacter PlayerClass;

    public string PlayerName;

    public int PlayerLevel;

    public int PlayerSkinId;

    public bool PlayerIsOnline;

    public string GuildName;

    public bool PlayerIsMaster;

    public bool IsLocalPlayer;

    public long CurrentHp;

    public long MaxHp;
    
    public PartyInfoCharacter()
    {
        
    }

    public PartyInfoCharacter(DataResponsePB.InfoCharacterPB pb)
    {
        PlayerId = pb.playerId;

        PlayerCharacter = pb.Character;

        PlayerClass = (TypeClassCharacter)pb.Class;

        PlayerName = pb.Name;

        PlayerLevel = pb.Level;

        PlayerSkinId = pb.skinId;

        PlayerIsOnline = pb.Online;

        GuildName = pb.guildName;
        
        // The master flag compares the record's idMater with the member's own playerId.
        PlayerIsMaster = pb.idMater == PlayerId;
        
        IsLocalPlayer = pb.IsLocalPlayer;

        CurrentHp = pb.CurrentHp;

        MaxHp = pb.MaxHp;
    }

    public PartyInfoCharacter(DataResponsePB.InfoCharacterPB pb, long masterId, long myId)
    {
        PlayerId = pb.playerId;

        PlayerCharacter = pb.Character;

        PlayerClass = (TypeClassCharacter)pb.Class;

        PlayerName = pb.Name;

        PlayerLevel = pb.Level;

        PlayerSkinId = pb.skinId;

        PlayerIsOnline = pb.Online;

        PlayerIsMaster = masterId == PlayerId;

        idShow = pb.IdShow;
        
        // The local flag is computed from myId here rather than read from the record.
        IsLocalPlayer = myId == PlayerId;

        CurrentHp = pb.CurrentHp;

        MaxHp = pb.MaxHp;
    }

    public PartyInfoCharacter(MyPlayerProperties myProperties)
    {
        PlayerId = myProperties.PlayerID;

        PlayerCharacter = (int)myProperties.TypeCharacter;

        PlayerClass = myProperties.TypeClassCharacter;

        PlayerName = myProperties.PlayerName;
        
        // Level and skin id are cast to int.
        PlayerLevel = (int)myProperties.PlayerLevel;

        PlayerSkinId = (int)myProperties.SkinID;
        
        // The own player is always marked online, master and local; callers may overwrite the
        // master flag afterward.
        PlayerIsOnline = true;
        
        GuildName = myProperties.GuildName;
        
        PlayerIsMaster = true;
        
        IsLocalPlayer = true;
        
        CurrentHp = myProperties.HeathPointCur;

        MaxHp = myProperties.HeathPointMax;
    }

    /// <summary>
    /// The member's avatar id (GlobalValue.ListAvatarInfoCfg key); nothing fills it yet.
    /// </summary>
    public int Avatar;
}
