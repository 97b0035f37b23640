using System.Collections.Generic;
using DataResponsePB;
using UnityEngine;

public class EnemyProperties
{
    public readonly long IdType;
    public long IdInMap;
    public string EnemyName;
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

    /// <summary>The enemy's sound kind (2: boss) and whether it is a trap, from its type info (EnemyManager.CreateEnemy; this game's EnemyInfoPB has neither yet).</summary>
    public int VoiceType;
    public bool Trap;

    /// <summary>One level up (EnemyManager.CreateEnemy adds one per tier).</summary>
    public void AddLV() => EnemyLevel++;

    /// <summary>The enemy's type id (IdType) as text, as EnemyVisual reads it.</summary>
    public string GetEnemyIdType() => IdType.ToString();

    /// <summary>The enemy's definition id (IdType) as text; EnemyVisual names its object by it.</summary>
    public string GetDefId() => IdType.ToString();

    public EnemyProperties(EnemyDataPB pb, EnemyInfoPB info,List<Vector2> posMove, float ratioStep)
    {
        IdType = pb.enemyId;
        IdInMap = pb.idInMap;
        EnemyName = info.Name;
        // Type and skin are read from the enemy's config record.
        TypeEnemy = (TypeEnemy)info.Type;
        SkinID = info.spinId;
        
        PosSpawn     = new Vector2(pb.Cx, pb.Cy);
        // The waypoint list is copied, so the caller's list can change afterwards without
        // affecting this one.
        PosMove      = new List<Vector2>(posMove);

        RatioStep    = ratioStep;
        TypeMove     = pb.typeMove;
        Element      = pb.typeClass;
    }
}
