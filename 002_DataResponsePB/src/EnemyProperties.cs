using System.Collections.Generic;
using DataResponsePB;
using UnityEngine;

public class EnemyProperties
{
    public readonly long IdType;
    public long IdInMap;
    public readonly string EnemyName;
    public long HeathPointMax;
    public long HeathPointCur;
    public long ManaPointMax;
    public long ManaPointCur;
    public long EnemyLevel;
    public TypeEnemy TypeEnemy;
    
    public int SkinID;
    public Vector2 PosSpawn;
    public List<Vector2> PosMove;
    public int Element;

    public float RatioStep;
    public bool active;
    public int TypeMove;

    public EnemyProperties(EnemyDataPB pb, EnemyInfoPB info,List<Vector2> posMove, float ratioStep)
    {
        IdType = pb.TypeId;
        IdInMap = pb.Id;
        EnemyName = pb.Name;
        // Type and skin are read from the enemy data record.
        TypeEnemy = (TypeEnemy)pb.TypeEnemy;
        // The skin is derived from the equipment part ids, not read directly.
        SkinID = FunctionUtils.FindSkinId(pb.Head, pb.Body, pb.Legs, pb.Accessory, pb.BottomBelt);
        
        PosSpawn     = new Vector2(pb.PosX, pb.PosY);
        // The waypoint list is copied, so the caller's list can change afterwards without
        // affecting this one.
        PosMove      = new List<Vector2>(posMove);

        RatioStep    = ratioStep;
        TypeMove     = pb.OffsetType;
        Element      = pb.Element;
    }
}
