/*
 * Bundles a load flag, player and click-manager references, a frame count and callbacks into one
 * value for an auto-farm check. The struct only holds the delegates; whoever fills it supplies
 * them, and the code that reads it decides when to call them.
 */
using System;
using Cysharp.Threading.Tasks;
using DG.Tweening;
using Newtonsoft.Json;
using ProtoBuf;
using Spine;
using Spine.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public struct Struct_CheckAutoFarm
{
    public bool LoadFinish;
    public MyPlayer MyPlayer;
    public OnClickManager OnClick;
    public Action SwitchEnemy;
    public Action CheckPk;
    public Action CallCdBtnUseHp;
    public long FixedFrame;
    public Func<bool> CheckAutoChangeMap;
    public Func<int, bool, bool, bool> ClickSkill;
    public Func<int, bool, bool> IsSkillOnCooldown;
}
