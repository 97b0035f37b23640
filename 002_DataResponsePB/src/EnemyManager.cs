/*
 * Keeps the current map's Enemy objects in a list and maps server enemy messages onto them. A
 * monster table from AddEnemyInfoPb supplies name, HP, tier and skin when CreateEnemy builds an
 * enemy from a pooled or new prefab instance. RenewEnemy either creates an enemy or refreshes the
 * live one with the same map id, then pushes the full state through UpdateData. Attack, skill,
 * hit, knockback, stun and death messages go to the live enemy with the given map id. Death plays
 * its effects at once and drops the entry two seconds later through a coroutine on GameManager,
 * while CheckEnemyShowSpineNear handles visibility and removes enemies far from the player.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataResponsePB;
using ProtoBuf;
using Spine;
using Unity.Burst;
using Unity.Collections;
using Unity.Jobs;
using UnityEngine;

/// <summary>
/// A serializable record tying an enemy skin number to an asset path and a display size.
/// </summary>
[Serializable]
public class EnemyAsset
{
    public int SkinEnemy;            
    public string PathAsset;            
    public float Size;                  
}
public class EnemyManager : List<Enemy>
{
    private GameManager _parent;
    private Transform _enemyHolder;
    private int _tick;
    public const float delta_Time = 0.02f;// Lấy từ server
    private int _lastTick;
    /// <summary>
    /// The monster table, keyed by EnemyInfoPB.Id. The list overload of AddEnemyInfoPb creates it,
    /// so that overload must run before CreateEnemy or the single-row overload, since both read the
    /// table directly.
    /// </summary>
    private Dictionary<int, EnemyInfoPB> _dictEnemyInfo;
    #region
    private NativeArray<Vector2> startPositions;
    private NativeArray<Vector2> targetPositions;
    private NativeArray<bool> isMovingArray;
    private NativeArray<float> timeWaitArray;
    private NativeArray<float> tValues;
    private NativeArray<float> SpeedMove;
    private NativeArray<Vector2> resultPositions;
    private float tTime = 0f;
    private float tWait;
    private float speedMove;
    private bool isMove;
    private Vector2 start;
    private Vector2 end;
    public float duration;// Tổng thời gian
    #endregion
    /// <summary>The manager GameManager made last.</summary>
    public static EnemyManager Instance { get; private set; }
    /// <summary>Click targets of the live enemies that are not bosses (TypeEnemy.BossEnemy).</summary>
    public List<OnClickTarget> EnemyMonsterNonBoss => this.Where(e => !e.IsDead && !e.IsBoss).Select(e => e.OnClickTarget).ToList();
    /// <summary>Click targets of the live boss enemies.</summary>
    public List<OnClickTarget> EnemyBoss => this.Where(e => !e.IsDead && e.IsBoss).Select(e => e.OnClickTarget).ToList();

    /// <summary>
    /// Registers itself as Instance, so the latest manager replaces any earlier one. Every Enemy
    /// found under the holder goes back to the pool for CreateEnemy to reuse;
    /// GetComponentsInChildren without includeInactive only finds active ones.
    /// </summary>
    public EnemyManager(GameManager parent, Transform enemyHolder)
    {
        Instance = this;
        _parent = parent;
        _enemyHolder = enemyHolder;
        _tick = 0;
        _lastTick = GameManager.TIME_MAX_ENEMY_TICK_UPDATE;

        GameObject[] containerEnemy = _enemyHolder.GetComponentsInChildren<Enemy>().Select(obj => obj.gameObject).ToArray();
        JalnoVia.DesignPattern.PoolingObject objectPool = JalnoVia.DesignPattern.PoolingObject.Instance;

        for (int i = 0; i < containerEnemy.Length; i++)
        {
            objectPool.ReturnObject(containerEnemy[i].GetComponent<Enemy>());
        }
    }
    public void SetMapEdges(Vector3 edge)
    {
        for (int i = 0; i < this.Count; i++)
        {
            Enemy item = this[i];
            item.SetMapEdges(edge);
        }
    }
    /// <summary>
    /// True when a live enemy has this map id. Dead entries with the same id do not count, so an id
    /// can be reused while the old body waits for removal. Any live enemy whose Idx is 15 also
    /// makes it return true, whatever id is asked for.
    /// </summary>
    private bool CheckExists(long idInMap)
    {
        for (int i = 0; i < this.Count; i++)
        {
            Enemy item = this[i];
            if (item.IdInMap.Equals(idInMap))
            {
                if (!item.IsDead)
                    return true;
            }
            if (item.Idx == 15)
            {
                if (!item.IsDead)
                    return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Returns false and creates nothing when a live enemy already holds pp.IdInMap, or when
    /// pp.IdType has no row in the monster table. Otherwise the row overwrites the name, max HP,
    /// attack-speed scale, voice type, trap flag and skin on pp before Init reads them.
    /// </summary>
    public bool CreateEnemy(EnemyProperties pp)
    {
        if (CheckExists(pp.IdInMap))
            return false;
        EnemyInfoPB enemyInfo = _dictEnemyInfo.GetValueOrDefault((int)pp.IdType);
        if (enemyInfo == null)
            return false;
        pp.EnemyName = enemyInfo.Name;
        pp.HeathPointMax = enemyInfo.Hp;
        pp.ScaleSpeedAttack = enemyInfo.PercentScaleSpeedAtk;
        pp.VoiceType = enemyInfo.VoiceType;
        pp.Trap = enemyInfo.IsTrap;
        pp.SkinID = enemyInfo.spinId;
        // AddLV runs once per tier level, so a row with Tier 3 raises pp three times and Tier 0
        // leaves it unchanged.
        for (int i = 0; i < enemyInfo.Tier; i++)
        {
            pp.AddLV();
        }
        if (pp.IdType == 15)
        {
            Debug.Log("Tạo Mimic");
        }
        // Each server effect in ImpactInfo is fed back through AddImpactInfo on the same
        // properties object.
        if (pp.ImpactInfo != null)
            foreach (HieuUngPB item in pp.ImpactInfo)
            {
                pp.AddImpactInfo(item);
            }
        // Voice type 2 marks a boss entrance: a one-shot sting plays, then the background track is
        // replaced by the looping boss battle music.
        if (pp.VoiceType == 2)
        {
            Debug.Log("sound Boss");
            AudioManager.Instance.Play1Time(AudioManager.Instance.GetSoundFx("Boss_Entrance"));
            AudioManager.Instance.BgMusic.clip = AudioManager.Instance.GetSoundFx("Boss_Battle");
            AudioManager.Instance.BgMusic.loop = true;
            AudioManager.Instance.BgMusic.Play();
        }
        GameObject pooled = JalnoVia.DesignPattern.PoolingObject.Instance.GetObject("Enemy");
        Enemy enemy;
        // A pooled instance is reparented with worldPositionStays false, so its local transform is
        // kept under the holder. Only a freshly instantiated enemy gets BulletHolder assigned
        // here.
        if (pooled != null)
        {
            Debug.Log("XRYA");
            enemy = pooled.GetComponent<Enemy>();
            enemy.transform.SetParent(_enemyHolder.transform, false);
        }
        else
        {
            Debug.Log("XD");
            enemy = UnityEngine.Object.Instantiate(_parent.EnemyPrefab, _enemyHolder.transform);
            enemy.BulletHolder = _parent.BulletHolder;
        }
        // Activation and animation setup come before Init. The enemy joins the list and the
        // selection event only after Init has given it its data.
        enemy.gameObject.SetActive(true);
        enemy.GenerateAnimation();
        enemy.Init(pp, this);
        this.Add(enemy);
        enemy.OnEnemySelected += OnEnemySelected;
        return true;
    }

    /// <summary>
    /// Applies one server snapshot of an enemy. A map id with no live enemy goes through
    /// CreateEnemy, and a live one is refreshed with SetData. If CreateEnemy refuses, for example
    /// for an unknown type, enemy stays null and no state is applied.
    /// </summary>
    public void RenewEnemy(EnemyDataPB pb)
    {
        int numberEnemyCurrent = GameManager.NumberEnemy;
        if (_enemyHolder == null)
            return;
        bool isNewPlayer = false;
        if (GameManager.NumberEnemy != 0 && numberEnemyCurrent == 0)
        {
            isNewPlayer = true;
        }
        Enemy enemy = null;
        if (CheckExists(pb.idInMap) == false)
        {
            if (CreateEnemy(new EnemyProperties(GameManager.Instance.GetMyId(),
                                               pb.idInMap,
                                               pb.IdPos,
                                               (int)pb.PosTarget.Cx,
                                               (int)pb.PosTarget.Cy,
                                               pb.Cx,
                                               pb.Cy,
                                               pb.enemyId,
                                               pb.IdSkin,
                                               pb.Direction,
                                               pb.currentHP,
                                               pb.maxHp,
                                               pb.SizeSkill,
                                               pb.State,
                                               pb.mapHieuUngs,
                                               pb.Tp)) == true)
            {
                enemy = GetEnemyByIdInMap(pb.idInMap);
                enemy.ParentIdx = pb.IdPos;
            }
        }
        else
        {
            enemy = GetEnemyByIdInMap(pb.idInMap);
            enemy?.SetData((int)pb.IdPos, (int)pb.PosTarget.Cx, (int)pb.PosTarget.Cy, pb.Cx, pb.Cy, pb.IdSkin, pb.Direction, pb.currentHP, pb.maxHp, pb.SizeSkill, pb.State);
        }
        Debug.Log("pb.Tp:" + pb.Tp);
        // A Tp record plays a projectile from the enemy to the player whose id is Tp.Target, plus
        // a marker parented to that player. Each part shows only if its pool has an inactive
        // instance right now, and both are disabled after 0.5 seconds. A null enemy returns here.
        if (pb.Tp != null)
        {

            if (enemy == null)
                return;
            Debug.Log("hieu ung tp0000");
            GameObject obj = LoadPrefab.Instance.Load<GameObject>("VisualFxNetWork/VFX_anly_01_Tah_Orb");
            GameObject objTarget = LoadPrefab.Instance.Load<GameObject>("VisualFxNetWork/VFX_Thea_9_Final/Thea01_Target");
            if (obj != null && objTarget != null)
            {
                ObjectPool<ShootingFullHPVFX> objectPool = JalnoVia.DesignPattern.PoolingObject.Instance.GetPool<ShootingFullHPVFX>(obj.GetComponent<ShootingFullHPVFX>(), _parent.BulletHolder.transform, "ShootingFullHPVFX");
                ObjectPool<DataTarget> objectPool1 = JalnoVia.DesignPattern.PoolingObject.Instance.GetPool<DataTarget>(objTarget.GetComponent<DataTarget>(), GameManager.Instance.POOL_TRANSFROM_AVATAR.transform, "TargetVfx");
                Transform target = GameManager.Instance.PlayerManager.GetTransformPlayer((int)pb.Tp.Target);
                Vector3 pos = target.position;
                Debug.Log("hieu ung tp" + pos + "avg" + enemy.GetPositon());
                if (objectPool.CountInactive > 0)
                {
                    ShootingFullHPVFX skill = objectPool.Get();
                    skill.Init(enemy.GetPositon(), pos, 0.4f);
                    skill.DisableEffectOfTime(0.5f);
                }
                if (objectPool1.CountInactive > 0)
                {
                    DataTarget skill = objectPool1.Get();
                    skill.Init();
                    skill.DisableEffectOfTime(0.5f);
                    skill.transform.position = pos;
                    skill.transform.parent = target;
                }
            }
        }
        // UpdateData gets the whole snapshot again, even right after creation. A missing Skill
        // gives a skill load of 100, and only an IsOutsideMap of exactly 1 counts as outside the
        // map.
        if (enemy != null)
        {
            enemy.ParentIdx = pb.IdPos;
            enemy.UpdateData(pb.idInMap, TypeTarget.Enemy, pb.IdPos, pb.enemyId, (int)pb.PosTarget.Cx, (int)pb.PosTarget.Cy, pb.Cx, pb.Cy, pb.LvCurrenHp, pb.currentHP, pb.NormalAtk.Load, pb.Skill != null ? pb.Skill.Load : 100, pb.AlwaysCrit, pb.IdSkin, pb.Direction, pb.currentHP, pb.maxHp, pb.SizeSkill, pb.State, null, false);
            enemy.IsOutSideBoundsMap = pb.IsOutsideMap == 1;
        }
    }
    /// <summary>
    /// Linear search on Idx that includes dead enemies; returns the first match or null.
    /// </summary>
    public Enemy GetEnemyByIdType(long idType)
    {
        for (int i = 0, cnt = this.Count; i < cnt; i++)
        {
            Enemy item = this[i];
            if (item.Idx.Equals(idType))
                return item;
        }
        return null;
    }
    /// <summary>
    /// Returns the first live enemy with this map id, or null. Dead entries still waiting for their
    /// removal coroutine are skipped, so an enemy recreated under a reused id is found instead.
    /// </summary>
    public Enemy GetEnemyByIdInMap(long idInMap)
    {
        Enemy result = default;
        for (int i = 0, cnt = Count; i < cnt; i++)
        {
            Enemy item = this[i];
            if (item.IsDead == false)
            {
                if (item.IdInMap.Equals(idInMap))
                {
                    result = item;
                    break;
                }
            }
        }
        return result;
    }
    /// <summary>The target-board data of the live enemy with this id (default if none).</summary>
    public TargetUIInfo GetForTarget(int idInMap)
    {
        Enemy enemy = GetEnemyByIdInMap(idInMap);
        return enemy != null && enemy.OnClickTarget != null ? enemy.OnClickTarget._targetUIInfo : default;
    }
    /// <summary>
    /// Replaces the whole table. When the list holds duplicate ids, the first one is kept and the
    /// later ones are dropped.
    /// </summary>
    public void AddEnemyInfoPb(List<EnemyInfoPB> infoEnemysListEnemies)
    {
        _dictEnemyInfo = new Dictionary<int, EnemyInfoPB>();
        int cnt = infoEnemysListEnemies.Count;
        for (int i = 0; i < cnt; i++)
        {
            EnemyInfoPB item = infoEnemysListEnemies[i];
            if (_dictEnemyInfo.ContainsKey(item.Id) == false)
                _dictEnemyInfo.Add(item.Id, item);
        }
    }
    /// <summary>
    /// Adds or overwrites one row, so the latest message for an id wins, unlike in the list
    /// overload.
    /// </summary>
    public void AddEnemyInfoPb(EnemyInfoPB enemyInfoPB)
    {
        if (_dictEnemyInfo.ContainsKey(enemyInfoPB.Id))
        {
            _dictEnemyInfo[enemyInfoPB.Id] = enemyInfoPB;
        }
        else
        {
            _dictEnemyInfo.Add(enemyInfoPB.Id, enemyInfoPB);
        }
    }
    public void RemoveEnemy(long idInMap)
    {
        // Removes every entry with this id, dead or alive.
        RemoveAll(item => item.IdInMap == idInMap);
    }
    /// <summary>
    /// GameManager's TargetEnemy becomes null if no live enemy has this id.
    /// </summary>
    public void OnEnemySelected(TargetUIInfo data, long idInmap)
    {
        _parent.OnClickSelectTarget(data, idInmap);
        _parent.TargetEnemy = GetEnemyByIdInMap(idInmap);
    }
    /// <summary>
    /// The id argument is ignored: the target board is closed and the target cleared whatever is
    /// passed.
    /// </summary>
    public void OffEnemySelected(long idInMap = 0)
    {
        UiManager.Instance.OffTargetInfo();
        _parent.TargetEnemy = null;
    }
    private void CreateBulletEnemy(Enemy enemy)
    {
    }
    /// <summary>
    /// TurnEnemy is set even when no live enemy matches. Sorting order 2 draws the attacker above
    /// the others. A refused attack clears AttackInMap but leaves HasAttack as it was.
    /// </summary>
    public void HandleAttack(int idInMap, Transform posTarget)
    {
        Enemy enemy = GetEnemyByIdInMap(idInMap);
        GameManager.TurnEnemy = true;
        if (enemy != null)
        {
            enemy.SortingGroup.sortingOrder = 2;
            bool canAttack = enemy.OnAttack(posTarget);
            if (canAttack == true)
            {
                enemy.HasAttack = true;
                enemy.AttackInMap = true;
            }
            else
            {
                enemy.AttackInMap = false;
            }
        }
    }
    /// <summary>
    /// Same flow as HandleAttack, except that a refused skill leaves both AttackSkillInMap and
    /// HasAttack untouched.
    /// </summary>
    public void HandleUseSkill(int idInMap, Transform posTarget, int idSkill)
    {
        Enemy enemy = GetEnemyByIdInMap(idInMap);
        GameManager.TurnEnemy = true;
        if (enemy != null)
        {
            enemy.SortingGroup.sortingOrder = 2;
            bool canAttack = enemy.OnAttackSkill(posTarget, idSkill);
            if (canAttack)
            {
                enemy.AttackSkillInMap = canAttack;
                enemy.HasAttack = true;
            }
        }
    }
    // Return true nếu quái đã chết trước đó
    public bool HandleEnemeDie(int idInMap)
    {
        // ListImpact is read before OnEnemyDie, and its effects are detached with this map id.
        // Boss and normal deaths differ only in which death sound plays and whether it plays
        // before or after the die animation. Both return false and keep the entry in the list for
        // 2 more seconds.
        Enemy enemy = GetEnemyByIdInMap(idInMap);
        if (enemy != null)
        {
            var listImpact = enemy.ListImpact;
            enemy.SetUIResult(enemy.Exp, enemy.Gold);
            RemoveAllImpact(listImpact, idInMap);
            enemy.OnEnemyDie();
            if (enemy.IsBoss == true)
            {
                AudioManager.Instance.Play1Time(AudioManager.Instance.GetSoundFx("Boss_Death"));

                enemy.PlayDieHandle();
                _parent.StartCoroutine(Cor_HandleRemoveEnemy(idInMap, 2f));
                return false;
            }
            enemy.PlayDieHandle();
            _parent.StartCoroutine(Cor_HandleRemoveEnemy(idInMap, 2f));
            AudioManager.Instance.Play1Time(AudioManager.Instance.GetSoundFx("Monster_Death"));
            return false;
        }
        return true;
    }

    /// <summary>
    /// Waits while the die animation plays, then returns the dead enemy to the pool and drops it
    /// from the list.
    /// </summary>
    private System.Collections.IEnumerator Cor_HandleRemoveEnemy(long idInMap, float delay)
    {
        yield return new WaitForSeconds(delay);
        // Find is used instead of GetEnemyByIdInMap because it also matches dead entries. Remove
        // runs on the first match, then every entry with this id is dropped from the list.
        Enemy enemy = Find(item => item.IdInMap == idInMap);
        enemy?.Remove();
        RemoveEnemy(idInMap);
    }

    /// <summary>
    /// Null slots in the impact array are skipped, and each other impact gets the dying enemy's map
    /// id.
    /// </summary>
    private void RemoveAllImpact(ImpactSkill[] listImpact, int idInMap)
    {
        int cnt = listImpact.Length;
        for (int i = 0; i < cnt; i++)
        {
            ImpactSkill item = listImpact[i];
            if(item != null)
                item.OnDestroyedByCallback(idInMap);
        }
    }
    public void HandleEnemyHit(int idInMap)
    {
        Enemy enemy = GetEnemyByIdInMap(idInMap);
        enemy?.OnHit();
    }
    public void HandleEnemyKnockback(int idInMap, Vector2 sourceWorldPos)
    {
        Enemy enemy = GetEnemyByIdInMap(idInMap);
        enemy?.OnBeKnockback(sourceWorldPos);
    }
    /// <summary>
    /// When GameManager reports a facing change, every enemy recomputes its facing.
    /// </summary>
    public void CheckEnemyShowSpineNear()
    {
        if (_parent.IsChangeDirectionItem == true)
        {
            for (int i = 0, cnt = Count; i < cnt; i++)
            {
                Enemy enemy = this[i];
                enemy.OnUpdateIsRight();
            }
        }
        Vector2 posPlayerOnGrid = _parent.MyPosOnGrid;
        bool isChangePlayerPos = _parent.IsChangePlayerOnGrid;
        // Visibility is rechecked only when the player has changed grid cell, and only for enemies
        // whose IsShow is true. An enemy is shown inside the 3 by 3 cells around the player. Enemy
        // at (5,5) with the player at (6,4) gives deltas 1 and 1, so it is shown; with the player
        // at (7,4), deltaX is 2 and it is hidden.
        if (isChangePlayerPos == true)
        {
            int cnt = Count;
            // Hide spine by player pos
            for (int i = 0; i < cnt; i++)
            {
                Enemy enemy = this[i];
                if (enemy.IsShow)
                {
                    Vector2 enemyGridPos = enemy.MyPosOnGrid;
                    float deltaX = Mathf.Abs(enemyGridPos.x - posPlayerOnGrid.x);
                    float deltaY = Mathf.Abs(enemyGridPos.y - posPlayerOnGrid.y);
                    if (deltaX <= 1 && deltaY <= 1)
                        enemy.Show();
                    else
                        enemy.Hide();
                }
            }
        }

        // Auto destroy enemy if move far
        List<long> listIdDelete = new List<long>();
        // Enemies 40 world units or more from the player are destroyed outright, not pooled. Their
        // ids are collected and removed after the loop, since RemoveAll inside the indexed loop
        // would shift entries under the cached count.
        int count = Count;
        for (int i = 0; i < count; i++)
        {
            Enemy enemy = this[i];
            float disFromTarget = Vector2.Distance(enemy.transform.position, _parent.MyPlayerObject.transform.position);
            if (disFromTarget >= 40)
            {
                enemy.OnEnemyDie();
                UnityEngine.Object.Destroy(enemy.gameObject);
                listIdDelete.Add(enemy.IdInMap);
            }
        }
        int cntDelete = listIdDelete.Count;
        for (int i = 0; i < cntDelete; i++)
        {
            long e = listIdDelete[i];
            RemoveEnemy(e);
        }
    }
    public float EnemyTpToTarget(PBEnemyTP pb)
    {
        return 1f;
    }
    /// <summary>
    /// Nothing happens unless CheckExists accepts pb.enemyId, which is used here as a map id.
    /// </summary>
    public void EnemyChaseMove(PBEnemyTP pb)
    {
        if (!CheckExists(pb.enemyId))
            return;
        Enemy enemy = this.GetEnemyByIdInMap(pb.enemyId);
        enemy.NormalChaseMove(pb);

    }
    public void HandleStunEnemy(int idInMap, float timeCC)
    {
        Enemy enemy = GetEnemyByIdInMap(idInMap);
        enemy?.OnStun(timeCC);
    }
    /// <summary>
    /// Remove runs on every entry first. The ids are then removed in a second pass, so the list is
    /// not changed while it is being indexed.
    /// </summary>
    public void RemoveAllEnemy()
    {
        List<long> listIds = new List<long>();
        int cnt = this.Count;
        for (int i = 0; i < cnt; i++)
        {
            Enemy item = this[i];
            item.Remove();
            listIds.Add(item.IdInMap);
        }
        foreach (var id in listIds)
        {
            RemoveEnemy(id);
        }
    }
    public Transform GetTransformEnemy(long idInMap)
    {
        Enemy enemy = GetEnemyByIdInMap(idInMap);
        return enemy?.transform;
    }
    /// <summary>
    /// A per-index movement step for Unity's job system, compiled with Burst. Each index owns one
    /// slot in every array, so all the arrays must share one length.
    /// </summary>
    [BurstCompile]
    public struct MoveJob : IJobParallelFor
    {
        public NativeArray<Vector2> startPositions;
        public NativeArray<Vector2> targetPositions;
        public NativeArray<bool> isMove;
        public NativeArray<float> tValues;
        public NativeArray<float> waitTime;
        public NativeArray<float> SpeedMove;
        public NativeArray<Vector2> resultPositions;

        public void Execute(int index)
        {

            // An index stays still while isMove is false. While tValue is below waitTime it only
            // advances by delta_Time: with waitTime 0.1, roughly five steps of 0.02 pass before
            // movement starts.
            if (!isMove[index])
            {
                return;
            }
            if (tValues[index] < waitTime[index])
            {
                tValues[index] += delta_Time;
                return;
            }


            // easedT is tValue unchanged, so the motion is a plain linear lerp. Mathf.Lerp clamps
            // t to 0..1, so once tValue passes 1 the result is the target itself, and the 0.10
            // distance check then stops the index.
            Vector2 start = startPositions[index];
            Vector2 target = targetPositions[index];
            float tValue = tValues[index];
            float easedT = tValue;
            float lerpedX = Mathf.Lerp(start.x, target.x, easedT);
            float lerpedY = Mathf.Lerp(start.y, target.y, easedT);
            resultPositions[index] = new Vector2(lerpedX, lerpedY);
            float distanceToTarget = Vector2.Distance(resultPositions[index], target);

            if (distanceToTarget <= 0.10f)
            {
                isMove[index] = false;
                return;
            }

            // Each moving step adds delta_Time plus waitTime. From tValue 0.1 with waitTime 0.1,
            // the next value is 0.22.
            float newTValue = tValue + delta_Time + waitTime[index];
            tValues[index] = newTValue;
        }
    }

    /// <summary>The monster table (AddEnemyInfoPb) as a list; empty before it arrives.</summary>
    public List<EnemyInfoPB> GetEnemyInfos()
    {
        return _dictEnemyInfo == null ? new List<EnemyInfoPB>() : new List<EnemyInfoPB>(_dictEnemyInfo.Values);
    }
}
