/*
 * Holds one player's pet record: the owner's id and the pet id cast to a skin enum.
 */
using UnityEngine;

public class Data_PetProperties
{
    public long IdPlayer;
    
    public Enum_SkinPet IdSkin;

    public Vector2 Speed;

    public Spine.Unity.SkeletonDataAsset skeletonDataAsset;

    public Data_PetProperties(long idPlayer, int idPet)
    {
        IdPlayer = idPlayer;
        
        IdSkin = (Enum_SkinPet)idPet;
    }
}
