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

    /// <summary>Attack speed scale from the type info's PercentScaleSpeedAtk.</summary>
    public float ScaleSpeedAttack;
    /// <summary>Effect messages to apply when the enemy is made (EnemyManager.CreateEnemy); nothing fills it in this version.</summary>
    public List<HieuUngPB> ImpactInfo;
    /// <summary>The enemy's effects: effect id to its value.</summary>
    public Dictionary<int, int> HieuUngs = new Dictionary<int, int>();
    /// <summary>The spawn point id, facing, skill size, state and pending teleport from the server snapshot.</summary>
    public long IdPos;
    public int Direction;
    public float SizeSkill;
    public int State;
    public PBEnemyTP Tp;

    /// <summary>Takes in an effect message's effects, replacing those with the same id.</summary>
    public void AddImpactInfo(HieuUngPB info)
    {
        foreach (KeyValuePair<int, int> item in info.listHieuUngs)
        {
            HieuUngs[item.Key] = item.Value;
        }
    }

    /// <summary>
    /// From a server snapshot (EnemyManager.RenewEnemy): spawns at the current position, moves
    /// toward the target position. Name, max HP, skin and level come from the type info later.
    /// </summary>
    public EnemyProperties(long idOwner, long idInMap, long idPos, int targetX, int targetY, int curX, int curY, int enemyId, int idSkin, int direction, long currentHp, long maxHp, float sizeSkill, int state, Dictionary<int, int> allImpact, PBEnemyTP tp)
    {
        IdType = enemyId;
        IdInMap = idInMap;
        IdPos = idPos;
        PosSpawn = new Vector2(curX, curY);
        PosMove = new List<Vector2> { new Vector2(targetX, targetY) };
        SkinID = idSkin;
        Direction = direction;
        HeathPointCur = currentHp;
        HeathPointMax = maxHp;
        SizeSkill = sizeSkill;
        State = state;
        if (allImpact != null)
            HieuUngs = new Dictionary<int, int>(allImpact);
        Tp = tp;
    }

    /// <summary>The enemy's property flags (attack pattern, static target, boss kind); nothing fills them in this version.</summary>
    public List<PropertyEnum> Properties = new List<PropertyEnum>();
    /// <summary>Model scales set for this enemy; null (nothing sets them yet) leaves EnemyVisual's defaults.</summary>
    public float? BossScale;
    public float? NormalModelScale;
    /// <summary>Whether this is the final Broly boss; nothing sets it in this version.</summary>
    public bool BossFinalBroly;

    public List<PropertyEnum> GetPropertyEnum() => Properties;

    public float? GetBossScale() => BossScale;

    public float? GetNormalModelScale() => NormalModelScale;

    public bool IsBossFinalBroly() => BossFinalBroly;

    /// <summary>The basic attack clip of the given step (1, 2, ...): "Atk_1", "Atk_2", the first names EnemyVisual looks for.</summary>
    public string GetAnimationAtkBasic(int index) => "Atk_" + index;
}
