/*
 * Classifies enemies as long-backed values 0 to 7, with IdleEnemy being the zero default.
 */
using Cysharp.Threading.Tasks;
using DG.Tweening;
using Newtonsoft.Json;
using Spine;
using Spine.Unity;
using UnityEngine;

public enum TypeEnemy : long
{
    IdleEnemy = 0L,
    CommonEnemy = 1L,
    BossEnemy = 2L,
    WorldEnemy = 3L,
    EliteEnemy = 4L,
    LeaderEnemy = 5L,
    FlyEnemy = 6L,
    TaEnemy = 7L,
}
