/*
 * Links a player's server data (PlayerProperties) to its scene object. The constructor only stores
 * references; InitVisual must run afterwards to instantiate the prefab, wire up PlayerHandler and
 * PlayerVisual, and fill the click target. Server updates pass through here: waypoints and idle
 * positions go to the handler, HP changes go to the properties, the click board and
 * OnClickManager, and death, rebirth and flags go to the properties. Before InitVisual, calls that
 * need the handler, such as HandlePoints, HandleIdle, CheckMove and GetTransform, do nothing or
 * return false or null.
 */
using System;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using DG.Tweening;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TMPro;
using Unity.Mathematics;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class Player
{
    public enum FacingUpdateSource
    {
        Unknown = 0,
        NetworkState = 1,
        LocalInput = 2,
        AttackEvent = 3,
        DashOrLunge = 4,
    }

    /// <summary>
    /// Static, so a single switch covers every Player instance.
    /// </summary>
    public static bool DebugFacingLogs;

    protected PlayerProperties _PlayerProperties;
    protected PlayerHandler _PlayerHandler;
    protected PlayerVisual _PlayerVisual;

    protected event Action<Struct_OnPlayerAttacked> _PlayerAttacked;
    protected Dictionary<int, int> cooldownFrame;
    protected PlayerManager _Parent;
    public bool TrangTraiKhongTheTanCong = false;

    public PlayerProperties GetProperties()
    {
        return _PlayerProperties;
    }

    /// <summary>
    /// Read live from the properties, so it reflects ChangeHpMax as soon as that is called.
    /// </summary>
    public long MaxHp
    {
        get
        {
            return _PlayerProperties.HeathPointMax;
        }
    }

    /// <summary>
    /// Read live from the properties, so it reflects ChangeHpCurrent and the zero set by HandleDie.
    /// </summary>
    public long CurHp
    {
        get
        {
            return _PlayerProperties.HeathPointCur;
        }
    }

    private int _numberIndex = 0;

    public bool IsDie { get; protected set; }

    /// <summary>
    /// Holds the player's data; its scene object is made by InitVisual.
    /// </summary>
    public Player(PlayerManager parent, PlayerProperties pp, Transform holder, int numberIndex)
    { 
        // The constructor does not use the holder argument; InitVisual takes its own holder.
        _Parent = parent;
        _PlayerProperties = pp;
        _numberIndex = numberIndex;
        cooldownFrame = new Dictionary<int, int>();
    }

    public long GetPlayerID()
    {
        return _PlayerProperties.PlayerID;
    }

    /// <summary>Whether the player is flying up (nothing sets it yet); PlayerHandler clears it after a fly-up step.</summary>
    public bool isUp;

    public int HeType
    {
        get { return _PlayerProperties.HeType; }
    }

    /// <summary>
    /// Makes the player's scene object from the player prefab under the holder, at its spawn
    /// position, kept inside the map's edges.
    /// </summary>
    public virtual void InitVisual(Transform holder, Vector3 edge)
    {
        // The clone is parented to the holder first, and then its world position is set to the
        // spawn point.
        GameObject obj = UnityEngine.Object.Instantiate(LoadPrefab.Instance.Load<GameObject>(StringConfig.Prefab_Player), holder);
        obj.transform.position = _PlayerProperties.PosSpawn;
        // Storing the object on the properties lets code that only holds the PlayerProperties
        // reach the scene object.
        _PlayerProperties.objGamePlayer = obj;
        // Must run before InitPlayerVisual, which looks for PlayerVisual under the handler's
        // object, and before SetCheckEdge, which is called on the handler.
        InitPlayerHandler(obj);
        InitPlayerVisual();
        _PlayerHandler.SetCheckEdge(edge);
        // The player's click target carries its board data; a tap on it selects the player.
        OnClickTarget click = GetOnClickTarget();
        // HP and level are copied here once. Later, ChangeHpCurrent keeps CurrentHp in step, while
        // ChangeHpMax does not touch this copy's MaxHp.
        click._targetUIInfo = new TargetUIInfo { Id = GetPlayerID(), TypeTarget = TypeTarget.Player, TargetName = _PlayerProperties.PlayerName, CurrentHp = _PlayerProperties.HeathPointCur, MaxHp = _PlayerProperties.HeathPointMax, Level = _PlayerProperties.PlayerLevel };
        // Registers OnPlayerSelected against this player's id, so a tap goes through
        // GameManager.OnClickSelectTarget.
        click.Init(OnPlayerSelected, GetPlayerID());
    }

    protected virtual void InitPlayerVisual()
    {
        // GetComponentInChildren also checks the handler's own object, but by default skips
        // inactive children.
        _PlayerVisual = _PlayerHandler.GetComponentInChildren<PlayerVisual>();
        _PlayerVisual.Init(this);
    }

    protected virtual void DisposePlayerVisual()
    {
    }


    #region Init PlayerHandler
    protected virtual void InitPlayerHandler(GameObject obj)
    {
        _PlayerHandler = obj.GetComponent<PlayerHandler>();
        _PlayerHandler.Init(this);
    }
    #endregion

    public void ChangeHpCurrent(long newValue)
    {
        _PlayerProperties.HeathPointCur = newValue;
        // The board data of a player shown in the map follows its HP.
        OnClickTarget click = GetOnClickTarget();
        // Before InitVisual there is no click target, so only the properties and OnClickManager
        // are updated.
        if (click != null)
        {
            click._targetUIInfo.CurrentHp = newValue;
        }
        // OnClickManager is told in every case, whether or not this player has a scene object yet.
        OnClickManager.Instance.WhenChangeHpCurOnePlayer(GetPlayerID(), newValue);
    }

    public void ChangeHpMax(long newValue)
    {
        _PlayerProperties.HeathPointMax = newValue;
        OnClickManager.Instance.WhenChangeHpMaxOnePlayer(GetPlayerID(), newValue);
    }

    public void ChangeColorDisplayName(TypeDisplayName type)
    {
    }

    #region Handle Point
    public void AddSubPlayerAttack(Action<Struct_OnPlayerAttacked> callback)
    {
    }

    public void RemoveSubPlayerAttack(Action<Struct_OnPlayerAttacked> callback)
    {
    }

    public void CallSubPlayerAttack(Struct_OnPlayerAttacked data)
    {
    }
    #endregion

    #region Init
    public virtual void Init(params object[] data)
    {
    }

    public virtual void Dispose()
    {
        if (_PlayerHandler != null)
        {
            _PlayerHandler.Dispose();
        }
    }

    #endregion
    /// <summary>The server's waypoints for this player: it walks to the last one.</summary>
    public void HandlePoints(List<ToTarget> listToTargets)
    {
        // Only the last waypoint is used. For points A, B, C, the handler auto-moves straight to
        // C. An empty list does nothing.
        if (_PlayerHandler != null && listToTargets.Count > 0)
        {
            _PlayerHandler.HandleAutoMove(listToTargets[listToTargets.Count - 1]);
        }
    }
    public void HandleIdle(Vector2 pos, int state)
    {
        // Does nothing until InitPlayerHandler has set the handler.
        _PlayerHandler?.HandleIdle(pos, state);
    }

    #region InPut
    public void HandleInput(int state)
    {
    }

    public void TakeawayPlayerControl()
    {
    }

    public void ReturnPlayerControl()
    {
    }

    public void CancelAutoMoveChase()
    {
    }
    #endregion

    #region hitstop hoac chuyen client

    public async void FreezeControl(float duration)
    {
    }
    #endregion

    #region Buff
    public void OnPlayerSelected()
    {
        // Looks up the click target on each tap rather than caching it, so it reads the board data
        // as last updated by ChangeHpCurrent.
        GameManager.Instance.OnClickSelectTarget(GetOnClickTarget()._targetUIInfo, GetPlayerID());
    }

    public void OffSelected()
    {
    }
    #endregion

    /// <summary>The player's scene object (its handler's); null until InitVisual made it.</summary>
    public Transform GetTransform()
    {
        // Unity overloads != for components, so a destroyed handler also yields null here.
        return _PlayerHandler != null ? _PlayerHandler.transform : null;
    }

    #region Skill FX
    public void PrepareSkillFxCast(Transform target, int idSkill, int heType, int indexSkill)
    {
    }

    public void PrepareSkillLv15Impacts(Transform target, int idSkill)
    {
    }

    public void PrepareSkillLv20Impacts(Transform target, int idSkill)
    {
    }

    public Transform GetVisualTransform()
    {
        return null;
    }

    public Transform GetTransformTitle()
    {
        return null;
    }

    public void FlipVisual(bool left)
    {
    }
    public void FlipVisual(bool left, FacingUpdateSource source, Vector2? targetPos, string attackState, bool? netFacingLeft)
    {
    }

    public bool IsVisualFacingLeft()
    {
        return false;
    }

    public bool IsComboResetWindowActive
    {
        get
        {
            return false;
        }
    }
    #endregion

    #region Handle Die
    public virtual void HandleDie()
    {
        IsDie = true;
        // Writes the property directly instead of calling ChangeHpCurrent, so neither the click
        // board nor OnClickManager hears of the zero.
        _PlayerProperties.HeathPointCur = 0;
    }

    public void HandlePlayerHitAnim()
    {
    }
    #endregion

    #region Handle reborn
    public virtual void HandleReborn()
    {
        // Only the flag is cleared. HP stays at the zero set by HandleDie until a later
        // ChangeHpCurrent.
        IsDie = false;
    }
    #endregion




    #region DashSkill
    private void JumpToTarget(Vector2 target, int duration, UnityAction callbackStart, UnityAction callbackEnd)
    {
    }

    public virtual void JumpToTargetCurrent(int duration, UnityAction callbackStart, UnityAction callbackEnd)
    {
    }

    public void JumpTeleport(Vector2 posTarget)
    {
    }

    public void JumpTeleport_Instance()
    {
    }

    public void JumpTeleport_Instance_Broly()
    {
    }
    #endregion

    public void SetSkin(int skinId)
    {
    }

    public void UpdateEquipVisual(int idKiem, int idAo, int idCaiTrang = 0)
    {
    }

    public void UpdateHeFx(int heType, long level)
    {
    }

    public virtual void ResetUsingSkill()
    {
    }

    public void SetSkinFly(int skinId)
    {
    }

    public void SetFlag(int pbKey, bool activeFlag = true)
    {
        // With activeFlag false, the key is ignored and 0 is stored. For example, SetFlag(5)
        // stores 5, SetFlag(5, false) stores 0, and GetIdFlag then returns that value.
        _PlayerProperties.FlagID = activeFlag ? pbKey : 0;
    }
    #region Chức năng phần Client, không phải Logic chính của nhân vật

    public void HandleChatKhuVuc(string pbContent)
    {
    }

    #endregion

    #region Player Self only
    /// <summary>
    /// Once the own player stands still, the handler sends where it stopped (POSITION_IDLE).
    /// </summary>
    public void UpdatePlayerHandleLogic()
    {
        // Unity's Vector2 == compares with a small tolerance, so near-zero drift also counts as
        // standing still. Each call made while the player is still triggers SendPositionStatic
        // again.
        if (_PlayerHandler != null && _PlayerHandler.Velocity == Vector2.zero)
        {
            _PlayerHandler.SendPositionStatic();
        }
    }
    #endregion

    #region Check Action
    public bool CheckMove()
    {
        // Returns false when there is no handler, that is, before InitVisual or for a player whose
        // handler was never set.
        return _PlayerHandler != null && _PlayerHandler.CheckMove();
    }

    public bool IsAutoChasing
    {
        get
        {
            return false;
        }
    }

    public bool IsNormalAttackLerpActive
    {
        get
        {
            return false;
        }
    }

    public bool IsNormalAttackAnimPlaying
    {
        get
        {
            return false;
        }
    }
    #endregion


    public void HandleShowNameGuild(string pbNameGuild)
    {
    }

    public void HandleShowDanhHieu(int i)
    {
    }

    public void HandleShowAura(int i)
    {
    }

    public void HandleShowBangTen(int i)
    {
    }

    public int GetIdFlag()
    {
        return _PlayerProperties.FlagID;
    }
    public void ShowBieuTuongGiaToc(bool arg0)
    {
    }

    public void ShowBangten(bool arg0)
    {
    }

    public void ShowAura(bool arg0)
    {
    }

    public void ShowDanhHieu(bool arg0)
    {
    }

    public void ChangeSpeed(float ratio)
    {
    }

    public void UpdateFlagGuild(int pbKey)
    {
        // Stores the key on the properties only; nothing here redraws the guild flag.
        _PlayerProperties.FlagIdGuild = pbKey;
    }

    public void UpdateSaoDenUi(int pbKey)
    {
    }

    public void UpdateCooldownDanhThuong(int cooldown)
    {
        // Stores the value on the properties only; whatever reads CooldownAtkBasic picks it up
        // there.
        _PlayerProperties.CooldownAtkBasic = cooldown;
    }

    public void UpdateColorDisplayName()
    {
    }

    public void HandleTeleport(Vector2 pos)
    {
    }

    public OnClickTarget GetOnClickTarget()
    {
        // includeInactive is true, so a hidden click target is still found. The result is null
        // only when there is no handler or no OnClickTarget under it.
        return _PlayerHandler != null ? _PlayerHandler.GetComponentInChildren<OnClickTarget>(true) : null;
    }

    public Vector2 GetPosBullet()
    {
        return default(Vector2);
    }

    public void PlayerDoiTen(string pbValue)
    {
    }

    public void SetTrangThaiKhongTheTanCong(bool b)
    {
    }

    public void IEffect_Troi_UnActiveEffect()
    {
    }

    public void IEffect_Fusion_ActiveEffect(int typeCharacter)
    {
    }

    private void RefreshPlayerState()
    {
    }
}
