using System;
using Cysharp.Threading.Tasks;
using Newtonsoft.Json;
using ProtoBuf;
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// Data shown in the target panel. Both names are strings and are null in a default instance.
/// </summary>
public struct TargetUIInfo
{
    public long Id;
    public TypeTarget TypeTarget;
    public string TargetName;
    public long TargetIdAvatar;
    public long CurrentHp;
    public long MaxHp;
    public long Level;
    public string TypeNameEnemy;

    /// <summary>The monster's role in a party hunt (TanSat, Bom, Summon); nothing fills it yet, so None.</summary>
    public TypeMonsterGopPT TypeMonster;
}
