using System;
using DataResponsePB;
using UnityEngine;
using UnityEngine.Rendering;

/// <summary>
/// A live enemy in the map, the counterpart of Player and Pet; EnemyManager pools and holds them.
/// Its EnemyHandle (on the same object) moves, animates and kills it, reading its data from prop.
/// </summary>
public class Enemy : MonoBehaviour
{
    /// <summary>The enemy's data; EnemyHandle.Init reads its spawn point, path and skin.</summary>
    public EnemyProperties prop;

    [SerializeField] private EnemyHandle _handle;
    [SerializeField] private SortingGroup _sortingGroup;

    private EnemyManager _manager;

    public long IdInMap => prop.IdInMap;
    /// <summary>The enemy's type id (EnemyManager.GetEnemyByIdType compares it).</summary>
    public long Idx => prop.IdType;
    /// <summary>The spawn point id the server gave this enemy.</summary>
    public long ParentIdx { get; set; }
    public bool IsDead => _handle.IsDie();
    public bool IsBoss => prop.TypeEnemy == TypeEnemy.BossEnemy;
    /// <summary>The click target on this enemy's handle.</summary>
    public OnClickTarget OnClickTarget => _handle.OnClickTarget;

    /// <summary>Where this enemy's bullets are parented; set once on a fresh instance.</summary>
    public Transform BulletHolder { get; set; }
    public SortingGroup SortingGroup => _sortingGroup;

    public bool HasAttack { get; set; }
    public bool AttackInMap { get; set; }
    public bool AttackSkillInMap { get; set; }
    public bool IsOutSideBoundsMap { get; set; }
    /// <summary>Whether the enemy may be shown at all; Show/Hide only change what is drawn.</summary>
    public bool IsShow { get; set; }

    /// <summary>Raised with the target panel data and this enemy's id when it is selected.</summary>
    public event Action<TargetUIInfo, long> OnEnemySelected;

    public void SetMapEdges(Vector3 edge)
    {
        EnemyHandle.SetMapEdges(edge);
    }

    /// <summary>Takes the handle that plays this enemy's animations, before Init uses it.</summary>
    public void GenerateAnimation()
    {
        if (_handle == null)
            _handle = GetComponent<EnemyHandle>();
        if (_sortingGroup == null)
            _sortingGroup = GetComponent<SortingGroup>();
    }

    public void Init(EnemyProperties pp, EnemyManager manager)
    {
        prop = pp;
        _manager = manager;
        HasAttack = false;
        AttackInMap = false;
        AttackSkillInMap = false;
        IsOutSideBoundsMap = false;
        IsShow = true;
        _handle.Init(this);
        // The click target carries the target board's data; a tap on it selects this enemy.
        OnClickTarget._targetUIInfo = new TargetUIInfo { Id = pp.IdInMap, TypeTarget = TypeTarget.Enemy, TargetName = pp.EnemyName, CurrentHp = pp.HeathPointCur, MaxHp = pp.HeathPointMax, Level = pp.EnemyLevel };
        OnClickTarget.Init(() => OnEnemySelected?.Invoke(OnClickTarget._targetUIInfo, IdInMap), IdInMap);
    }

    public Vector3 GetPositon()
    {
        return _handle.transform.position;
    }

    /// <summary>Turns to the target and attacks; false when the enemy is already dead.</summary>
    public bool OnAttack(Transform posTarget)
    {
        if (IsDead)
            return false;
        _handle.HandleFlip(posTarget.position.x < GetPositon().x);
        _handle.HandleAttack();
        return true;
    }

    public bool OnAttackSkill(Transform posTarget, int idSkill)
    {
        if (IsDead)
            return false;
        _handle.HandleFlip(posTarget.position.x < GetPositon().x);
        _handle.HandleUseSkill(idSkill);
        return true;
    }

    public void OnHit()
    {
        _handle.HandleHit();
    }

    public void OnBeKnockback(Vector2 sourceWorldPos)
    {
        _handle.ApplyKnockback(sourceWorldPos);
    }

    public void OnStun(float timeCC)
    {
        _handle.HandleCCStun(timeCC);
    }

    /// <summary>Faces the local player.</summary>
    public void OnUpdateIsRight()
    {
        Transform player = GameManager.Instance.MyPlayerRef?.GetTransform();
        if (player != null)
            _handle.HandleFlip(player.position.x < GetPositon().x);
    }

    public void NormalChaseMove(PBEnemyTP pb)
    {
        _handle.EnemyChaseMove(pb);
    }

    public void Show()
    {
        _handle.ActiveVisual(true, IsBoss);
    }

    public void Hide()
    {
        _handle.ActiveVisual(false, IsBoss);
    }

    /// <summary>The enemy leaves the fight: nobody can select it any more.</summary>
    public void OnEnemyDie()
    {
        OnEnemySelected = null;
    }

    /// <summary>Plays the die animation.</summary>
    public void PlayDieHandle()
    {
        _handle.HandleDie(null);
    }

    /// <summary>Releases the visuals and returns the enemy to the pool.</summary>
    public void Remove()
    {
        _handle.Dispose();
    }

    private static readonly TextUpManager _resultTexts = new TextUpManager();

    /// <summary>The skill impacts now on this enemy (parented under it).</summary>
    public ImpactSkill[] ListImpact => GetComponentsInChildren<ImpactSkill>();

    /// <summary>The exp and gold the kill gives; this version's messages carry neither, so both stay 0.</summary>
    public long Exp { get; set; }
    public long Gold { get; set; }

    /// <summary>The enemy's cell on the map grid (EnemyManager.CheckEnemyShowSpineNear); nothing sets it in this version.</summary>
    public Vector2 MyPosOnGrid { get; set; }

    /// <summary>Shows the kill's exp over the enemy as a text-up; nothing when it is 0.</summary>
    public void SetUIResult(long exp, long gold)
    {
        if (exp > 0)
            _resultTexts.AddTextUp(GetPositon(), "+" + exp, EffectType.HIT_EXP, 0, TypeTarget.Enemy);
    }

    /// <summary>Takes a server snapshot of an enemy already on the map (EnemyManager.RenewEnemy).</summary>
    public void SetData(int idPos, int targetX, int targetY, int curX, int curY, int idSkin, int direction, long currentHp, long maxHp, float sizeSkill, int state)
    {
        ParentIdx = idPos;
        prop.IdPos = idPos;
        prop.PosMove = new System.Collections.Generic.List<Vector2> { new Vector2(targetX, targetY) };
        prop.SkinID = idSkin;
        prop.Direction = direction;
        prop.HeathPointCur = currentHp;
        prop.HeathPointMax = maxHp;
        prop.SizeSkill = sizeSkill;
        prop.State = state;
    }

    /// <summary>
    /// The full snapshot after creation or SetData (EnemyManager.RenewEnemy): the same position,
    /// skin and HP data; the kind, HP level, attack loads and crit flag have no place on this
    /// game's enemy and are not kept.
    /// </summary>
    public void UpdateData(long idInMap, TypeTarget type, long idPos, int enemyId, int targetX, int targetY, int curX, int curY, int lvCurrentHp, long hp, int normalAtkLoad, int skillLoad, bool alwaysCrit, int idSkin, int direction, long currentHp, long maxHp, float sizeSkill, int state, object extra, bool isNew)
    {
        prop.IdInMap = idInMap;
        SetData((int)idPos, targetX, targetY, curX, curY, idSkin, direction, currentHp, maxHp, sizeSkill, state);
    }
}
