/*
 * Moves a 2D player body through a Rigidbody2D. Each FixedUpdate steers any auto-move, casts for
 * ground, ceiling and walls, then runs jump, dash, the BiThuat dash and spin, fly, and horizontal
 * and vertical speed, and last writes _speed plus _currentExternalVelocity into the body. Input
 * arrives through HandleInput, which merges it into FrameInput and ignores player input during
 * blocks, chases and auto-moves; while an auto-move target is set, HandleAutoMove builds
 * FrameInput itself. TakeAwayControl and ReturnControl() work as a pair: the first forces the
 * collider into a trigger and caches its earlier setting, and the second restores it. The local
 * player's handler reports positions to the server, other players' handlers are snapped to
 * corrected positions, and effect interfaces are served by swapping skin, control or renderer
 * materials.
 */
using DG.Tweening;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Unity.Mathematics;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;
using Random = UnityEngine.Random;

[RequireComponent(typeof(Rigidbody2D), typeof(Collider2D))]
public partial class PlayerHandler : MonoBehaviour, IPlayerController, IObject, IEffect_Shapeshifting, IEffect, IEffect_Troi, IEffect_Fusion, IEffect_TangHinh, IEffect_Aura
{

    [Header("LAYERS")]
    [Tooltip("Layer của players")]
    public LayerMask PlayerLayer;
    [Tooltip("Layer của ground")]
    public LayerMask GroundLayer;
    /// <summary>
    /// Platforms cast apart from GroundLayer; HandleDropOneway and CheckPos look here for the
    /// drop-through layer and switch collision with those platforms off.
    /// </summary>
    public LayerMask OnewayLayer;
    [Space(10)]
    private Player _parent;
    /// <summary>
    /// Movement tuning read on every physics step. TakeAwayControl replaces it with its InitCombo
    /// member, and ChangeMaxSpeed writes its speed ratios.
    /// </summary>
    [SerializeField] private MovementStats _stats;
    [SerializeField] OnClickTarget _onClickTarget = null;
    [SerializeField] PlayerVisual _playerVisual;
    [Header("Attack Queue Debug (Local Player)")]
    [SerializeField] NormalAttackQueueInspectorSnapshot _attackQueueDebug;

    #region Cached Component
    [HideInInspector] private Rigidbody2D _rb;
    /// <summary>
    /// Awake overwrites this with GetComponent, so the component on the same object wins over
    /// whatever the inspector held.
    /// </summary>
    [SerializeField] CapsuleCollider2D _col;
    #endregion

    /// <summary>
    /// The isTrigger value that ReturnControl() puts back. Awake captures it, and TakeAwayControl
    /// captures it again only while control is still held, so a second TakeAwayControl does not
    /// record the forced true.
    /// </summary>
    private bool _cachedTriggerSetting;

    #region Internal
    /// <summary>
    /// This frame's input. HandleInput ORs button flags into it, HandleAutoMove and system input
    /// replace it outright, and TakeAwayControl clears it to default.
    /// </summary>
    protected FrameInput FrameInput;

    /// <summary>
    /// Self-driven velocity built up by the Handle* steps; ApplyMovement adds
    /// _currentExternalVelocity to it before it goes into the body.
    /// </summary>
    private Vector2 _speed;
    /// <summary>
    /// Pushes that come from outside the walk input: jumps write its y, HandleVertical mirrors
    /// _speed.y into it, and HandleHorizontal decays its x back toward MaxSpeed.
    /// </summary>
    private Vector2 _currentExternalVelocity;

    #endregion

    #region External
    /// <summary>
    /// Counts FixedUpdate calls. It serves as the clock for coyote time, dash length, air-dash
    /// restore and the BiThuat dash end frame.
    /// </summary>
    private int _fixedFrame;
    #endregion

    // Delegates and Events for Effects
    public event Action<bool, float> GroundedChanged;
    /// <summary>
    /// FinishBiThuatDash raises this with (false, zero, false) when a BiThuat dash ends, whether or
    /// not its callback runs.
    /// </summary>
    public event Action<bool, Vector2, bool> DashingChanged;
    /// <summary>
    /// ToggleFly raises this with _stateFly: -1 when flying, 0 when not.
    /// </summary>
    public event Action<int> FlyChanged;
    public event Action Jumped;
    public event Action Falling;
    public event Action AirJumped;

    public MovementStats PlayerStats => _stats;
    public Vector2 Input => FrameInput.Move;
    public Vector2 Velocity => _rb.velocity;
    public Vector2 Speed => _speed;
    private bool _hasControl = false;
    public Vector2 GroundNormal { get; private set; }
    public int WallDirection { get; private set; }
    public bool Crouching { get; private set; }
    public bool IsFlying { get; private set; }
    public bool GrabbingLedge { get; private set; }
    public bool ClimbingLedge { get; private set; }

    public virtual void ApplyVelocity(Vector2 vel, PlayerForce forceType)
    {
        SetVelocity(vel, forceType);
    }

    /// <summary>
    /// Module replaces the whole velocity, SelfVelocity adds to it, Force applies a mass-scaled
    /// impulse, and VelocityX and VelocityY replace one axis while keeping the other; any other
    /// value does nothing. A direct velocity write here lasts only until ApplyMovement in
    /// FixedUpdate sets the body's velocity again.
    /// </summary>
    public virtual void SetVelocity(Vector2 vel, PlayerForce velocityType)
    {
        switch (velocityType)
        {
            case PlayerForce.Module:
                _rb.velocity = vel;
                return;
            case PlayerForce.SelfVelocity:
                _rb.velocity += vel;
                return;
            case PlayerForce.Force:
                _rb.AddForce(vel, ForceMode2D.Impulse);
                return;
            case PlayerForce.VelocityX:
                _rb.velocity = new Vector2(vel.x, _rb.velocity.y);
                return;
            case PlayerForce.VelocityY:
                _rb.velocity = new Vector2(_rb.velocity.x, vel.y);
                return;
        }
    }

    public bool HasControl => _hasControl;

    /// <summary>
    /// Mất quyền điều khiển
    /// </summary>
    public virtual void TakeAwayControl(bool resetVelocity = true)
    {
        // The local player reports the spot where it loses control, so the server holds the same
        // frozen position.
        if (_isMe)
        {
            GameManager.Instance.SendPositionUpdate(transform.position);
        }
        FrameInput = default;
        _rb.velocity = resetVelocity ? Vector2.zero : _rb.velocity;
        // trả comb về default, khi mất hiệu ứng đi sẽ reset và cộng tiếp
        _stats = PlayerStats.InitCombo;

        // tắt trigger
        if (_hasControl)
        {
            // Cached only when control is still held; this keeps the pre-effect value when
            // TakeAwayControl runs twice in a row.
            _cachedTriggerSetting = _col.isTrigger;
        }
        // A trigger collider gets no collision response, so other bodies do not block the player
        // while it has no control.
        _col.isTrigger = true;

        _hasControl = false;
    }
    /// <summary>
    /// Trả quyền điều khiển, khiến move tiếp tục
    /// </summary>
    public virtual void ReturnControl(TypeCharacter type, int temp)
    {
        // This overload leaves _hasControl and the trigger alone; it only seeds horizontal speed.
        // Zeroing _timeFlyDrop restarts the fly-time count that SendPositionStatic compares with
        // TimeMaxFly.
        _timeFlyDrop = 0;

        // hàm này sẽ tạo cảm giác troi tay, sẽ không phải luôn chậm dần mà tiếp tục loại bỏ loi
        var velocity = Mathf.Clamp(_currentExternalVelocity.x, -_stats.MaxSpeed * _stats.MaxSpeedRatio, _stats.MaxSpeed * _stats.MaxSpeedRatio);
        // Example: MaxSpeed 8, MaxSpeedRatio 1 and external x of 12 clamp to 8, so walking resumes
        // at 8 instead of 0.
        _speed.x = velocity;
        // Funny Effect
        var _skillPassive = CombatSkillHandler.Instance.GetCurrentSkill(type);
        // A null skill skips the bonus. With FunnyEffect, 0.5 × MaxSpeed is added to _speed.x,
        // which is +4 when MaxSpeed is 8.
        if (_skillPassive is not null && _skillPassive.Haches.Contains(SkillHachID.FunnyEffect))
        {
            _speed.x += _stats.MaxSpeed * 0.5f;
        }
        // Cleared so that ApplyMovement does not add the leftover push again on top of the seeded
        // speed.
        _currentExternalVelocity = Vector2.zero;
    }
    /// <summary>
    /// Trả quyền điều khiển, khiến move tiếp tục
    /// </summary>
    public virtual void ReturnControl()
    {
        // Only the local player rebuilds held input from the keyboard axis; remote handlers keep
        // whatever FrameInput they had.
        if (_isMe)
        {
            this.SyncHeldInputAfterControlRestored();
        }
        _hasControl = true;
        // Restores the value cached by TakeAwayControl, or by Awake if control was never taken.
        _col.isTrigger = _cachedTriggerSetting;
    }

    /// <summary>
    /// Giữ cờ nhấn; giữ nguyên cờ live từ InputManager để tránh mất input sau TK/hit.
    /// </summary>
    private void SyncHeldInputAfterControlRestored()
    {
        // Move.x takes the sign of the stored OriginMove first, then of the live raw axis, and 0
        // when both are under 0.01; Move.y is forced to 0. Example: OriginMove.x -0.6 gives -1,
        // and OriginMove.x 0 with axis 0.5 gives 1. Jump, dash and fly flags carry over, while the
        // Key flags fall back to their defaults.
        var h = UnityEngine.Input.GetAxisRaw("Horizontal");
        var movementOc = FrameInput.OriginMove;

        var moveX = Mathf.Abs(movementOc.x) > 0.01f ? Mathf.Sign(movementOc.x) : MathF.Abs(h) > 0.01f ? Mathf.Sign(h) : 0f;

        FrameInput = new FrameInput
        {
            JumpDown = FrameInput.JumpDown,
            JumpUp = FrameInput.JumpUp,
            DashDown = FrameInput.DashDown,
            Move = new Vector2(moveX, 0f),
            FlyPressed = FrameInput.FlyPressed,
            FlyDown = FrameInput.FlyDown,
            FlyUp = FrameInput.FlyUp,
            OriginMove = movementOc
        };
    }

    /// <summary>The player's body length: BiThuat spin stops when the point this far behind it reaches the target. Set on the prefab.</summary>
    [SerializeField] public float Size;

    #region AutoMove (handoff sau bay ghép lên Home)
    /// <summary>
    /// Current auto-move goal. FixedUpdate treats a Target of Vector3.zero as no auto-move, and
    /// CancelAutoMoveChase zeroes it to stop steering.
    /// </summary>
    private AutoMove _autoMove;
    private float _timeDelayAutoMove;

    public void HandleJoinMap()
    {
        // The listener goes into a UnityEvent whose Invoke becomes the arrival callback;
        // HandleAutoMove runs it after it has snapped the player onto the goal.
        var callback = new UnityEvent();
        callback.AddListener(() =>
        {
            // về idle hoặc quay về hướng cũ
            PlayAnimation(AnimationKey.Idle, true);
        });
        // Other players also show the fly and join dust. DOVirtual turns the join dust off two
        // seconds later, while the fly dust stays on.
        if (!_isMe)
        {
            PlayAnimation(AnimationKey.Idle, true);
            VFXFlyDust.SetActive(true);
            VFXJoinDust.SetActive(true);
            DOVirtual.DelayedCall(2, () =>
            {
                VFXJoinDust.SetActive(false);
            });
            HandleMyAutoMove(_parent.GetProperties().PosSpawn, 2, false, callback.Invoke);
            return;
        }
        HandleMyAutoMove(_parent.GetProperties().PosSpawn, 2, false, callback.Invoke);
    }
   
    /// <summary>
    /// Blocks input and starts a steered move. The goal keeps the target's y and is the target's x
    /// pushed rangeCast further along the player-to-target direction, with z dropped to 0. Example:
    /// player at x 0, target at x 10 and rangeCast 2 give a goal at x 12; a target at x -10 gives x
    /// -12.
    /// </summary>
    public void HandleMyAutoMove(Vector3 posTarget, float rangeCast, bool isMeele, UnityAction callback)
    {
        this.BlockInput(true);
        // Biết đích là ai nên check phía trái hay phải dựa trên tâm
        var dirShort = posTarget.x > transform.position.x ? 1 : -1;
        var target = new Vector3(posTarget.x + rangeCast * dirShort, posTarget.y);
        var distance = Vector2.Distance(target, transform.position);
        bool isFly = false;
        bool isDrop = false;
        // The goal is above and more than 2 units away: a grounded player flies with
        // int_autoMoveFly 1, and a flying one keeps flying with -1. Within 2 units and above, it
        // flies only when the horizontal gap exceeds 2. A goal at or below the player always gives
        // a Normal move.
        if (distance > 2 && posTarget.y > transform.position.y && !IsFlying)
        {
            isFly = true;
            isDrop = true;
        }
        else if (distance > 2 && posTarget.y > transform.position.y && IsFlying)
        {
            isFly = true;
            isDrop = false;
        }
        else if (distance <= 2 && posTarget.y > transform.position.y)
        {
            // bínb dổ xa quá thì cứ bay
            isFly = Math.Abs(posTarget.x - transform.position.x) > 2;
        }

        _autoMove = new AutoMove
        {
            Target = target,
            Action = callback,
            Type = isFly ? TypeAutoMove.Fly : TypeAutoMove.Normal,
        };
    
        // Only zeroes the body's velocity, so the new move starts from rest.
        this.RenewFly();
        this.int_autoMoveFly = isDrop ? 1 : -1;
        this._counterTime = 0f;
        _timeDelayAutoMove = 1f;
        if (isMeele)
        {
            // Melee moves start this counter at -2 instead of 0.
            this._counterTime = -2f;
        }
        this.int_idleTemp = 0;
        // While this is set, HandleInput ignores player input and HandleIdle returns at once.
        this._hasAutoMove = true;
    }

    public void HandleAutoMove(ToTarget listToTargets)
    {
        // The server's target point (ToTarget's location).
        HandleMyAutoMove(new Vector3(listToTargets.LocationX, listToTargets.LocationY), 2, false, null);
    }

    /// <summary>
    /// Gọi khi đổi map / mất liên kết với quái (ad_check_target_map) để reset di chuyển AI và chasing.
    /// </summary>
    public void CancelAutoMoveChase()
    {
        // Also called by HandleAutoMove on arrival. It turns fly off, unblocks input, and zeroes
        // Target so FixedUpdate stops steering on the next step.
        this._hasAutoMove = false;
        this.ToggleFly(false);
        this.int_autoMoveFly = 0;
        _timeDelayAutoMove = 0f;
        this._counterTime = 0f;
        this.BlockInput(false);
        this.IsAutoChasing = false;

        _autoMove.Type = TypeAutoMove.None;
        _autoMove.Target = Vector3.zero;
    }
    #endregion
    #region NormalAttackLerp (target chase dash)

    /// <summary>
    /// At most one chase runs at a time. StopCoroutine ends the older routine without running its
    /// onComplete or onCancelled.
    /// </summary>
    private Coroutine _normalAttackLerpCoroutine;
    public bool IsNormalAttackLerpActive => _normalAttackLerpActive;
    private bool _normalAttackLerpActive;
    private bool _blockInput;
    /// <summary>
    /// Top chase speed in units per second.
    /// </summary>
    private const float NormalAttackLerpSpeed = 16f;

    public bool IsAutoChasing { get; private set; }

    /// <summary>
    /// Đuổi theo target; đến ~để tiếp xúc khóa, lerp xong toàn quyền điều khiển và update map.
    /// </summary>
    public void StartNormalAttackLerpDash(Vector3 targetWorld, float stopRange, UnityAction onComplete, UnityAction onCancelled)
    {
        // Restarting replaces the running chase; the replaced one gets neither of its callbacks.
        if (_normalAttackLerpCoroutine != null)
        {
            StopCoroutine(_normalAttackLerpCoroutine);
        }

        _normalAttackLerpCoroutine = StartCoroutine(NormalAttackLerpDashRoutine(targetWorld, stopRange, onComplete, onCancelled));
    }

    /// <summary>
    /// EndNormalAttackLerpDash runs even when no coroutine exists, so the chase flags always reset
    /// here; onCancelled is not invoked.
    /// </summary>
    public void StopNormalAttackLerpDash()
    {
        if (_normalAttackLerpCoroutine != null)
        {
            StopCoroutine(_normalAttackLerpCoroutine);
            _normalAttackLerpCoroutine = null;
        }

        EndNormalAttackLerpDash();
    }

    private void EndNormalAttackLerpDash()
    {
        _normalAttackLerpCoroutine = null;
        _normalAttackLerpActive = false;
        this._hasAutoMove = false;
        this.IsAutoChasing = false;
        if (!_isMe)
        {
            // Remote handlers drop any outside push when the chase ends.
            _currentExternalVelocity = Vector2.zero;
        }
    }

    /// <summary>
    /// Turns fly on, marks the chase active, and on each frame aims the body at the target until it
    /// is within the stop range. It ends with onComplete, or with onCancelled if the handler or
    /// body is gone.
    /// </summary>
    private IEnumerator NormalAttackLerpDashRoutine(Vector3 targetWorld, float stopRange, UnityAction onComplete,
        UnityAction onCancelled)
    {
        if (_rb == null)
        {
            onCancelled?.Invoke();
            yield break;
        }

        this.ToggleFly(true);
        _normalAttackLerpActive = true;
        this._hasAutoMove = false;
        this.IsAutoChasing = true;
        // The floor of 0.1 lets a stopRange of 0 or less still end the loop.
        var stop = Mathf.Max(0.1f, stopRange);

        while (true)
        {
            // Unity's overloaded bool makes a destroyed component test false, so a handler
            // destroyed mid-chase reports cancellation instead of touching a dead body.
            if (!this || _rb == null)
            {
                _normalAttackLerpCoroutine = null;
                _normalAttackLerpActive = false;
                onCancelled?.Invoke();
                yield break;
            }

            var delta = targetWorld - transform.position;
            delta.z = 0f;
            var dist = delta.magnitude;

            if (dist <= stop)
            {
                break;
            }

            // Speed is the smaller of 16 and the speed that would cover the remaining distance in
            // one physics step, so the last step does not overshoot. Example: dist 0.1 with
            // fixedDeltaTime 0.02 gives 5; dist 3 gives 16.
            var move = delta.normalized * Mathf.Min(NormalAttackLerpSpeed, dist / Mathf.Max(Time.fixedDeltaTime, 1e-5f));
            _rb.velocity = new Vector2(move.x, move.y);
            // Yields per rendered frame, not per physics step.
            yield return null;
        }

        if (!this || _rb == null)
        {
            _normalAttackLerpCoroutine = null;
            _normalAttackLerpActive = false;
            onCancelled?.Invoke();
            yield break;
        }

        // Unlike the cancel paths, completion also turns fly off before onComplete runs.
        _normalAttackLerpCoroutine = null;
        _normalAttackLerpActive = false;
        this._hasAutoMove = false;
        this.IsAutoChasing = false;
        this.ToggleFly(false);
        onComplete?.Invoke();
    }
    #endregion
    #region Movement
    /// <summary>
    /// The NonAlloc casts fill these arrays, so each cast reports at most two hits.
    /// </summary>
    private readonly RaycastHit2D[] _groundHits = new RaycastHit2D[2];
    private readonly RaycastHit2D[] _ceilingHits = new RaycastHit2D[2];
    private RaycastHit2D _hittingWall;
    private int _groundHitCount;
    private int _ceilingHitCount;
    private int _frameLeftGrounded;
    private bool _grounded;
    private Vector2 _skinWidth;
    private int _frameLeftFly;
    /// <summary>
    /// -1 while flying and 0 when not, kept in step by ToggleFly; HandleVertical also sets it to -1
    /// on ground.
    /// </summary>
    private int _stateFly;
    private bool _jumpToConsume;
    private bool _bufferedJumpUsable;
    private bool _endedJumpEarly;
    private bool _coyoteUsable;
    private int _frameJumpWasPressed;
    private int _airJumpsRemaining;
    private bool _dashToConsume;
    private bool _canDash;
    private Vector2 _dashVel;
    private bool _dashing;
    /// <summary>
    /// HandleDash starts a dash on the step where this equals _fixedFrame; DashLength and
    /// TimeToRevertDashToRestore count frames from it.
    /// </summary>
    private int _startedDashing;
    private float _nextDashTime;
    /// <summary>
    /// Kept as it is when the horizontal input is zero, so a dash with no input goes the way of the
    /// last one.
    /// </summary>
    private int _facingDirection;
    /// <summary>
    /// BiThuat dash state: set by BeginBiThuatDash, advanced in HandleDash and cleared by
    /// FinishBiThuatDash.
    /// </summary>
    private bool _biThuatDashActive;
    private int _biThuatDashEndFrame;
    private Vector2 _biThuatDashDirection;
    private float _biThuatDashSpeed;
    private float _biThuatDashMaxTravel;
    private float _biThuatDashTraveled;
    private Action _biThuatDashOnComplete;
    /// <summary>
    /// BiThuat spin state: set by BeginBiThuatSpin, advanced in HandleBiThuatSpin and cleared by
    /// FinishBiThuatSpin.
    /// </summary>
    private bool _biThuatSpinActive;
    private Vector2 _biThuatSpinDirection;
    private Vector2 _biThuatSpinTargetPos;
    private float _biThuatSpinSpeed;
    private float _biThuatSpinStopDistance;
    private float _biThuatSpinStepInterval;
    private float _biThuatSpinNextStepTime;
    private float _biThuatSpinStartTime;
    private float _biThuatSpinMaxDuration;
    private Action _biThuatSpinOnComplete;
    private bool _stickyFeet;
    private int stateAutoLast;
    /// <summary>
    /// Edges of the collider bounds tracked in TryGetGroundNormal: lowest bottom seen, furthest
    /// right seen, and the latest left.
    /// </summary>
    private float _topEdge;
    private float _rightEdge;
    private float _leftEdge;
    private int _timeFlyDrop;
    // Cast sizes: half the collider's smaller height and the extra cast length below it.
    private float _smallerYY;
    private float _rayBuffer;
    private Vector2 _startC;
    private bool _standingOnOneway;
    private int _onewayHits;
    /// <summary>
    /// HandleDropOneway acts only once this reaches 0.16, and then resets it to 0.
    /// </summary>
    private float int_timeDropFall;
    /// <summary>One-way platforms the player drops through, each for _passFrame more passes.</summary>
    private List<SIGN_IGNORE_ONEWAY> _sign_IgnoreCollider = new List<SIGN_IGNORE_ONEWAY>();
    private bool _canAirJump;
    private bool _hasAirJump;
    private bool _hasAirDash;
    private bool _isIdle;
    // Auto move: on, seconds so far, fly direction (1 down, -1 up, 0 none), idle and fly counters.
    private bool _hasAutoMove;
    private float _timeAutoMove;
    private int int_autoMoveFly;
    private float _counterTime;
    private int int_idleTemp;
    private int int_signTeleport;

    /// <summary>
    /// One platform whose collision with the player is switched off, and the pass count left for
    /// it.
    /// </summary>
    private struct SIGN_IGNORE_ONEWAY
    {
        public BoxCollider2D _col;
        public int _passFrame;
    }

    protected virtual void Awake()
    {
        // Caches the body and collider and the collider's starting trigger setting, which
        // ReturnControl() restores if control was never taken.
        _rb = GetComponent<Rigidbody2D>();
        _col = GetComponent<CapsuleCollider2D>();
        _cachedTriggerSetting = _col.isTrigger;

        // Each skin axis is clamped to between 0.01 and 80% of the collider's size on that axis.
        // Example: a collider 1 wide gives a skin x between 0.01 and 0.8.
        _skinWidth.x = Mathf.Clamp(_skinWidth.x, 0.01f, _col.bounds.size.x * .8f);
        _skinWidth.y = Mathf.Clamp(_skinWidth.y, 0.01f, _col.bounds.size.y * .8f);
    }

    private void Update()
    {
        // The inspector snapshot is refreshed once per rendered frame, apart from the physics
        // steps.
        this.RefreshAttackQueueDebugInspector();
    }

    private void RefreshAttackQueueDebugInspector()
    {
        // Holds the local player object, despite its name; without one the snapshot resets to
        // default.
        var skill = GameManager.Instance.MyPlayerRef;
        if (skill == null)
        {
            _attackQueueDebug = default;
            return;
        }

        // -1 stands for no usable local ID, which is the case when disconnected or without a local
        // player; any mismatch leaves this handler with the default snapshot.
        var localId = SocketManager.Instance.IsConnceted && GameManager.Instance.MyPlayerRef != null ? GameManager.Instance.GetMyId() : -1L;
        if (localId < 0L || GetID() != localId)
        {
            _attackQueueDebug = default;
            return;
        }

        _attackQueueDebug = skill.GetAttackQueueInspectorSnapshot();
    }

    private void HandleAutoMove()
    {
        var targetPos = _autoMove.Target - transform.position;
        // Arrived (within one step of the goal): the player stands there and the move's callback runs.
        if (((Vector2)targetPos).magnitude <= Mathf.Max(_stats.CheckDistancePos, _stats.MaxSpeed * Time.fixedDeltaTime))
        {
            // The callback is read before CancelAutoMoveChase, so it runs after every auto-move
            // flag is cleared, and a callback that starts a new auto-move is not undone. Example:
            // MaxSpeed 8 with fixedDeltaTime 0.02 gives 0.16, so arrival counts within
            // max(CheckDistancePos, 0.16).
            var arrived = _autoMove.Action;
            transform.position = new Vector3(_autoMove.Target.x, _autoMove.Target.y, transform.position.z);
            _speed = Vector2.zero;
            FrameInput = default;
            CancelAutoMoveChase();
            arrived?.Invoke();
            return;
        }
        // Angle from the player to the goal; its cosine and sine give a unit direction. Example: a
        // goal up and to the right at 45° gives about 0.707 for both.
        var angle = math.atan2(targetPos.y, targetPos.x);

        // Cosine and sine stay within [-1, 1], so the clamp bites only when MaxSpeed ×
        // MaxSpeedRatio is under 1.
        var speedX = Mathf.Clamp(Mathf.Cos(angle), -_stats.MaxSpeed * _stats.MaxSpeedRatio, _stats.MaxSpeed * _stats.MaxSpeedRatio);
        var speedY = Mathf.Clamp(Mathf.Sin(angle), -_stats.MaxSpeed * _stats.MaxSpeedRatio, _stats.MaxSpeed * _stats.MaxSpeedRatio);

        // Normal moves that carry a BuffEffect scale both parts by 1.2.
        if (_autoMove.Type == TypeAutoMove.Normal && _autoMove.BuffEffect != null)
        {
            speedX *= 1.2f;
            speedY *= 1.2f;
        }


        // Turns the visual toward the goal before the input is built.
        HandleMoveStart(targetPos);
        // A Normal move that is almost vertical (|x| < 0.01) sets int_autoMoveFly to the sign of
        // y; otherwise it is 0. In a Fly move while flying, speedY is multiplied by
        // int_autoMoveFly, so -1 flips the vertical direction.
        if (_autoMove.Type == TypeAutoMove.Normal)
        {
            if (Math.Abs(speedX) < 0.01f)
            {
                int_autoMoveFly = MathF.Sign(speedY);
            }
            else
            {
                int_autoMoveFly = 0;
            }
        }
        else
        {
            if (IsFlying)
            {
                speedY *= int_autoMoveFly;
            }
        }
        // auto điều khiển FrameInput
        var horizontalAuto = Mathf.Sign(speedX);
        var flyAuto = MathF.Sign(speedY);
        // Nếu đến phần jump, có thể set khác
        var jumpAuto = false;
        var keyAuto = false;
        var dashAuto = false;

        // Only the signs reach FrameInput. All three fly flags are set together when the vertical
        // sign is -1; jump, dash and key stay false.
        var floatAuto = new Vector2(horizontalAuto, flyAuto);
        FrameInput = new FrameInput
        {
            DashDown = dashAuto,
            JumpDown = jumpAuto,
            JumpUp = jumpAuto,
            Key = keyAuto,
            Move = floatAuto,
            FlyPressed = flyAuto == -1,
            FlyDown = flyAuto == -1,
            FlyUp = flyAuto == -1
        };

    }

    public void BlockInput(bool block)
    {
        this._blockInput = block;
    }

    public void HandleIdle(Vector2 pos, int state)
    {        
        // Server idle updates are skipped during an auto-move, while climbing a ledge, or when
        // state 0 repeats.
        if (this._hasAutoMove || this.ClimbingLedge || (state == stateAutoLast && state == 0))
        {
            return;
        }
        // Clearing this lets SendPositionStatic report the next stop again.
        _isSendedIdle = false;
        // Values below -1 are raised to -1 and others pass unchanged. Example: -3 becomes -1, and
        // 2 stays 2.
        state = Mathf.Clamp(state, -1, state);
        this.stateAutoLast = state;
        var isFly = state == -1;
        if (IsDie())
        {
            PlayAnimation(AnimationKey.Die);
        }
        else if (isFly)
        {
            this.ToggleFly(true);
            this.PlayAnimation(AnimationKey.HoldTight);
        }
        else
        {
            var callback = new UnityEvent();
            callback.AddListener(() =>
            {
                // Runs on arrival at the idle spot, after HandleAutoMove has cleared the
                // auto-move.
                _isIdle = true;
                if (this._hasAutoMove == false)
                {
                    return;
                }
                _hasAutoMove = false;
                stateAutoLast = 0;
                this.ToggleFly(false);
            });
            // Range 0 makes the goal exactly pos, with no offset.
            this.HandleMyAutoMove(pos, 0f, false, callback.Invoke);
        }
    }
    public void HandlePosSpawn(Vector2 pos, int state)
    {
        // The same clamp as HandleIdle: -1 means the spawn is in the air, and anything else means
        // on foot.
        state = Mathf.Clamp(state, -1, state);

        var isFly = state == -1;
        if (isFly)
        {
            this.ToggleFly(true);
        }
        else
        {
            ToggleFly(false);
        }
        // The placement is direct, with no auto-move and no collision check.
        transform.position = pos;
    }

    public void HandleInput(FrameInput input, bool isSystemInput = false)
    {
        // System input replaces FrameInput whole and gets past every block and auto-move check.
        if (isSystemInput)
        {
            FrameInput = input;
            return;
        }
        // Player input is dropped while input is blocked, during a ledge climb, during a chase or
        // during an auto-move.
        if (this._blockInput || this.ClimbingLedge || IsAutoChasing || _hasAutoMove)
        {
            return;
        }
        var originInput = UnityEngine.Input.GetAxisRaw("Horizontal");
        var otherInput = Input;
        var unimportantInput = input;
        var velocity = FrameInput.OriginMove;
        var velocity2 = otherInput;
        var velocity3 = unimportantInput.OriginMove;
        // Button flags are ORed with what FrameInput already holds, so presses add up across
        // calls. Each Move axis takes the first non-zero sign from the stored OriginMove, then the
        // current Move, then the incoming OriginMove, and last (x only) the raw axis above 0.01.
        // OriginMove takes the raw value from the same source. Example: a stored OriginMove.x of 0
        // with a current Move.x of -1 gives -1. Key carries over, while KeyDown and KeyUp fall
        // back to their defaults.
        FrameInput = new FrameInput
        {
            JumpDown = FrameInput.JumpDown || input.JumpDown,
            JumpUp = FrameInput.JumpUp || unimportantInput.JumpUp,
            DashDown = FrameInput.DashDown || unimportantInput.DashDown,
            Move = new Vector2(
                (Math.Sign(velocity.x) != 0) ? Math.Sign(velocity.x) : ((Math.Sign(velocity2.x) != 0) ? Mathf.Sign(velocity2.x) : ((Math.Sign(velocity3.x) != 0) ? Mathf.Sign(velocity3.x) : ((Math.Abs(originInput) > 0.01f) ? Mathf.Sign(originInput) : 0))),
                (Math.Sign(velocity.y) != 0) ? Math.Sign(velocity.y) : ((Math.Sign(velocity2.y) != 0) ? Mathf.Sign(velocity2.y) : ((Math.Sign(velocity3.y) != 0) ? Mathf.Sign(velocity3.y) : 0))
                ),
            FlyPressed = FrameInput.FlyPressed || unimportantInput.FlyPressed,
            FlyDown = FrameInput.FlyDown || unimportantInput.FlyDown,
            FlyUp = FrameInput.FlyUp || unimportantInput.FlyUp,
            OriginMove = new Vector2(
                (Math.Sign(velocity.x) != 0) ? velocity.x : ((Math.Sign(velocity2.x) != 0) ? velocity2.x : ((Math.Sign(velocity3.x) != 0) ? velocity3.x : ((Math.Abs(originInput) > 0.01f) ? originInput : 0))),
                (Math.Sign(velocity.y) != 0) ? velocity.y : ((Math.Sign(velocity2.y) != 0) ? velocity2.y : ((Math.Sign(velocity3.y) != 0) ? velocity3.y : 0))
                ),
            Key = FrameInput.Key
        };
    }

    /// <summary>
    /// Gọi khi mẫu số physic (time steps) luôn là 60 Fixed.
    /// </summary>
    protected virtual void FixedUpdate()
    {
        // Order matters: auto-move builds FrameInput before jump, dash and fly read it; collisions
        // refresh _grounded before jumping; and ApplyMovement comes last so it writes the final
        // _speed and outside velocity.
        _fixedFrame++;
        // Dead players are not steered; _timeAutoMove adds up for as long as a goal is set.
        if (_autoMove.Target != Vector3.zero && !this.IsDie())
        {
            _timeAutoMove += Time.fixedDeltaTime;
            HandleAutoMove();
        }

        // A Fly auto-move still flying after 5 seconds turns fly off and restarts the timer.
        if (_autoMove.Type == TypeAutoMove.Fly && IsFlying && _timeAutoMove >= 5)
        {
            _timeAutoMove = 0;
            this.ToggleFly(false);
        }

        CheckCollisions();

        HandleJump();
        HandleDash();
        HandleBiThuatSpin();
        HandleFly();
        // The air dash comes back once the player is grounded and TimeToRevertDashToRestore frames
        // have passed since the dash started.
        if (_grounded == true && _fixedFrame - _startedDashing >= PlayerStats.TimeToRevertDashToRestore)
        {
            _hasAirDash = true;
        }
        HandleHorizontal();
        HandleVertical();
        HandleDropOneway();
        _playerVisual?.Visual();

        ApplyMovement();
    }

    private void HandleDropOneway()
    {
        // Runs only once int_timeDropFall reaches 0.16, which is then reset to 0.
        if (int_timeDropFall < 0.16f)
            return;

        int_timeDropFall = 0;
        // A zero-distance BoxCast works as an overlap test: a box as wide as the collider and 2
        // tall, centred _startC.y below the collider's centre.
        var _boundsOneway = new Vector2(_col.bounds.size.x, 2f);
        RaycastHit2D
            _hitOneways = Physics2D.BoxCast(
                _col.bounds.center + Vector3.down * _startC.y, _boundsOneway, 0, Vector2.zero, 0, OnewayLayer);
        if (_hitOneways)
        {
            var layerGame = _hitOneways.transform.gameObject.layer;


            if (layerGame.Equals(LayerMask.NameToLayer(StringConfig.LAYER_DROPONEWAY)))
            {
                var boxCollider = _hitOneways.transform.GetComponent<BoxCollider2D>();
                Physics2D.IgnoreCollision(_col, boxCollider, true);
                // Collision with a drop-through platform is switched off and recorded with 10
                // passes.
                _sign_IgnoreCollider.Add(new SIGN_IGNORE_ONEWAY { _col = boxCollider, _passFrame = 10 });
            }
        }
    }
    private int _onewayHitCount;
    private readonly RaycastHit2D[] _onewayGroundHits = new RaycastHit2D[2];
    protected virtual void CheckCollisions()
    {
        // Ensure raycasts start and end within bounds
        var _boundsGround = _col.bounds;
        _boundsGround.center = transform.position;

        // Three capsule casts from the transform with the collider's size, down on ground and
        // one-way layers and up on ground, each to ceil(2 × _smallerYY) + _rayBuffer. Example:
        // _smallerYY 0.6 gives ceil(1.2) = 2 plus the buffer.
        _groundHitCount = Physics2D.CapsuleCastNonAlloc(transform.position, _boundsGround.size, CapsuleDirection2D.Vertical, 0, Vector2.down, _groundHits, Mathf.Ceil(_smallerYY * 2) + _rayBuffer, GroundLayer);
        _onewayHitCount = Physics2D.CapsuleCastNonAlloc(transform.position, _boundsGround.size, CapsuleDirection2D.Vertical, 0, Vector2.down, _onewayGroundHits, Mathf.Ceil(_smallerYY * 2) + _rayBuffer, OnewayLayer);
        _ceilingHitCount = Physics2D.CapsuleCastNonAlloc(transform.position, _boundsGround.size, CapsuleDirection2D.Vertical, 0, Vector2.up, _ceilingHits, Mathf.Ceil(_smallerYY * 2) + _rayBuffer, GroundLayer);

        Vector2 _groundNormal = Vector2.zero;
        var boundsWall = GetWallDetectionBounds();
        _hittingWall = Physics2D.BoxCast(boundsWall.center, boundsWall.size, 0, Vector2.zero, 0, GroundLayer);
        // One-way platforms count as walls only when no ground wall overlaps.
        _hittingWall = _hittingWall.collider is null ? Physics2D.BoxCast(boundsWall.center, boundsWall.size, 0, Vector2.zero, 0, OnewayLayer) : _hittingWall;
        // Push-out from a wall: when the hit lies at half the collider's width or more, the method
        // returns early and skips this step's WallDirection and GroundNormal updates. Otherwise
        // the body moves along the wall normal by extents.x - min(distance, width / 1.95), and its
        // horizontal velocity is zeroed.
        if (_skinWidth.y == 0.2f && _hittingWall)
        {
            var smallerX = Mathf.Min(_hittingWall.distance, _boundsGround.size.x / 1.95f);
            // Fix tường xuyên qua khi bay lên, diện tích trượt tăng khi đâm vào tường
            if (_hittingWall.distance >= _boundsGround.size.x / 2f)
            {
                return;
            }
            var newPos = _rb.position + _hittingWall.normal * (_boundsGround.extents.x - smallerX);

            transform.position = newPos;
            _rb.velocity = new Vector2(0, _rb.velocity.y);
        }
       
        // Nếu _playerVisual.MyFaceFlip == true là đối diện (Face trái ,Back phải)
        WallDirection = _hittingWall ? _hittingWall.normal.x > 0 ? -1 : 1 : 0;
        // GroundNormal stays zero unless TryGetGroundNormal succeeds and records a steep hit.
        if (TryGetGroundNormal(out var normal))
        {
            _groundNormal = normal;
        }

        GroundNormal = _groundNormal;
    }

    /// <summary>
    /// Check ground
    /// </summary>
    /// <returns></returns>
    protected virtual bool TryGetGroundNormal(out Vector2 groundNormal)
    {
        // Skips empty hits, the player's own children and hits that start overlapping (distance
        // 0). The normal is taken from the first hit whose dot with up is 0.1 or less, such as a
        // wall with normal (1,0) and dot 0, while a flat floor (dot 1) leaves it zero. Any hit
        // that survives marks the player grounded.
        groundNormal = Vector2.zero;
        this._onewayHits = 0;
        var groundFlags = 0;

        {
            Transform _parentTransform = transform;
            Bounds bounds = this._col.bounds;
            bounds.center = _parentTransform.position;


            for (var i = 0; i < this._groundHitCount; i++)
            {
                var raycastHit = this._groundHits[i];
                if (raycastHit.collider == null)
                {
                    continue;
                }

                if (raycastHit.collider.transform.IsChildOf(_parentTransform))
                {
                    continue;
                }

                if (raycastHit.distance == 0f)
                {
                    continue;
                }

                var num = Vector2.Dot(raycastHit.normal, Vector2.up);
                if (num <= 0.1f && groundNormal == Vector2.zero)
                {
                    groundNormal = raycastHit.normal;
                }

                // dùng dot product (tích vô hướng) để tính góc giữa panh leo với mặt đặt chân || 0.7 sinTheta-cosTheta
                if (num > -0.5f && num < 0.1f && groundNormal == Vector2.zero)
                {
                    return false;
                }

                groundFlags |= 1; // ground in standing pos
            }

            // Refreshed every step while grounded, so after leaving the ground it holds the last
            // grounded frame. Example: left at frame 100 with CoyoteFrames 5, coyote jumps work
            // through frame 104.
            if (this._grounded)
            {
                _frameLeftGrounded = _fixedFrame;
            }
            bool grounded = _grounded;
            // Rising faster than 0.01 also counts as grounded, besides an actual hit.
            _grounded = groundFlags != 0 || _speed.y > 0.01f;
            if (grounded != _grounded)
            {
                GroundedChanged?.Invoke(_grounded, Mathf.Abs(_speed.y));
            }

            // Skipped when the ground loop returns early, so the edges keep their old values for
            // that step.
            if (bounds.min.y < this._topEdge)
                _topEdge = bounds.min.y;

            if (bounds.max.x > this._rightEdge)
                _rightEdge = bounds.max.x;

            this._leftEdge = bounds.min.x;

            if (this._onewayHits != 0)
            {
                _onewayHits |= 4;
            }

            return true;
        }
    }

    protected virtual Bounds GetWallDetectionBounds()
    {
        // The wall box is the collider's size grown by the horizontal and vertical ray lengths and
        // by the skin y on every axis, centred 0.7 above the collider's offset point. Example: a
        // 1×2 collider with H 0.2, V 0.4 and skin 0.01 gives a box of 1.21 × 2.41.
        float extraHeightText = _stats.VerticalDetectionRayLength;
        float additionalVerticalOffset = 0.7f;
        var bounds = new Bounds(_col.bounds.center + Vector3.up * additionalVerticalOffset, _col.bounds.size);
        // Replaces the centre set one line earlier, so the transform plus the collider offset
        // decides the placement.
        bounds.center = transform.position + (Vector3)_col.offset + (Vector3.up * additionalVerticalOffset);
        bounds.size += new Vector3(Mathf.Max(_stats.HorizontalDetectionRayLength, 0f), extraHeightText, 0f);
        bounds.size += Vector3.one * _skinWidth.y;
        return bounds;
    }

    protected virtual void HandleCollisions()
    {
        // Casts down on ground first and falls back to one-way platforms, then lifts the body out.
        // Example: extents.y 1, distance 1.5 and _smallerYY 0.6 give ceil 1 and a lift of 1 - 0.5
        // = 0.5.
        RaycastHit2D hitGround = Physics2D.CapsuleCast(transform.position, _col.bounds.size, CapsuleDirection2D.Vertical, 0, Vector2.down, Mathf.Ceil(_smallerYY * 2) + _rayBuffer, GroundLayer);
        if (!hitGround)
        {
            hitGround = Physics2D.CapsuleCast(transform.position, _col.bounds.size, CapsuleDirection2D.Vertical, 0, Vector2.down, Mathf.Ceil(_smallerYY * 2) + _rayBuffer, OnewayLayer);
        }
        if (hitGround)
        {
            var heightSide = (_col.bounds.extents.y - (hitGround.distance - Mathf.Ceil(_smallerYY)));
            var newPos = _rb.position;
            newPos.y += heightSide;
            transform.position = newPos;

        }
    }

    /// <summary>
    /// True when a circle of half CrouchFeetRadius at pos overlaps neither ground nor one-way
    /// platforms.
    /// </summary>
    protected virtual bool IsStandingPosClear(Vector2 pos) =>
        Physics2D.OverlapCircle(pos, _stats.CrouchFeetRadius / 2, GroundLayer) == false &&
        Physics2D.OverlapCircle(pos, _stats.CrouchFeetRadius / 2, OnewayLayer) == false;

    protected virtual bool CheckPos(Vector2 pos, CapsuleCollider2D col)
    {
        // Tests whether a player of the given collider's shape fits at pos, with short casts 0.1
        // down. A ground hit rejects pos: the local player sends it to the server and others snap
        // to it, and false comes back.
        RaycastHit2D hit1 = Physics2D.CapsuleCast(pos, col.size, col.direction, 0, Vector2.down, 0.1f, OnewayLayer);

        // collision trùng map, return false;
        RaycastHit2D hit2 = Physics2D.CapsuleCast(pos, col.size, col.direction, 0, Vector2.down, 0.1f, GroundLayer);
        if (hit2)
        {
            // Which do target
            if (this.GetID() == GameManager.Instance.GetMyId())
            {
                GameManager.Instance.SendPositionUpdate(pos);
            }
            else
            {
                this.HandlePositionUpdate(pos);
            }
            return false;
        }
        if (hit1)
        {
            // A one-way hit stops the auto-move. A drop-through platform overlapping below is
            // switched off for 100 passes and pos is accepted; any other one-way hit lifts pos by
            // the gap and returns false after the same send or snap.
            this._hasAutoMove = false;
            this._timeAutoMove = 0;
            RaycastHit2D _hitOneways = Physics2D.BoxCast(
                col.bounds.center + Vector3.down * _startC.y, col.size, 0, Vector2.zero, 0, OnewayLayer);
            if (_hitOneways)
            {
                var layerGame = _hitOneways.transform.gameObject.layer;

                if (layerGame.Equals(LayerMask.NameToLayer(StringConfig.LAYER_DROPONEWAY)))
                {
                    var boxCollider = _hitOneways.transform.GetComponent<BoxCollider2D>();
                    Physics2D.IgnoreCollision(col, boxCollider, true);
                    _sign_IgnoreCollider.Add(new SIGN_IGNORE_ONEWAY { _col = boxCollider, _passFrame = 100 });
                }
            }
            else
            {
                var heightSide = (col.bounds.extents.y - (hit1.distance - Mathf.Ceil(_smallerYY)));
                var newPos = pos;
                newPos.y += heightSide;
                // which do target
                if (this.GetID() == GameManager.Instance.GetMyId())
                {
                    GameManager.Instance.SendPositionUpdate(newPos);
                }
                else
                {
                    this.HandlePositionUpdate(newPos);
                }
                return false;
            }
        }

        // Nothing under pos on either layer, so pos is accepted.
        return true;
    }

    /// <summary>
    /// False in the base class, so ShouldMountFly is always false unless a subclass overrides this.
    /// </summary>
    protected virtual bool CanEnterFly => false;
    protected virtual bool ShouldMountFly => FrameInput.FlyDown && !IsFlying && _hasControl && CanEnterFly;
    /// <summary>
    /// Since &amp;&amp; binds tighter than ||, this reads (FlyUp || (not under sea &amp;&amp; local
    /// player &amp;&amp; outside war and radar zones &amp;&amp; not auto-farming)) &amp;&amp;
    /// IsFlying.
    /// </summary>
    protected virtual bool ShouldDismountFly => (FrameInput.FlyUp || !GameManager.Instance.MyPlayerRef.currentMap.under_sea && this.GetID() == GameManager.Instance.GetMyId() && !WeatherManager.Instance.CheckWarZone(transform.position.x)
&& !MapConfig.checkRadarZone(GameManager.Instance.MyPlayerRef.currentMap.IdMap, transform.position.x)
    && !AutoScript.AutoFarm
    )
&& IsFlying;

    protected virtual void HandleFly()
    {
        // Mounting is checked before dismounting, so a step meeting both conditions ends on the
        // ground.
        if (ShouldMountFly)
        {
            ToggleFly(true);
        }

        if (ShouldDismountFly)
        {
            ToggleFly(false);
        }

    }

    /// <summary>
    /// Mặc định tốc độ _MaxSpeedFly = Speed(tốc độ hiện tại)
    /// Tốc độ normal có thể thay đổi, nhưng _MaxSpeedFly vẫn giữ nguyên và tiếp tục reset, lúc đường bay bị thay đổi là lúc cần update lại
    /// Đẩy x,y dựa vào hướng bay
    /// </summary>
    private void ToggleFly(bool on)
    {
        // IsFlying, _stateFly and FlyChanged move together; set fly through this method so
        // listeners stay in step.
        this.IsFlying = on;
        this._stateFly = on ? -1 : 0;
        this.FlyChanged?.Invoke(this._stateFly);
    }

    /// <summary>
    /// A buffered jump needs an air jump granted, a jump press, and no jump already waiting.
    /// </summary>
    protected virtual bool HasBufferedJump => _canAirJump && FrameInput.JumpDown && !_jumpToConsume;
    /// <summary>
    /// Coyote time lasts while the player is off the ground, fewer than CoyoteFrames steps after
    /// leaving it, and only until a normal jump spends it.
    /// </summary>
    protected virtual bool CanUseCoyote => _coyoteUsable && !_grounded && _fixedFrame < _frameLeftGrounded + _stats.CoyoteFrames;
    /// <summary>
    /// An air jump needs an air jumps count above 0 and no skill being cast, plus an early jump
    /// release, a granted air jump or coyote time.
    /// </summary>
    protected virtual bool CanAirJump => (_endedJumpEarly || _canAirJump || CanUseCoyote) && _airJumpsRemaining > 0 && !_playerVisual.IsCastingSkill;
    protected virtual void HandleJump()
    {
        // Touching the ground clears the early-release mark; releasing jump while vertical speed
        // is under JumpDeFallThreshold sets it.
        if (_endedJumpEarly && _grounded)
        {
            _endedJumpEarly = false;
        }

        if (!FrameInput.JumpDown && _speed.y < _stats.JumpDeFallThreshold)
        {
            _endedJumpEarly = true;
        }

        // Avoid looking at past frames
        if (!_jumpToConsume && !HasBufferedJump)
        {
            return;
        }

        // Ground, coyote time or a buffered press give a normal jump; otherwise an air jump is
        // tried.
        if (_grounded || CanUseCoyote || HasBufferedJump)
        {
            NormalJump();
            return;
        }

        if (CanAirJump)
        {
            AirJump();
        }
    }
    protected virtual void NormalJump()
    {
        // Clears the coyote and buffer flags so the same press cannot jump twice, and pushes
        // upward through the outside velocity, leaving _speed.y alone.
        _endedJumpEarly = false;
        _bufferedJumpUsable = false;
        _coyoteUsable = false;
        _currentExternalVelocity.y = _stats.InitialJumpPower;
        Jumped?.Invoke();
    }
    protected virtual void AirJump()
    {
        // Spends the granted air jump; ResetJump must grant it again before another.
        _hasAirJump = false;
        _canAirJump = false;
        _speed.y = PlayerStats.InitialJumpPower;
        _currentExternalVelocity.y = _stats.InitialJumpPower;
        AirJumped?.Invoke();
    }

    /// <summary>
    /// An air jump is granted only while both the air jump and the air dash are held.
    /// </summary>
    protected virtual void ResetJump() => _canAirJump = _hasAirJump && _hasAirDash;
    protected virtual void ResetAirJumps() => _hasAirJump = false;
    public bool IsBiThuatMovementActive => _biThuatDashActive || _biThuatSpinActive;

    /// <summary>
    /// Ends both BiThuat moves without running their callbacks.
    /// </summary>
    public void CancelBiThuatMovement()
    {
        if (_biThuatDashActive)
        {
            FinishBiThuatDash(false);
        }

        if (_biThuatSpinActive)
        {
            FinishBiThuatSpin(false);
        }
    }

    public void BeginBiThuatDash(Vector2 direction, float velocity, float durationSeconds, float maxTravelDistance, Action onComplete = null)
    {
        // A zero direction or a missing collider ends the request at once: onComplete runs and no
        // dash starts.
        var normalizedDirection = direction.normalized;
        if (normalizedDirection.sqrMagnitude <= Mathf.Epsilon || _col == null)
        {
            onComplete?.Invoke();
            return;
        }

        var safeDuration = Mathf.Max(0.12f, durationSeconds);
        var safeMaxDistance = Mathf.Max(0.08f, maxTravelDistance);
        // Floors of 0.12 s and 0.08 units, and a speed high enough to cover the distance in time.
        // Example: velocity 5, distance 3 and duration 0.2 give max(5, 15) = 15.
        var safeSpeed = Mathf.Max(velocity, safeMaxDistance / safeDuration);

        // Any earlier BiThuat move and any normal dash or attack chase stop first, without
        // callbacks.
        CancelBiThuatMovement();

        ResetDash();
        StopNormalAttackLerpDash();

        FrameInput = new FrameInput
        {
            JumpDown = FrameInput.JumpDown,
            JumpUp = FrameInput.JumpUp,
            DashDown = FrameInput.DashDown,
            KeyDown = FrameInput.KeyDown,
            KeyUp = FrameInput.KeyUp,
            Key = FrameInput.Key,
            Move = FrameInput.Move,
            FlyPressed = FrameInput.FlyPressed,
            FlyDown = FrameInput.FlyDown,
            FlyUp = FrameInput.FlyUp,
            OriginMove = FrameInput.OriginMove
        };

        _biThuatDashActive = true;
        // Frame budget: duration divided by the step, rounded, at least 1, plus 2. Example: 0.2 /
        // 0.02 = 10, which ends at frame +12.
        _biThuatDashEndFrame = _fixedFrame + Mathf.Max(1, Mathf.RoundToInt(safeDuration / Time.fixedDeltaTime)) + 2;
        _biThuatDashDirection = normalizedDirection;
        _biThuatDashSpeed = safeSpeed;
        _biThuatDashMaxTravel = safeMaxDistance;
        _biThuatDashTraveled = 0f;
        _biThuatDashOnComplete = onComplete;
        _dashing = false;
        _dashVel = Vector2.zero;
        _stickyFeet = false;
        // Speed, outside velocity and body velocity all start along the dash so the first step
        // already moves.
        _speed = normalizedDirection * safeSpeed;
        _currentExternalVelocity = normalizedDirection * safeSpeed;
        _rb.velocity = _speed;
    }

    public void BeginBiThuatSpin(Vector2 direction, float speed, float stopDistance, float stepInterval, Vector2 targetWorldPos, float maxDurationSeconds, Action onComplete)
    {
        var normalizedDirection = direction.normalized;
        // Unlike the dash, a zero direction returns without running onComplete.
        if (normalizedDirection.sqrMagnitude <= Mathf.Epsilon || _col == null)
        {
            return;
        }

        CancelBiThuatMovement();

        ResetDash();
        StopNormalAttackLerpDash();

        FrameInput = new FrameInput
        {
            JumpDown = FrameInput.JumpDown,
            JumpUp = FrameInput.JumpUp,
            DashDown = FrameInput.DashDown,
            KeyDown = FrameInput.KeyDown,
            KeyUp = FrameInput.KeyUp,
            Key = FrameInput.Key,
            Move = FrameInput.Move,
            FlyPressed = FrameInput.FlyPressed,
            FlyDown = FrameInput.FlyDown,
            FlyUp = FrameInput.FlyUp,
            OriginMove = FrameInput.OriginMove
        };

        _biThuatSpinActive = true;
        _biThuatSpinDirection = normalizedDirection;
        _biThuatSpinTargetPos = targetWorldPos;
        // Negative speed and duration become 0, and a max duration of 0 means HandleBiThuatSpin
        // applies no time limit.
        _biThuatSpinSpeed = Mathf.Max(0f, speed);
        _biThuatSpinStopDistance = stopDistance;
        _biThuatSpinStepInterval = stepInterval;
        // The first trail effect appears one stepInterval after the start.
        _biThuatSpinNextStepTime = Time.time + stepInterval;
        _biThuatSpinStartTime = Time.time;
        _biThuatSpinMaxDuration = Mathf.Max(0f, maxDurationSeconds);
        _biThuatSpinOnComplete = onComplete;
        _dashing = false;
        _dashVel = Vector2.zero;
        _stickyFeet = false;
        _speed = normalizedDirection * _biThuatSpinSpeed;
        _currentExternalVelocity = normalizedDirection * _biThuatSpinSpeed;
        _rb.velocity = _speed;
    }

    private void FinishBiThuatDash(bool invokeComplete = true)
    {
        // Calling this again after the end does nothing.
        if (!_biThuatDashActive)
        {
            return;
        }

        _biThuatDashActive = false;
        _stickyFeet = false;
        _speed = Vector2.zero;
        _currentExternalVelocity = Vector2.zero;
        _rb.velocity = Vector2.zero;

        // The callback is read before the fields are cleared, so it may start a new BiThuat move
        // safely.
        var callback = _biThuatDashOnComplete;
        _biThuatDashDirection = Vector2.zero;
        _biThuatDashSpeed = 0f;
        _biThuatDashMaxTravel = 0f;
        _biThuatDashTraveled = 0f;
        _biThuatDashOnComplete = null;

        DashingChanged?.Invoke(false, Vector2.zero, false);
        if (invokeComplete)
        {
            callback?.Invoke();
        }
    }

    private void FinishBiThuatSpin(bool invokeComplete = true)
    {
        if (!_biThuatSpinActive)
        {
            return;
        }

        // Ends the spin on the visual before any state is cleared.
        _playerVisual?.EndSpin();

        _biThuatSpinActive = false;
        _stickyFeet = false;
        _speed = Vector2.zero;
        _currentExternalVelocity = Vector2.zero;
        _rb.velocity = Vector2.zero;
        var callback = _biThuatSpinOnComplete;
        _biThuatSpinDirection = Vector2.zero;
        _biThuatSpinTargetPos = Vector2.zero;
        _biThuatSpinSpeed = 0f;
        _biThuatSpinStopDistance = 0f;
        _biThuatSpinStepInterval = 0f;
        _biThuatSpinNextStepTime = 0f;
        _biThuatSpinStartTime = 0f;
        _biThuatSpinMaxDuration = 0f;
        _biThuatSpinOnComplete = null;

        if (invokeComplete)
        {
            callback?.Invoke();
        }
    }
    protected virtual void HandleDash()
    {
        if (_biThuatDashActive)
        {
            // The BiThuat dash moves by MovePosition on each step and returns before the normal
            // dash code. Example: speed 15 with step 0.02 gives 0.3 per step, so 3 units take 10
            // steps within a 12-frame budget. The 0.001 absorbs float drift in the summed
            // distance.
            var deltaDash = _biThuatDashDirection * _biThuatDashSpeed * Time.fixedDeltaTime;
            _biThuatDashTraveled += deltaDash.magnitude;
            _rb.MovePosition(_rb.position + deltaDash);
            _speed = _biThuatDashDirection * _biThuatDashSpeed;
            _currentExternalVelocity = _biThuatDashDirection * _biThuatDashSpeed;
            if (_biThuatDashTraveled + 0.001f >= _biThuatDashMaxTravel || _fixedFrame >= _biThuatDashEndFrame)
            {
                FinishBiThuatDash();
            }

            return;
        }

        if (_startedDashing == _fixedFrame)
        {
            _standingOnOneway = false;
            // On the start step the facing follows the input sign, or keeps the last facing with
            // no input.
            _facingDirection = Math.Sign(FrameInput.Move.x) == 0 ? _facingDirection : Math.Sign(FrameInput.Move.x);
            _dashing = true;
            _stickyFeet = _stats.IsStickyFeet;

            _dashToConsume = false;

            _speed.x = _facingDirection * _stats.DashSpeed;
            _currentExternalVelocity = Vector2.zero;
            _dashVel = _speed;
        }

        if (_dashing)
        {
            // For DashLength frames the speed is pinned to the dash velocity and the joystick UI
            // is told the dash is running; after that the dash resets and the UI is told it is
            // done.
            if (_fixedFrame < _startedDashing + _stats.DashLength)
            {
                _speed = _dashVel;
                _canDash = false;
                _hasAirDash = false;
                UiManager.Instance.GetCanvasInfoFreze().GetPanelJoystick().DashStarted();
                return;
            }

            this.ResetDash();
            UiManager.Instance.GetCanvasInfoFreze().GetPanelJoystick().DashFinished();
        }
    }
    protected virtual void ResetDash()
    {
        _dashing = false;
        _stickyFeet = false;
    }

    public void StopBiThuatSpin()
    {
        if (_biThuatSpinActive)
        {
            FinishBiThuatSpin(false);
        }
    }

    private void HandleBiThuatSpin()
    {
        if (!_biThuatSpinActive)
        {
            return;
        }

        var needStop = false;
        if (_biThuatSpinMaxDuration > 0f && Time.time - _biThuatSpinStartTime >= _biThuatSpinMaxDuration)
        {
            needStop = true;
        }
        else
        {
            // Stops on the time limit, or once the point Size behind the player along the spin
            // direction is within 0.08 of the target. Example: direction (1,0), Size 1.5, player
            // at x 9.95 and target x 8.5 put the behind point at 8.45, which is 0.05 away, so the
            // spin stops.
            var behindPos = (Vector3)(Vector2)transform.position - new Vector3(_biThuatSpinDirection.x, _biThuatSpinDirection.y, 0) * this.Size;
            var dist = Vector2.Distance(behindPos, _biThuatSpinTargetPos);
            if (dist <= 0.08f)
            {
                needStop = true;
            }
        }

        if (needStop)
        {
            FinishBiThuatSpin();
            return;
        }

        var deltaSpin = _biThuatSpinDirection * _biThuatSpinSpeed * Time.fixedDeltaTime;
        Vector3 newPos = (Vector2)transform.position + deltaSpin;
        CapsuleCollider2D col = transform.GetComponent<CapsuleCollider2D>();
        // A ground hit tagged Untagged, Player or Mob blocks this step's move; other tags, or no
        // hit, let it through.
        RaycastHit2D hitCast = Physics2D.CapsuleCast(transform.position, col.bounds.size, col.direction, 0, _biThuatSpinDirection, deltaSpin.magnitude, GroundLayer);
        bool flagHit = false;
        if (hitCast)
        {
            var tag = hitCast.transform.tag;
            flagHit = tag == "Untagged" || tag == "Player" || tag == "Mob";
        }
        if (!hitCast || !flagHit)
        {
            var mobPos = transform.position + new Vector3(0, 1f);

            var distMobPos = Vector2.Distance(mobPos, newPos);
            // A step landing more than CheckDistancePos + 2 from the point one unit above the
            // player ends the spin instead.
            if (distMobPos > (this.PlayerStats.CheckDistancePos + 2f))
            {
                FinishBiThuatSpin();
                return;
            }
            _rb.MovePosition(newPos);
        }

        _speed = _biThuatSpinDirection * _biThuatSpinSpeed;
        _currentExternalVelocity = _biThuatSpinDirection * _biThuatSpinSpeed;

        if (Time.time >= _biThuatSpinNextStepTime)
        {
            // Every stepInterval a trail effect is parented to the player one unit behind the spin
            // direction and given a random life of 0.2 to 0.5 s.
            _biThuatSpinNextStepTime = Time.time + _biThuatSpinStepInterval;
   
            {
                var goPe = PerEffectHandle.Instance.Get(0, Vector3.zero, _biThuatSpinDirection.x < 0 ? FlipX.TRUE : FlipX.FALSE, FlipY.FALSE);
                if (goPe != null && transform != null)
                {
                    goPe.transform.SetParent(transform);
                    goPe.transform.localPosition = Vector3.zero + new Vector3((_biThuatSpinDirection.x < 0) ? 1f : -1f, 0f);
                    var random = UnityEngine.Random.Range(0.2f, 0.5f);
                    Utilities.LifeCircuit(goPe.gameObject, random, Ease.InOutElastic, ((_biThuatSpinDirection.x < 0) ? 1 : -1) / 5f, 0.25f, 0, 1, 0.5f);
                }
            }
        }

        // Ends the spin once the player itself is within the stop distance of the target.
        if (Vector2.Distance(transform.position, _biThuatSpinTargetPos) <= _biThuatSpinStopDistance)
        {
            FinishBiThuatSpin();
        }
    }
    protected virtual bool HorizontalInputPressed => Math.Sign(FrameInput.Move.x) != 0;
    protected virtual void HandleHorizontal()
    {
        if (Mathf.Abs(_currentExternalVelocity.x) > _stats.MaxSpeed)
        {
            // Outside x above MaxSpeed decays toward zero at Deceleration per second, and the
            // clamp keeps it from crossing zero. Example: 12 with Deceleration 20 and a step of
            // 0.02 gives 11.6.
            float num2 = _currentExternalVelocity.x + _stats.Deceleration * 1f * Time.fixedDeltaTime * (0f - Mathf.Sign(_currentExternalVelocity.x));
            num2 = Mathf.Clamp(num2, -Mathf.Abs(_currentExternalVelocity.x), Mathf.Abs(_currentExternalVelocity.x));
            _currentExternalVelocity.x = num2;
        }

        // Marks whose HitUpdate returns false are dropped. Marks owned by Reborn players count
        // down at (1 - WeightRatioSecond) speed; for example 0.25 gives 0.75 × the step.
        _sign_ShowList = _sign_ShowList.Where(i => ((i._parent.Type == PlayerType.Reborn) ? (i as SIGN_SPEED).HitUpdate(Time.fixedDeltaTime * (1f - _stats.WeightRatioSecond)) : i.HitUpdate(Time.fixedDeltaTime))).ToList();
        // Weak input (under 0.4) or standing on a one-way platform slows the player; with no input
        // on the ground the rate is 1.5×, so Deceleration 40 becomes 60 per second.
        if (Mathf.Abs(FrameInput.Move.x) < 0.4f || _standingOnOneway)
        {
            float num3 = _stats.Deceleration * 1f;
            if (this.FrameInput.Move.x == 0f && _grounded)
            {
                num3 += num3 / 2f;
            }

            _speed.x = Mathf.MoveTowards(_speed.x, 0f, num3 * Time.fixedDeltaTime);
        }

        if (Mathf.Abs(_speed.x) > _stats.MaxSpeed)
        {
            _speed.x = Mathf.MoveTowards(_speed.x, _stats.MaxSpeed * Mathf.Sign(_speed.x), _stats.Deceleration * Time.fixedDeltaTime);
        }

        // The speed moves toward the input direction × MaxSpeed at 2 × MaxSpeed per second, then
        // is clamped to ±MaxSpeed, or to 0 while flying. Example: MaxSpeed 8 and a step of 0.02
        // give 0.32 per step, so 0 to 8 takes 25 steps.
        float num4 = _stats.MaxSpeed;
        if (this.IsFlying)
        {
            num4 = 0;
        }
        float num5 = Math.Sign(FrameInput.Move.x) * _stats.MaxSpeed;
        num5 = Mathf.Clamp(Mathf.MoveTowards(_speed.x, num5, _stats.MaxSpeed * 2 * Time.fixedDeltaTime), -num4, num4);

        _speed.x = num5;
    }
    protected virtual void HandleVertical()
    {
        // On a one-way platform vertical speed is held at 0.
        if (_standingOnOneway)
        {
            _speed.y = 0f;
            return;
        }

        // On the ground and not rising, the grounding force applies and _stateFly becomes -1.
        if (_grounded && _speed.y <= 0.01f)
        {
            _speed.y = _stats.GroundingForce;
            _stateFly = -1;
        }
        else if (!this.IsFlying)
        {
            // When not flying: FlyDown sets a fixed fall of FallSpeed × WeightRatioSecond
            // downward; with _stateFly -1 the speed changes by a fifth of the gravity value per
            // second; otherwise it moves toward -5.5 × OriginMaxSpeed, twice as fast with vertical
            // input. Example: OriginMaxSpeed 4 caps the fall at 22. While flying, _speed.y is left
            // alone. Each branch mirrors the result into the outside y.
            float num = ((FrameInput.Move.y != 0f) ? 2f : 1f);
            float max = _stats.OriginMaxSpeed * 5.5f;
            float num2 = ((_currentExternalVelocity.y > 0f) ? _stats.Gravity : _stats.FallAcceleration) * MovementStats.aspectGravity;
            var fallSpeed = _stats.FallSpeed;
            if (FrameInput.FlyDown)
            {
                _speed.y = fallSpeed * _stats.WeightRatioSecond * -1;
                _currentExternalVelocity.y = _speed.y;
            }
            else if (_stateFly == -1)
            {
                _speed.y += (num2 * 0.2f) * Time.fixedDeltaTime;
                _currentExternalVelocity.y = _speed.y;
            }
            else
            {
                _speed.y = Mathf.MoveTowards(_speed.y, 0f - max, num * num2 * Time.fixedDeltaTime);
                _currentExternalVelocity.y = _speed.y;
            }
        }
    }

    public void SetCheckEdge(Vector3 edge) { }

    public void ChangeMaxSpeed(float ratio)
    {
        // One ratio serves both ground and fly speed caps.
        _stats.MaxSpeedRatio = ratio;
        _stats.MaxSpeedFlyRatio = ratio;
    }
    public void RenewFly()
    {
        // Only zeroes the body; ApplyMovement sets it again on the next step.
        _rb.velocity = Vector2.zero;
    }
    public void StopFly()
    {
        _rb.velocity = Vector2.zero;

        // FlyUp goes through HandleInput, which drops it while input is blocked, during a chase or
        // an auto-move, or during a ledge climb; HandleFly then decides with whatever FrameInput
        // holds.
        var flyUp = new FrameInput()
        {
            FlyUp = true
        };
        this.HandleInput(flyUp);
        this.HandleFly();
        this._parent.isUp = false;
        // Input is cleared after the dismount so the FlyUp does not linger into the next step.
        this.FrameInput = new FrameInput()
        {
            JumpDown = false,
            JumpUp = false,
            DashDown = false,
            Move = Vector2.zero,
            Key = false
        };
    }

    /// <summary>
    /// Set through SetIsMe; it decides whether control changes send the position and resync held
    /// input.
    /// </summary>
    private bool _isMe;

    public void SetIsMe(bool set)
    {
        _isMe = set;
    }
    public bool GetIsMe()
    {
        return _isMe;
    }
    public bool IsDie()
    {
        return _parent.IsDie;
    }
    public bool IsPK()
    {
        return _parent.GetIdFlag() == 3 || _parent.GetIdFlag() == 11;
    }
    private bool _isSendedIdle;
    private int _lastSend;
    private Vector3 _lastPosSend;
    public void SendPositionStatic()
    {
        // Sent once for each place the player stops at. HandleIdle clears the flag so the next idle is sent again.
        if (_isSendedIdle && _lastPosSend == transform.position)
        {
            return;
        }
        // -1 while _timeFlyDrop is within TimeMaxFly, and 0 after that or when the goal state is
        // Drop.
        var temp = this._timeFlyDrop <= _stats.TimeMaxFly ? -1 : 0;
        // A Drop goal always reports 0.
        temp = _autoMove.Type == TypeAutoMove.Drop ? 0 : temp;
        _lastSend = temp;
        _lastPosSend = transform.position;
        _isSendedIdle = true;

        // The sent mark is set even while disconnected, so a stop made offline is not sent later
        // unless the player moves or HandleIdle clears it.
        if (SocketManager.Instance.IsConnceted)
        {
            GameManager.Instance.SendPositionStatic(this.transform.position);
        }

    }

    public void SendTeleport()
    {
        if (SocketManager.Instance.IsConnceted)
        {
            // int_signTeleport travels with the position and player ID.
            GameManager.Instance.SendTeleport(this.transform.position, GetID(), this.int_signTeleport);
        }
    }
    private void OnSelect()
    {
        _onClickTarget.OnClickSelect();
    }
    public void OffSelected()
    {
        _onClickTarget.Unselect();
    }
    #endregion

    #region IObject

    public void Init(params object[] data)
    {
        // data[0] must be a Player, or the cast throws. The parent is stored before the connection
        // check, so GetID and IsDie work offline too.
        var obj = (Player)data[0];

        _parent = obj;

        if (SocketManager.Instance.IsConnceted == false)
        {
            return;
        }

        // Other players show join and fly dust; the local player registers its target UI and
        // starts its follow handler at MaxSpeed in front.
        if (GetID() != GameManager.Instance.GetMyId())
        {
            VFXJoinDust.SetActive(true);
            VFXFlyDust.SetActive(true);
            _playerVisual.Visual();
        }
        else
        {
            PlayerManager.Instance.OnPlayerSelected(_onClickTarget._targetUIInfo, GetID());
            GameManager.Instance.MyPlayerRef.GetFollowHandler().Init(PlayerStats.MaxSpeed, FollowPosition.Front);
        }
    }
    public long GetID()
    {
        return _parent.GetPlayerID();
    }
    public void Dispose()
    {
        // Unity's Destroy takes effect at the end of the frame, so GetID still reads the parent in
        // the lines after it.
        DOTween.Kill(this);
        Destroy(gameObject);
        if (SocketManager.Instance.IsConnceted == false)
        {
            return;
        }
        if (GetID() == GameManager.Instance.GetMyId())
        {
            GameManager.Instance.MyPlayerRef.GetFollowHandler().Dispose();
        }
    }

    public bool CheckMove()
    {
        // True only while an auto-move is flagged and its goal is set.
        var shouldMove = _hasAutoMove && _autoMove.Target != Vector3.zero;
        return shouldMove;
    }
    #endregion

    #region Teleport

    public void TeleportToTarget(Vector2 target, float duration, UnityAction callbackStart, UnityAction callbackEnd)
    {
        StartCoroutine(TryToTeleport(target, duration, callbackStart, callbackEnd));
    }

    private IEnumerator TryToTeleport(Vector2 target, float duration, UnityAction callbackStart, UnityAction callbackEnd)
    {
        // Hides, waits half the duration, shows again, runs callbackStart, tweens to target over
        // the full duration, then runs callbackEnd. Example: duration 1 means hidden for 0.5 s and
        // arrival at 1.5 s.
        PlayAnimation(AnimationKey.Hide);
        yield return new WaitForSeconds(duration / 2);
        PlayAnimation(AnimationKey.Show);
        callbackStart?.Invoke();
        transform.DOMove(target, duration);

        yield return new WaitForSeconds(duration);
        callbackEnd?.Invoke();
    }

    public int GetIdFlag()
    {
        // The last decimal digit of the ID, taken as a character minus '0'. Example: 12345 gives
        // 5.
        return GetID().ToString().Last() - '0';
    }

    #endregion

    [SerializeField] private bool _onAutoFarm;

    public void SetAutoFarm(bool set) => _onAutoFarm = set;

    /// <summary>Shapeshifted (BienHinh, or fused) until HoiPhuc.</summary>
    private bool isBienHinh;

    /// <summary>Where bullets start while shapeshifted; the player's position when not set.</summary>
    [SerializeField] private Transform _posBullet;
    private Vector2 PosBullet => _posBullet != null ? (Vector2)_posBullet.position : (Vector2)transform.position;

    /// <summary>The materials the player had before it turned invisible (TangHinh).</summary>
    private List<Material> _materialOrigin;

    private void BienHinh(long idSkin)
    {
        // With no parent only the flag changes.
        isBienHinh = true;
        _parent?.SetSkin((int)idSkin);
    }

    /// <summary>Back to the player's own skin.</summary>
    private void HoiPhuc()
    {
        isBienHinh = false;
        _parent?.SetSkin((int)_parent.GetProperties().SkinID);
    }

    /// <summary>Rooted: the player loses control until UnActiveTroi.</summary>
    private void ActiveTroi() => TakeAwayControl();

    private void UnActiveTroi() => ReturnControl();

    /// <summary>Fusion is a kind of shapeshift (IEffect_Fusion : IEffect_Shapeshifting).</summary>
    private void ActiveHopThe()
    {
        isBienHinh = true;
        // TypeHopThe comes from the player's properties and selects the fusion form.
        _parent?.IEffect_Fusion_ActiveEffect((int)_parent.GetProperties().TypeHopThe);
    }

    private void UnActiveHopThe() => HoiPhuc();

    /// <summary>Invisible: the renderers take the outline materials in place of origin.</summary>
    private void ActiveTangHinh(List<Material> origin, List<Material> outline)
    {
        _materialOrigin = origin;
        SetMaterials(outline);
    }

    private void UnActiveTangHinh(List<Material> origin)
    {
        // A null origin falls back to the materials saved when invisibility began.
        SetMaterials(origin ?? _materialOrigin);
    }

    /// <summary>The renderers' current materials (one each) and the player's character type.</summary>
    private List<Material> GetMaterialOrigin(out TypeCharacter currentType)
    {
        // Inactive renderers are included, and the list follows GetComponentsInChildren order,
        // which SetMaterials relies on to pair index with renderer.
        currentType = _parent != null ? _parent.GetProperties().TypeCharacter : default;
        List<Material> list = new List<Material>();
        foreach (Renderer item in GetComponentsInChildren<Renderer>(true))
        {
            list.Add(item.sharedMaterial);
        }
        return list;
    }

    private void SetMaterials(List<Material> materials)
    {
        if (materials == null)
            return;
        Renderer[] renderers = GetComponentsInChildren<Renderer>(true);
        // Pairs stop at the shorter of the two lists; renderers beyond it keep their materials.
        for (int i = 0; i < renderers.Length && i < materials.Count; i++)
        {
            renderers[i].sharedMaterial = materials[i];
        }
    }

    public bool IEffect_Shapeshifting_IsActive()
    {
        return this.isBienHinh;
    }

    public Vector2 IEffect_Shapeshifting_GetPosCreateBullet() => this.PosBullet;

    public void IEffect_Shapeshifting_Active(long idSkin)
    {
        this.BienHinh(idSkin);
    }

    public void IEffect_Shapeshifting_UnActive()
    {
        this.HoiPhuc();
    }

    public bool FaceFlip()
    {
        return _playerVisual.MyFaceFlip;
    }

    public void IEffect_Troi_ActiveEffect()
    {
        this.ActiveTroi();
    }

    public void IEffect_Troi_UnActiveEffect()
    {
        this.UnActiveTroi();
    }

    public void IEffect_Fusion_ActiveEffect()
    {
        this.ActiveHopThe();
    }

    public void IEffect_Fusion_UnActiveEffect()
    {
        this.UnActiveHopThe();
    }

    public void IEffect_TangHinh_ActiveEffect()
    {
    }

    public void IEffect_TangHinh_ActiveEffect_Local(List<Material> origin, List<Material> outline)
    {
        this.ActiveTangHinh(origin, outline);
    }

    public void IEffect_TangHinh_UnActiveEffect()
    {
    }

    public void IEffect_TangHinh_UnActiveEffect_Local(List<Material> origin)
    {
        this.UnActiveTangHinh(origin);
    }

    public List<Material> IEffect_TangHinh_GetMaterialOrigin(out TypeCharacter currentType)
    {
        return this.GetMaterialOrigin(out currentType);
    }

    /// <summary>
    /// Uses the parent's He type first, then the prefab's Type, and 0 when neither exists.
    /// </summary>
    public int GetHeType() => _parent?.HeType ?? this.prefabData?.Type ?? 0;

    /// <summary>The prefab's own settings: its He type, used when the player has none.</summary>
    [Serializable]
    public class PlayerPrefabData
    {
        public int Type;
    }

    [SerializeField] public PlayerPrefabData prefabData;

    /// <summary>Dust shown when another player joins the map (the join dust goes off after 2 s).</summary>
    [SerializeField] GameObject VFXJoinDust;
    [SerializeField] GameObject VFXFlyDust;

    /// <summary>Plays the animation of that key on the player's visual.</summary>
    private void PlayAnimation(AnimationKey key, bool loop = false)
    {
        _playerVisual?.PlayAnimation(key.ToString(), loop);
    }

    /// <summary>Turns the visual toward the direction of the move that starts.</summary>
    private void HandleMoveStart(Vector3 direction)
    {
        if (direction.x != 0f)
        {
            _playerVisual?.SetFlip(direction.x < 0f);
        }
    }

    /// <summary>Moves the body with this frame's speed plus the outside velocity.</summary>
    private void ApplyMovement()
    {
        _rb.velocity = _speed + _currentExternalVelocity;
    }

    /// <summary>Puts a player the server moves (not the own one) at the corrected position.</summary>
    private void HandlePositionUpdate(Vector2 pos)
    {
        transform.position = pos;
    }

    /// <summary>
    /// Reborn-owned marks count down slower in HandleHorizontal.
    /// </summary>
    private enum PlayerType
    {
        Normal,
        Reborn
    }

    private class SignOwner
    {
        public PlayerType Type;
    }

    /// <summary>A timed speed mark on the player; HitUpdate counts it down and says whether it is still on.</summary>
    private class SIGN_SPEED
    {
        public SignOwner _parent;
        public float _timeLeft;

        /// <summary>
        /// Example: 0.05 left and a step of 0.02 give 0.03 and true, then 0.01 and true, then -0.01
        /// and false, and the mark is dropped.
        /// </summary>
        public bool HitUpdate(float deltaTime)
        {
            _timeLeft -= deltaTime;
            return _timeLeft > 0f;
        }
    }

    /// <summary>The speed marks on the player. Nothing adds one in this version yet.</summary>
    private List<SIGN_SPEED> _sign_ShowList = new List<SIGN_SPEED>();
}
