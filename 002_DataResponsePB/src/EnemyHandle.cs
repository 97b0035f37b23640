using System;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using DataResponsePB;
using DG.Tweening;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Events;
using Random = UnityEngine.Random;

public class EnemyHandle : MonoBehaviour, IObject, IEffect_Troi, IEffect
{
    protected Enemy _parent;

    [SerializeField] protected OnClickTarget _onClickTarget;
    /// <summary>The click target of this enemy (EnemyManager lists them for OnClickManager).</summary>
    public OnClickTarget OnClickTarget => _onClickTarget;
    protected List<Vector2> _posMove;
    protected bool _isEnemyIdle; 
    protected int _indexPos;
    protected bool _isDie;
    [SerializeField] protected EnemyVisual _visual;
    protected Transform _transform;
    [SerializeField] [Header("Collider"), Tooltip("Collider dùng cho cả va chạm dame +CC và bắt click chuột.")]
    protected Collider2D _col;
    public float moveTime;
    public float waitTime;
    public float duration;
    protected Vector2 startPos;
    protected Vector2 targetPos;
    protected bool isMoving;
    protected float ratioStep;

    [Header("Move Speed Fix")] 
    [SerializeField] protected float moveSpeed = 2f;      // m/s - fixed movement speed
    [SerializeField] protected float reachDistance = 0.05f; // m - distance to consider "arrived"
    [SerializeField] protected float idleWaitAfterMove = 2f; // s waiting after reaching point
    [SerializeField] protected float stopWalkDistance = 3f;  // m - stop walking within this range of player

    private const int RockPlatformSkinId = 200;

    /// <summary>
    /// Designer-configurable knockback when a player hits an enemy.
    /// Pushes the enemy AWAY from the hit source by knockbackDistance,
    /// moving at knockbackSpeed. See ApplyKnockback() for semantics.
    /// </summary>
    [Header("Knockback")]
    [SerializeField] private float knockbackDistance        = 0.6f;
    [SerializeField] private float knockbackSpeed           = 5f;
    [SerializeField] private float maxKnockbackFromSpawn    = 2f;
    /// <summary>
    /// Multiplier applied to knockbackDistance for static enemies
    /// (rock platforms / boss training dummies). A value &lt; 1 makes
    /// the push feel lighter.
    /// </summary>
    [SerializeField] private float staticKnockbackMultiplier = 0.5f;

    /// <summary>
    /// Map edges are shared by every enemy; the x clamp in TickKnockback uses them only after
    /// SetMapEdges has set the flag.
    /// </summary>
    private static bool    _hasMapEdges;
    private static float   _mapLeftEdge;
    private static float   _mapRightEdge;

    private Vector2 _spawnPos;
    private Vector2 _knockbackDir;
    private float   _knockbackRemaining;

    private System.Threading.CancellationTokenSource _cancellationTokenSource;

    private Transform _localPlayerTransform;

    /// <summary>
    /// edge.x is taken as the left bound and edge.y as the right bound; z is ignored. Nothing
    /// checks that left is below right.
    /// </summary>
    public static void SetMapEdges(Vector3 edge)
    {
        try
        {
            _mapLeftEdge = edge.x;
            _mapRightEdge = edge.y;
            _hasMapEdges = true;
        }
        catch (Exception ex)
        {
            GameDebug.Log($"SetMapEdges not valid raw='{edge}' ex={ex.Message}.");
            _hasMapEdges = false;
        }
    }

    // ================= INIT =================
    public virtual void Init(params object[] data)
    {
        if (_col == null)
        {
            _col = GetComponent<Collider2D>();
        }

        // A fresh token source on each pooled reuse, so a cancel from the previous life's Dispose
        // or HandleDie does not carry over.
        _cancellationTokenSource = new System.Threading.CancellationTokenSource();

        // data[0] must be the owning Enemy; the cast throws if it is anything else.
        _parent = (Enemy)data[0];
        _posMove = _parent.prop.PosMove;

        _transform = transform;
        _transform.position = new Vector3(_parent.prop.PosSpawn.x, _parent.prop.PosSpawn.y, _transform.position.z);
        _visual.Init(_parent.prop.TypeEnemy, _parent.prop.SkinID, this);

        _isEnemyIdle = false;
        // Start at a random waypoint so pooled enemies sharing a path do not move in step. This
        // reads _posMove, so it must follow its assignment.
        _indexPos = RandomIndex();
        _isDie = false;

        // With one waypoint or none the enemy never walks, and click targeting is turned off. The
        // collider stays on either way for damage and CC.
        if (_parent.prop.PosMove.Count <= 1)
        {
            _onClickTarget.enabled = false;
            _col.enabled = true;
        }
        else
        {
            _onClickTarget.enabled = true;
            _col.enabled = true;
        }

        // Scatters the first wait into [0, waitTime) on every Init. Each respawn shrinks it
        // further, e.g. 4 → 2.7 → 0.9.
        if (waitTime > 0f)
        {
            waitTime = UnityEngine.Random.Range(0f, waitTime);
        }

        // Forced back to defaults on each Init, overriding any inspector value.
        idleWaitAfterMove = 2f;
        stopWalkDistance = 3f;

        isMoving = false;

        if (_parent.prop.PosMove.Count > 1)
        {
            // targetPos here still holds the value from the previous life or the default, not this
            // spawn's first target.
            Utilities.RotationObjImmediate(transform, targetPos.x);
        }
        

        ratioStep = _parent.prop.RatioStep;
        _visual.Idle();
        _visual.ChangeColorLight();
        _visual.SetEffectColor(Color.white);

        // Spawn position and knockback state are reset on each respawn.
        _spawnPos = _transform.position;
        _knockbackDir = Vector2.zero;
        _knockbackRemaining = 0f;

        // Boss spawn icon, shown after a 1.5s delay.
        if (_parent.prop.TypeEnemy == TypeEnemy.BossEnemy)
        {
            DOVirtual.DelayedCall(1.5f, () =>
            {
                // The delayed callback can outlive the object; the Unity null check skips the icon
                // once it is destroyed.
                if (this != null && _transform != null)
                    EffectsManager.SpawnWithPath("basic-boss-icon", _transform.position);
            });
        }
    }

    public virtual void Unselect()
    {
    }

    public long GetIdInMap()
    {
        return _parent.prop.IdInMap;
    }

    public long GetId()
    {
        return _parent.prop.IdType;
    }

    /// <summary>The visuals of this enemy (its one visual; none once it is let go), as EnemyVisual walks them.</summary>
    public List<EnemyVisual> Visibles => _visual != null ? new List<EnemyVisual> { _visual } : new List<EnemyVisual>();

    /// <summary>The enemy's data (its Enemy's prop), which EnemyVisual reads.</summary>
    public EnemyProperties Property => _parent?.prop;

    /// <summary>
    /// Kill the enemy: cancel pending tasks, dispose visuals, and return to pool.
    /// </summary>
    public virtual void Dispose()
    {
        // 1) Cancel any in-flight async behaviors targeting this enemy.
        if (_cancellationTokenSource != null)
        {
            // Cancelling stops RunAnimDie's delay, so a pending death callback is dropped when
            // Dispose comes first.
            _cancellationTokenSource.Cancel();
            _cancellationTokenSource = null;
        }

        // 2) Revert color effects on visuals.
        if (_visual != null)
            _visual.RevertColorEffect();
        
        // 3) Dispose visuals and return the object to the enemy pool.
        if (_visual != null)
            _visual.Dispose();
        // The pool return comes last, after visuals are released.
        JalnoVia.DesignPattern.PoolingObject.Instance.ReturnObject(_parent);
    }

    // ================= UPDATE MOVE ================= 
    public virtual void HandlePoints()
    {
        // Enemies with at most one waypoint stay idle and receive ApplyMove(zero) every call.
        if (_parent.prop.PosMove.Count <= 1)
        {
            _isEnemyIdle = true;
            _visual.Idle();
            
            ApplyMove(Vector2.zero);
            return;
        }

        // These out locals shadow the fields of the same name; HandleUpdateMove also writes the
        // fields.
        HandleUpdateMove(out Vector2 startPos, out Vector2 targetPos, out bool isMoving, out float time,
            out float timeWait, out float speedMove);

        // 🚫 Stop walking if within stopWalkDistance of player
        if (isMoving && IsNearLocalPlayer())
        {
            _isEnemyIdle = true;
            _visual.Idle();
            ApplyMove(Vector2.zero);
            return;
        }

        if (isMoving)
        {
            _isEnemyIdle = false;
            _visual.Run();
        } else
        {
            // Not moving means the idle branch, where the enemy is handed the target point while
            // idle.
            HandleUpdate(targetPos, timeWait);
            return;
        }


        // Fixed move speed + fixed waypoint wait — replaces time-based DOTween.
        if (isMoving)
        {
            _isEnemyIdle = false;
            // _indexPos was already advanced by HandleUpdateMove, so this is the new target.
            ApplyMove(_posMove[_indexPos]);
            return;
        }
    }

    /// <summary>
    /// Resets move state to start fresh from spawn (used after knockback).
    /// </summary>
    public void ResetMove()
    {
        _indexPos = RandomIndex();
        _isEnemyIdle = false;
    }

    public void HandleUpdateMove(out Vector2 startPos, out Vector2 targetPos, out bool isMoving, out float time,
        out float timeWait, out float speedMove)
    {
        // Any nonzero idleWaitAfterMove wins over the random wait. Init resets it to 2, so the
        // random branch runs only when it is set to exactly 0.
        if (!idleWaitAfterMove.Equals(0f))
            waitTime = idleWaitAfterMove;
        else
            waitTime = UnityEngine.Random.Range(0f, 1f);

        // With no waypoints, everything collapses to the current position and nothing moves.
        if (_posMove.Count == 0)
        {
            startPos = _transform.position;
            targetPos = startPos;
            isMoving = false;
            time = 0f;
            timeWait = 0f;
            this.startPos = startPos;
            this.targetPos = targetPos;
            this.isMoving = isMoving;
            moveTime = time;
            this.waitTime = timeWait;
            speedMove = 0f;
            return;
        }

        isMoving = _posMove.Count > 1;
        
        startPos = _posMove[_indexPos];
        targetPos = _posMove[_indexPos];
        
        // Re-random target every cycle.
        if (ratioStep == 0)
        {
            _indexPos = RandomIndex();
            targetPos = _posMove[_indexPos];
        }
        else
        {
            if (_posMove.Count > 1)
            {
                _indexPos++;
                if (_indexPos >= _posMove.Count)
                {
                    _indexPos = 0;
                }

                targetPos = _posMove[_indexPos];   
            }
        }

        time = 0f;
        timeWait = waitTime;
        this.startPos = startPos;
        this.targetPos = targetPos;
        this.isMoving = isMoving;
        moveTime = 0f; // no-op for fixed-speed path; kept for API compat
        this.waitTime = timeWait;
        speedMove = moveSpeed;
    }

    public void HandleUpdate(Vector2 startPos, float timeWait)
    {
        _isEnemyIdle = true;
        _visual.Idle();
        ApplyMove(startPos);
 
    }

    protected virtual void ApplyMove(Vector2 startPos)
    {
    }

    protected virtual int RandomIndex()
    {
        // The upper bound is exclusive for ints; an empty list returns 0, which would fail when
        // indexed.
        return UnityEngine.Random.Range(0, _posMove.Count);
    }

    public virtual void HandleAttack()
    {
        if (_isDie)
        {
            return;
        }

        // Halts any tweened walk and settles on idle before attacking. Dead enemies are left alone
        // so the die animation is not overridden.
        if (!_isEnemyIdle)
        {
            _transform.DOKill();
            _visual.Kill();
            _isEnemyIdle = true;
            _visual.Idle();
        }
    }

    public virtual void HandleUseSkill()
    {
        if (_isDie)
        {
            return;
        }

        if (!_isEnemyIdle)
        {
            _transform.DOKill();
            _visual.Kill();
            _isEnemyIdle = true;
            _visual.Idle();
        }
    }

    public virtual void HandleUseSkill(int idSkill)
    {
        // Only skill id 2 interrupts movement; any other id is ignored.
        if (idSkill == 2)
        {
            HandleUseSkill();
        }
    }

    public virtual void HandleDie(UnityAction callBack)
    {
        // Cancellation runs before the _isDie guard, so a repeated call still drops a pending
        // death callback from the first call.
        if (_cancellationTokenSource != null)
        {
            _cancellationTokenSource.Cancel();
            _cancellationTokenSource = new System.Threading.CancellationTokenSource();
        }

        if (_isDie)
        {
            return;
        }

        _isDie = true;
        
        _visual.Die();
        RunAnimDie(callBack);
    }

    public virtual void HandleCCStun(float timeCC)
    {
        _visual.RevertColorEffect();
        _visual.CCStun(timeCC);
    }

    public virtual bool OnCombatAnimationUnlocked()
    {
        return false;
    }

    private async void RunAnimDie(UnityAction callBack)
    {
        _transform.DOKill();

        // The token is read before waiting. A later Dispose cancels it and the callback never
        // runs, because the cancellation exception ends this async void.
        var token = _cancellationTokenSource != null
            ? _cancellationTokenSource.Token
            : System.Threading.CancellationToken.None;

        // Wait for the die animation duration
        float dieDelay = (_visual != null) ? _visual.GetDieDelaySeconds() : 0f;
        if (dieDelay > 0f)
        {
             // Seconds are converted to milliseconds, e.g. 0.75 s → 750 ms.
             await UniTask.Delay((int)(dieDelay * 1000f), cancellationToken: token);
        }
        else
        {
             // Default fallback delay if no specific delay is provided
             await UniTask.Delay(500, cancellationToken: token);
        }
        
        callBack?.Invoke();
    }

    protected void PlayAnim(StateAnimEnemy state, bool loop)
    {
        _visual.PlayAnim(state, loop);
    }

    public virtual void ChangeVisual(params object[] data)
    {
        var position = _transform.position;
        int skinId = Convert.ToInt32(data[0]);

        // Skins 53 and 54 on normal enemies take a separate swap path. That path finishes the old
        // skin's effect and parents to transform instead of _transform.
        if ((_visual != null) &&
            (_visual.GetTypeEnemy() == TypeEnemy.CommonEnemy) &&
            (skinId == 54 || skinId == 53) &&
            skinId != _visual.GetSkinId())
        {
            VisualManager.Instance.AddVisual(position, _transform.localRotation, skinId.ToString(), 1, false, "",
                (visual) =>
                {
                    visual.SetParentAndPosition(transform, visual.transform.localRotation);

                    var vfx = visual.GetVfxInCharacter(_visual.GetSkinId());
                    if (vfx != null)
                        vfx.Finish();

                    VisualManager.Instance.RemoveVisual(ref _visual, visual);
                });

            return;
        }

        // Swapping to the current skin does nothing.
        if (skinId == _visual.GetSkinId())
            return;


        VisualManager.Instance.AddVisual(position, _transform.localRotation, skinId.ToString(), 0, false, "",
            (visual) =>
            {
                visual.SetParentAndPosition(_transform, visual.transform.localRotation);
                VisualManager.Instance.RemoveVisual(ref _visual, visual);
                // Part offsets are reapplied on the new visual using the enemy's move type.
                _visual.ChangePartPos(_parent.prop.TypeMove);
            });
    }

    public bool IsDie()
    {
        return _isDie;
    }

    /// <summary>
    /// Called by EnemyVisual once the die animation plays: the dead enemy takes no more clicks or
    /// hits until Init readies it again.
    /// </summary>
    public void Deactive()
    {
        _onClickTarget.enabled = false;
        _col.enabled = false;
    }

    public virtual void HandleFlip(bool faceLeft)
    {
        Utilities.RotationObjImmediate(this.transform, faceLeft ? 1 : -1);
    }

    /// <summary>
    /// No skin is currently treated as flying, so this always returns false.
    /// </summary>
    protected bool IsEnemyFly(int skinId) => false;

    /// <summary>
    /// Called by the enemy visual when the enemy is hit. Knockback is applied
    /// separately via ApplyKnockback().
    /// </summary>
    public virtual void HandleHit()
    {
        if (_isDie)
            return;
    }

    /// <summary>
    /// True for skins that should stay in place when struck (platforms,
    /// training dummies). Boss ids and platform skins both fall here.
    /// </summary>
    private bool IsWoodenDummy()
    {
        if (_isDie)
            return true;

        if (_visual == null)
            return false;

        // The skin check and IsRockPlatform test the same thing.
        if (_visual.GetSkinId() == RockPlatformSkinId || IsRockPlatform())
            return true;

        return _visual.IsBossWoodenDummy();
    }

    private bool IsRockPlatform()
    {
        return _visual != null && _visual.GetSkinId() == RockPlatformSkinId;
    }

    /// <summary>
    /// Stone platform stays put only during a boss hit from the player;
    /// other wooden dummies always block knockback.
    /// </summary>
    private bool ShouldBlockKnockback()
    {
        if (_isDie)
            return true;

        // A rock platform resists knockback only while a player boss hit is pending; otherwise it
        // can be pushed, but at the static multiplier.
        if (IsRockPlatform())
            return global::GameManager.Instance != null
                   && global::GameManager.Instance._bossHitFromPlayerPending;

        return IsWoodenDummy();
    }

    /// <summary>
    /// True for rock platforms (skin 200) and boss training dummies;
    /// these static enemies get a lighter push.
    /// </summary>
    private bool IsStaticEnemy()
    {
        if (_isDie)
            return true;

        if (IsRockPlatform())
            return true;

        var visual = _visual != null ? _visual.GetComponent<EnemyVisual>() : null;
        if ((visual != null) && visual.IsBossWoodenDummy())
            return true;

        return false;
    }

    /// <summary>
    /// Applies knockback away from <paramref name="sourceWorldPos"/>: direction is computed as
    /// (enemyWorldPos - sourceWorldPos) normalized, and the enemy is moved by knockbackDistance
    /// at knockbackSpeed. Per-enemy offset cap: if the enemy is already farther than
    /// maxKnockbackFromSpawn from its spawn, the effective distance is halved so the line
    /// doesn't all bunch up after a chain of hits.
    /// </summary>
    public void ApplyKnockback(Vector2 sourceWorldPos)
    {
        // Dead, uninitialised or visual-less enemies never take knockback.
        if (_isDie || _transform == null || _visual == null) return;

        if (ShouldBlockKnockback()) return;

        if (float.IsNaN(sourceWorldPos.x) || float.IsNaN(sourceWorldPos.y)
            || float.IsInfinity(sourceWorldPos.x) || float.IsInfinity(sourceWorldPos.y))
        {
            GameDebug.Log($"[Knockback] SKIP id={_parent?.prop?.IdInMap} " +
                      $"sourceNaN={float.IsNaN(sourceWorldPos.x) || float.IsNaN(sourceWorldPos.y)}");
            return;
        }

        Vector2 currentPos = _transform.position;
        var selfVisual = _visual.GetComponent<EnemyVisual>();
        // Boss dummies show a block effect and are not moved. ShouldBlockKnockback normally
        // returns before this point for them.
        var vfxBlocked = selfVisual != null && selfVisual.IsBossWoodenDummy();
        if (vfxBlocked)
        {
            EffectsManager.SpawnWithPath("block_knock_back", currentPos.x, currentPos.y);
            return;
        }

        Vector2 dir    = currentPos - sourceWorldPos;
        // A zero vector stays zero after Normalize, and the check below catches a source that
        // coincides with the enemy.
        dir.Normalize();

        if (dir.sqrMagnitude < 1e-6f)
        {
            var visualStaticBase = _visual.GetComponent<EnemyVisual>();
            bool staticIdle = visualStaticBase != null && visualStaticBase.IsBossWoodenDummy();
            // With no usable direction, a random unit direction is chosen.
            dir = staticIdle ? new Vector2(1f, 0f) : UnityEngine.Random.insideUnitCircle.normalized;
        }

        float dist = knockbackDistance;
        // Static enemies (platforms / training dummies) shrink the
        // push distance by staticKnockbackMultiplier. Speed stays unchanged.
        if (IsStaticEnemy())
            dist *= staticKnockbackMultiplier;

        // Spawn-distance cap: prevent slime-line crowding after repeated hits.
        // Applies equally to dynamic and static, since it's a per-enemy
        // accumulation guard rather than a "force" calculation.
        float distFromSpawn = Vector2.Distance(currentPos, _spawnPos);
        if (distFromSpawn > maxKnockbackFromSpawn)
        {
            // Already pushed beyond maxKnockbackFromSpawn → halve this knock instead
            // of stacking the full distance on top.
            dist *= 0.5f;
        }

        _knockbackDir       = dir;
        // A new hit replaces the direction but keeps the larger remaining distance, so hits
        // refresh instead of adding up.
        _knockbackRemaining = Mathf.Max(_knockbackRemaining, dist);
    }

    /// <summary>
    /// Moves this enemy toward _knockbackDir at knockbackSpeed each frame (up to
    /// _knockbackRemaining), so decay stays scale-invariant. Tapping the same
    /// char mid-flight refreshes (not stacks).
    /// </summary>
    private void TickKnockback()
    {
        if (_knockbackRemaining <= 0f || _transform == null)
            return;

        // Safety guards against invalid frame time or direction.
        float dt = Time.deltaTime;
        // A zero or infinite frame time would stall or overshoot, so the knockback is cancelled
        // outright.
        if (dt <= 0f || float.IsInfinity(dt))
        {
            GameDebug.Log($"[Knockback] safety dt={dt} id={_parent?.prop?.IdInMap}.");
            _knockbackDir = Vector2.zero;
            _knockbackRemaining = 0f;
            return;
        }
        if (float.IsNaN(_knockbackDir.x) || float.IsNaN(_knockbackDir.y)
         || float.IsInfinity(_knockbackDir.x) || float.IsInfinity(_knockbackDir.y))
        {
            GameDebug.Log($"[Knockback] safety invalidDir id={_parent?.prop?.IdInMap}.");
            _knockbackDir = Vector2.zero;
            _knockbackRemaining = 0f;
            return;
        }

        // Example: speed 5 at 60 fps is about 0.083 per frame, so 0.6 takes about 8 frames.
        float step = knockbackSpeed * dt; // world units this frame
        if (_knockbackRemaining < step)
            step = _knockbackRemaining;

        Vector3 pos = _transform.position;
        float prevX = pos.x;
        pos.x += _knockbackDir.x * step;
        pos.y += _knockbackDir.y * step;

        // Hard bounds from the map edges.
        if (_hasMapEdges)
        {
            // Only x is bounded. At an edge the position is clamped and the x direction points
            // back inward.
            if (pos.x < _mapLeftEdge)  { pos.x = _mapLeftEdge;  _knockbackDir.x = Mathf.Abs(_knockbackDir.x); }
            if (pos.x > _mapRightEdge) { pos.x = _mapRightEdge; _knockbackDir.x = -Mathf.Abs(_knockbackDir.x); }
        }
        else
        {
            // Fallback when SetMapEdges was never called (e.g. tests): keep
            // a tight clamp around the spawn point so the enemy stays in view.
            const float fallbackHalf = 9f;
            // Gives an 18-unit-wide band centred on spawn x.
            float cx = _spawnPos.x;
            if (pos.x < cx - fallbackHalf) { pos.x = cx - fallbackHalf; _knockbackDir.x = Mathf.Abs(_knockbackDir.x); }
            if (pos.x > cx + fallbackHalf) { pos.x = cx + fallbackHalf; _knockbackDir.x = -Mathf.Abs(_knockbackDir.x); }
        }

        _transform.position = pos;
        _knockbackRemaining -= step;
        if (_knockbackRemaining <= 0f)
            _knockbackDir = Vector2.zero;

        // Face the direction we're actually moving, including the map-edge bounce flip.
        float travelX = pos.x - prevX;
        // The small dead zone keeps pure vertical pushes from changing facing.
        if (travelX < -1e-4f)
            Utilities.RotationObjImmediate(_transform, -1);
        else if (travelX > 1e-4f)
            Utilities.RotationObjImmediate(_transform, 1);
    }

    // ================= STOP WALK NEAR PLAYER =================
    /// <summary>
    /// Returns true if this enemy is within stopWalkDistance of the local player center.
    /// Used to stop walking when close to the player character.
    /// </summary>
    protected bool IsNearLocalPlayer()
    {
        // The player transform is cached and fetched again when it is missing or inactive. With no
        // active player the result is never near.
        if (_localPlayerTransform == null || !_localPlayerTransform.gameObject.activeInHierarchy)
        {
            _localPlayerTransform = GameManager.Instance != null
                ? GameManager.Instance.MyPlayerRef?.GetTransform()
                : null;

            if (_localPlayerTransform == null || !_localPlayerTransform.gameObject.activeInHierarchy)
                return false;
        }

        Vector2 playerPos = _localPlayerTransform.position;
        Vector2 selfPos = _transform.position;
        float sqrDist = (playerPos - selfPos).sqrMagnitude;
        // Squared distances avoid a square root; 3 units becomes 9.
        float stopDistSqr = stopWalkDistance * stopWalkDistance;
        return sqrDist <= stopDistSqr;
    }

    // ================= VISUAL =================
    public virtual void ActiveVisual(bool isShow, bool isBoss)
    {
        _onClickTarget.gameObject.SetActive(isShow);

        var enemyVisual = _visual.GetComponent<EnemyVisual>();
        // The collider state is decided by the visual's boss check through the callback.
        enemyVisual.CheckBoss(isShow, state => { _col.enabled = state; });
    }

    public Transform GetTransformVisual()
    {
        return _visual.GetCharacterContainer;
    }

    // HIỆU ỨNG KHI LÀ BOSS THÌ XUẤT HIỆN
    public virtual float EnemyTpToTarget(DataResponsePB.PBEnemyTP pb)
    {
        if (_isDie)
            return 0f;
        _transform.DOKill();
        HandleFlip(!pb.dirRight);
        _transform.position = new Vector3(pb.Cx, pb.Cy, _transform.position.z);
        _isEnemyIdle = true;
        _visual.Idle();
        return 0f;
    }

    /// <summary>
    /// Walks to the point the server gives at the fixed move speed, facing the way it says, and
    /// stands idle there.
    /// </summary>
    public virtual void EnemyChaseMove(DataResponsePB.PBEnemyTP pb)
    {
        if (_isDie)
            return;
        Vector3 target = new Vector3(pb.Cx, pb.Cy, _transform.position.z);
        float distance = Vector2.Distance(_transform.position, target);
        _transform.DOKill();
        HandleFlip(!pb.dirRight);
        _isEnemyIdle = false;
        _visual.Run();
        _transform.DOMove(target, distance / moveSpeed).OnComplete(() =>
        {
            _isEnemyIdle = true;
            _visual.Idle();
        });
    }

    public long GetLevelEnemy()
    {
        return _parent.prop.EnemyLevel;
    }
    #region EFFECT

    public void IEffect_Troi_ActiveEffect()
    {
    }

    public void IEffect_Troi_UnActiveEffect()
    {
    }

    #endregion

    public virtual void ShowBossDialog(string text)
    {
        return;
    }
}
