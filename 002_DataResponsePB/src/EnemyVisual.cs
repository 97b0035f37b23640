/*
 * Drives the Spine-based look of one enemy. Init takes the enemy type, skin id and owning handle,
 * then empties the FX skeletons, hooks Spine completion callbacks and applies per-type scale and
 * position offsets. Animation requests enter through PlayAnim, which checks a lock flag.
 * PlayAnimInternal then picks a clip name, decides whether that clip takes the lock, plays it, and
 * on death detaches callbacks and deactivates the handle. Spine start and complete callbacks clear
 * the lock and replay a queued death request. Boss units can also show a timed chat bubble through
 * EnemyFxController, and Dispose tears everything down before destroying the GameObject.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Spine;
using Spine.Unity;
using TMPro;
using UnityEngine;
using AnimationState = Spine.AnimationState;
using Event = Spine.Event;

public partial class EnemyVisual : UnitRenderer
{
    /// <summary>
    /// Owning enemy handle, passed as the third Init argument. It supplies property data, the id in
    /// map and the Visibles list, and Dispose sets it to null.
    /// </summary>
    private EnemyHandle _handle;
    [SerializeField] private Transform _selectArrow;
    [SerializeField] private SkeletonAnimation _spineFxFront;
    [SerializeField] private SkeletonAnimation _spineFxBehind;

    /// <summary>
    /// Enemy type cast from TypeEnemy in Init and overwritten by ChangeType. SetScaleByIdType and
    /// ChangeType compare it with TypeEnemy.BossEnemy.
    /// </summary>
    [SerializeField] private long _idType;
    private int _IdInMap;
    private int _skinId;
    /// <summary>
    /// Filled by BuildAtkAnimList with either one or three attack clip names.
    /// </summary>
    private List<string> _atkAnimList;
    private int _atkToggle;

    [Header("Boss Chat Bubble")]
    [SerializeField] private SpriteRenderer _bgChat;
    [SerializeField] private TMP_Text _textChat;
    private Coroutine _chatCoroutine;
    /// <summary>
    /// Fallback bubble lifetime in seconds, used when BossDialogConfig.ChatBubbleDuration is not
    /// positive.
    /// </summary>
    private const float ChatDisplayDuration = 5f;

    [Header("Mark Minimap")]
    [SerializeField] private SpriteRenderer _markMinimap;

    /// <summary>
    /// While set, PlayAnim refuses every request except a queued die or a configured teleport. The
    /// Spine start and complete callbacks and ReleaseCombatAnimationLock clear it.
    /// </summary>
    private bool _isAnimationLocked;
    /// <summary>
    /// One pending slot only: a later queued request overwrites the earlier one, and
    /// ReleaseCombatAnimationLock replays it after unlocking.
    /// </summary>
    private bool _hasPendingAnim;
    private StateAnimEnemy _pendingState;
    private bool _pendingLoop;
    /// <summary>
    /// Handle of the teleport freeze coroutine, kept so a new teleport and Dispose can stop the
    /// running one.
    /// </summary>
    private Coroutine ActionFreezeAnim;
    #region ======================== SETUP ========================
    public int GetIdInMap() => _IdInMap;

    /// <summary>
    /// Ensures chat bubble references are set up.
    /// If _bgChat is not assigned in the inspector, auto-find "Bg_chat" child.
    /// If _textChat is not assigned, auto-find "Txt_chat" child.
    /// </summary>
    private void EnsureChatBubble()
    {
        if (_bgChat == null)
        {
            var bgChatGoT = transform.Find("Bg_chat");
            if (bgChatGoT != null)
            {
                _bgChat = bgChatGoT.GetComponent<SpriteRenderer>();
                if (_bgChat == null)
                    Debug.LogWarning($"[EnemyVisual][BossDialog][Setup] '{bgChatGoT.name}' has no SpriteRenderer.");
            }
            else
            {
                // The "(TMP)" child name is tried only when the plain child is absent. If the
                // plain child exists but lacks the component, only a warning is logged.
                var bgChatGo = transform.Find("Bg_chat (TMP)");
                if (bgChatGo != null)
                    _bgChat = bgChatGo.GetComponent<SpriteRenderer>();
                else
                    Debug.LogWarning($"[EnemyVisual][BossDialog][Setup] '{name}' missing child 'Bg_chat' and 'Bg_chat (TMP)'.");
            }
        }

        if (_textChat == null)
        {
            var txtChatGoT = transform.Find("Txt_chat");
            if (txtChatGoT != null)
            {
                _textChat = txtChatGoT.GetComponent<TMP_Text>();
                if (_textChat == null)
                    Debug.LogWarning($"[EnemyVisual][BossDialog][Setup] '{txtChatGoT.name}' has no TMP_Text component.");
            }
            else
            {
                var txtChatGo = transform.Find("Txt_chat (TMP)");
                if (txtChatGo != null)
                    _textChat = txtChatGo.GetComponent<TMP_Text>();
                else
                    Debug.LogWarning($"[EnemyVisual][BossDialog][Setup] '{name}' missing child 'Txt_chat' and 'Txt_chat (TMP)'.");
            }
        }
    }

    /// <summary>
    /// EnemyHandle.Init passes the enemy's TypeEnemy, its skin id and itself, in that order.
    /// </summary>
    public override void Init(params object[] data)
    {
        // The casts are unchecked, so arguments in another order or of another type throw
        // InvalidCastException. Index 2 must also be non-null, because the next lines read the
        // handle.
        _handle = (EnemyHandle)data[2];
        _idType = (long)(TypeEnemy)data[0];

        _IdInMap = (int)_handle.GetIdInMap();
        // Convert.ToInt32 accepts any boxed numeric type, unlike the direct casts above.
        _skinId = Convert.ToInt32(data[1]);

        EnsureChatBubble();

        // Both bubble parts start hidden; ShowBossDialog turns them on.
        if (_bgChat != null)
            _bgChat.gameObject.SetActive(false);
        if (_textChat != null)
            _textChat.gameObject.SetActive(false);
        if (this._markMinimap != null)
            this._markMinimap.gameObject.SetActive(this.MarkInMiniMap);

        if (this._spineFxFront != null)
        {
            // Clearing the data asset and re-initializing with overwrite leaves both FX skeletons
            // empty until something assigns new data.
            this._spineFxFront.skeletonDataAsset = null;
            this._spineFxFront.Initialize(true);
        }

        if (this._spineFxBehind != null)
        {
            this._spineFxBehind.skeletonDataAsset = null;
            this._spineFxBehind.Initialize(true);
        }

        if (this._spine != null)
        {
            SkeletonAnimation skeletonAnimation = this._spine;
            if (skeletonAnimation != null)
            {
                // Initialize(false) builds the skeleton only if it is not valid yet; an already
                // initialized skeleton keeps its state.
                skeletonAnimation.Initialize(false);
            }
        }
        this.ActiveVisual(false);
        if (this._handle != null)
        {
            // Every visible of the handle is snapped to the handle's position and rotation, so all
            // of them start aligned with it.
            var rotated = this._handle.transform.rotation;
            foreach (var item in this._handle.Visibles)
            {
                item.Teleport(this._handle.transform.position, rotated, 0f, true);
            }
        }

        // When no skeleton is set, the SkeletonAnimation found in children is adopted.
        if (this._spine == null)
        {
            SkeletonAnimation componentInChildren = this.GetComponentInChildren<SkeletonAnimation>();
            if (componentInChildren != null)
            {
                this._spine = componentInChildren.gameObject.GetComponent<SkeletonAnimation>();
            }
        }

        if (this._spine != null)
        {
            SkeletonAnimation skeletonAnimation2 = this._spine;
            if (skeletonAnimation2 != null)
            {
                // A time scale of 1 matches the value FreezeAnimation restores. OnTrackComplete
                // subscribed here is removed again in UnsubscribeSpineAnimationCallbacks.
                skeletonAnimation2.state.TimeScale = 1f;
                skeletonAnimation2.state.Complete += this.OnTrackComplete;
            }
        }
        // The FX and scale steps run after _spine is resolved, because the boss branch of
        // SetScaleByIdType reads _spine.transform.
        EnemyFxController.Instance.PlayEnemyFx(this);
        EnemyFxController.Instance.PlayFxColliderAura(this);
        this.SetScaleByIdType((int)this._idType);
        this.TargetVisualInit();
    }

    /// <summary>
    /// Teardown order: stop the freeze coroutine, clear the lock, kill tweens and detach Spine
    /// callbacks before the references are nulled, because each of those steps reads _spine.
    /// The GameObject is destroyed last.
    /// </summary>
    public override void Dispose()
    {
        if (this.ActionFreezeAnim != null)
        {
            StopCoroutine(this.ActionFreezeAnim);
        }

        this.ResetAnimationLock();
        this.Kill();
        this.UnsubscribeSpineAnimationCallbacks();
        if (this._spine != null)
        {
            // this._spine.visualManager = null; (the skeleton keeps no link to a visual manager in this version)
        }
        if (this._spine != null)
        {
            SkeletonAnimation skeletonAnimation = this._spine;
            if (skeletonAnimation != null)
            {
                skeletonAnimation.Initialize(false);
            }
        }
        // After this, a later PlayAnimInternal call sees _spine as null and only logs a skip.
        this._spine = null;
        this.touchZone = null;
        this._selectArrow = null;
        this._spineFxFront = null;
        this._spineFxBehind = null;
        this._handle = null;
        this.OnCompleted = null;
        this.VisualCompleted = null;
        this.IsActiveSkinNew = false;
        UnityEngine.Object.Destroy(base.gameObject);
    }

    /// <summary>
    /// Case-sensitive match on the name: "Skill_1_loop" gives true, "skill_1" gives false.
    /// </summary>
    private bool IsAnimAtkBasic(string anim)
    {
        bool result;
        if (!anim.Contains("Ki_1"))
        {
            result = anim.Contains("Skill_1");
        }
        else
        {
            result = true;
        }
        return result;
    }

    /// <summary>
    /// The behind FX object is activated before its tracks are cleared, then the GameObject of the
    /// current timeline is destroyed.
    /// </summary>
    public void OffFxAtk()
    {
        if (this._spineFxBehind != null)
        {
            GameObject gameObject = this._spineFxBehind.gameObject;
            if (gameObject != null && !gameObject.activeSelf)
            {
                gameObject.SetActive(true);
            }
        }

        if (this._spineFxBehind != null)
        {
            this._spineFxBehind.state.ClearTracks();
        }

        if (this.timeline != null)
        {
            UnityEngine.Object.Destroy(this.timeline.gameObject);
        }
    }
    #endregion

    #region PLAY ANIMATION

    public bool IsAnimationLocked => _isAnimationLocked;
    public bool IsAnimAtkComplete => !_isAnimationLocked;

    /// <summary>
    /// While locked, die is queued and replayed on release, and teleport passes only when
    /// TELEPORT_TO_TARGET_POSITION_ANIM is set. Every other state, atk and ATTACK_ULTI included, is
    /// dropped with a warning and not queued.
    /// </summary>
    public void PlayAnim(StateAnimEnemy state, bool loop)
    {
        if (_isAnimationLocked)
        {
            if (state == StateAnimEnemy.die)
            {
                QueuePendingAnim(state, loop);
                return;
            }

            if (state == StateAnimEnemy.TELEPORT_TO_TARGET_POSITION
                && !string.IsNullOrWhiteSpace(TELEPORT_TO_TARGET_POSITION_ANIM))
            {
                PlayAnimInternal(state, loop);
                return;
            }

            if (state != StateAnimEnemy.atk && state != StateAnimEnemy.ATTACK_ULTI)
            {
                Debug.LogWarning($"[EnemyVisual][PlayAnim] Ignore {state} while {_pendingState} is active.");
                return;
            }

            // Blocked here means blocked completely - no queue
            Debug.LogWarning($"[EnemyVisual][PlayAnim] Ignore {state} while {_pendingState} is active.");
            return;
        }

        PlayAnimInternal(state, loop);
    }

    /// <summary>
    /// Guards run in order: no skeleton, inactive skeleton, a dead enemy asked for anything but
    /// die, then the id-type special case. Only after these is a clip chosen, checked for locking
    /// and played.
    /// </summary>
    private void PlayAnimInternal(StateAnimEnemy state, bool loop)
    {
        if (this._spine == null)
        {
            Debug.Log($"[EnemyVisual][PlayAnim] Skip {state}: targetVisual has not been created yet.");
            return;
        }

        // An inactive skeleton skips the request silently, without a log.
        if (!this._spine.gameObject.activeInHierarchy)
        {
            return;
        }

        if (this._handle != null && this._handle.IsDie()
            && state != StateAnimEnemy.die)
        {
            Debug.Log($"[EnemyVisual][PlayAnim] Skip {state}: enemy is in death state.");
            return;
        }

        // For this one id type no Spine clip is played here: teleport becomes a tween jump, and
        // every other state is ignored.
        if (this._handle != null && this._handle.Property != null && this._handle.Property.GetEnemyIdType() == "instance_broly")
        {
            if (state == StateAnimEnemy.TELEPORT_TO_TARGET_POSITION)
                this.JumpTeleport_Instance_Broly();
            return;
        }

        // The previous freeze is stopped so only one coroutine writes TimeScale.
        // FreezeAnimation(0.6, 0.5, 1) waits one frame, freezes for 0.5 s, then restores a time
        // scale of 1.
        if (state == StateAnimEnemy.TELEPORT_TO_TARGET_POSITION)
        {
            if (this.ActionFreezeAnim != null)
                StopCoroutine(this.ActionFreezeAnim);
            this.ActionFreezeAnim = StartCoroutine(this.FreezeAnimation(0.6f, 0.5f, 1f));
        }

        // From here _handle and its Property must be non-null. The default name is the enum name,
        // so atk becomes "atk", and a DEFENSE id type that is not StaticTarget replaces every
        // request with MOVE_DODGE.
        var anim = state.ToString();
        if (GetState(this._handle.Property.GetEnemyIdType()) == StateAnimEnemy.DEFENSE
            && !this._handle.Property.GetPropertyEnum().Contains(PropertyEnum.StaticTarget))
        {
            anim = nameof(StateAnimEnemy.MOVE_DODGE);
        }

        string resolvedAnimName = this.ResolveEnemyAnim(anim, state);

        // Attack FX is cleared for every clip except dodge, move-next and names containing "Ki_1"
        // or "Run", so moving and charging keep their FX.
        if (!string.Equals(anim, nameof(StateAnimEnemy.MOVE_DODGE), StringComparison.OrdinalIgnoreCase)
            && !string.Equals(anim, nameof(StateAnimEnemy.MOVE_NEXT), StringComparison.OrdinalIgnoreCase)
            && !anim.Contains("Ki_1") && !anim.Contains("Run"))
        {
            this.OffFxAtk();
        }

        // A die request is dropped once this visual is no longer in the handle's Visibles list.
        if (state == StateAnimEnemy.die
            && (this._handle == null || this._handle.Visibles == null || !this._handle.Visibles.Contains(this)))
        {
            Debug.Log($"[EnemyVisual][PlayAnim] Skip {state}: visual is no longer available.");
            return;
        }

        // The raw name is checked first: "atk" or "die" match IsLockableAnimName directly, so they
        // go through PlayAnimationLocked without using the resolved name.
        if (IsLockableAnimName(anim))
        {
            PlayAnimationLocked(state, loop, anim);
            return;
        }

        if (state == StateAnimEnemy.die)
        {
            ClearCombatAnimationLock();
        }

        // This second check uses the resolved name. A non-looping teleport always locks, as does a
        // clip resolved to a name such as "Atk_1".
        if (ShouldLockAfterPlay(state, loop, resolvedAnimName))
        {
            PlayAnimationLocked(state, loop, resolvedAnimName);
            return;
        }

        // The unresolved name is played here; the resolved name is used only for the lock and
        // teleport-freeze checks. A looping state that is already playing is not restarted.
        this._spine.PlayAnimation(null, anim, loop, !loop);
        // A match on the configured teleport clip starts a shorter 0.2 s freeze. It is not stored
        // in ActionFreezeAnim, so it is not stopped early.
        if (TELEPORT_TO_TARGET_POSITION_ANIM == resolvedAnimName)
        {
            this.StartCoroutine(this.FreezeAnimation(0.6f, 0.2f, 1f));
        }

        // When PlayDataSkill returns null, the previous timeline reference is kept.
        Timeline t = HandleTimeline.Instance.PlayDataSkill(anim, this);
        if (t != null)
        {
            this.timeline = t;
        }

        // Death teardown: callbacks are detached, the skeleton is left as is, the touch zone is
        // destroyed and the handle deactivated. "EVENT.SAY_HELLO" is then sent with this visual.
        if (state == StateAnimEnemy.die)
        {
            UnsubscribeSpineAnimationCallbacks();

            if (this._spine != null)
            {
                this._spine.Initialize(false);
            }

            if (this.touchZone != null)
            {
                UnityEngine.Object.Destroy(this.touchZone.gameObject);
                this.touchZone = null;
            }

            if (this._handle != null)
            {
                this._handle.Deactive();
            }

            JalnoVia.DesignPattern.ObserverMultiThread.Instance.NotifySub("EVENT.SAY_HELLO", (new UnitRenderer[]
            {
                this
            }));
        }
    }

    /// <summary>
    /// Moves the handle's first visible, not necessarily this one. It jumps to the midpoint between
    /// itself and the player, raised by 2, in 0.3 s after a 0.2 s delay. On completion it snaps to
    /// the player, plays atk, scales to 2, then schedules three zero-length jumps back to its
    /// start, each restoring the original scale.
    /// </summary>
    private void JumpTeleport_Instance_Broly()
    {
        var unitPos = this._handle.Visibles[0].Visual.position;
        var targetPos = GameManager.Instance.MyPlayerRef.GetTransform().position;
        var pos = (targetPos + unitPos) / 2f;
        var unitScale = this._handle.Visibles[0].Visual.transform.localScale;

        this._handle.Visibles[0].Visual.transform.DOJump(new Vector3(pos.x, pos.y + 2f, pos.z), 1f, 1, 0.3f, true)
            .SetDelay(0.2f)
            .SetEase(Ease.InQuint)
            .OnComplete(delegate ()
            {
                this._handle.Visibles[0].Visual.transform.position = targetPos;
                this._handle.Visibles[0].PlayAnim(StateAnimEnemy.atk, false);
                this._handle.Visibles[0].Visual.localScale = new Vector3(2f, 2f);
                var count = 0;
                while (count < 3)
                {
                    // The delay is count + 1.2, so the three return jumps fire at 1.2, 2.2 and 3.2
                    // s.
                    this._handle.Visibles[0].Visual.transform.DOJump(new Vector3(unitPos.x, unitPos.y, unitPos.z), 8f, 1, 0f, true)
                        .SetDelay(count + 1.2f)
                        .OnComplete(delegate ()
                        {
                            this._handle.Visibles[0].Visual.localScale = unitScale;
                        });
                    count++;
                }
            });
    }

    /// <summary>
    /// Gives the clip length in seconds from the skeleton data. A missing skeleton or clip yields
    /// 0.01 instead of 0.
    /// </summary>
    public float GetDurationAnim(string nameAnim)
    {
        float result;
        if (this._spine != null && this._spine.Skeleton.Data.FindAnimation(nameAnim) != null)
        {
            result = this._spine.Skeleton.Data.FindAnimation(nameAnim).Duration;
        }
        else
        {
            result = 0.01f;
        }
        return result;
    }

    /// <summary>
    /// Searches in two passes. The first tries each candidate in order as an exact Spine name; the
    /// second tries each as a case-insensitive substring of any animation name. An exact match on
    /// any candidate beats a substring match on an earlier one: candidates ("atk", "Atk_1") on a
    /// skeleton holding "Atk_1" and "atk_loop" return "Atk_1". Blank candidates are skipped, and
    /// null means no match.
    /// </summary>
    private static string TryFindEnemyAnimation(SkeletonData data, params string[] candidates)
    {
        foreach (var candidate in candidates)
        {
            if (string.IsNullOrWhiteSpace(candidate))
            {
                continue;
            }

            var animation = data.FindAnimation(candidate);
            if (animation != null)
            {
                return animation.Name;
            }
        }

        foreach (var candidate in candidates)
        {
            if (string.IsNullOrWhiteSpace(candidate))
            {
                continue;
            }

            var animation = data.Animations.FirstOrDefault(item =>
                item.Name != null && item.Name.IndexOf(candidate, StringComparison.OrdinalIgnoreCase) >= 0);
            if (animation != null)
            {
                return animation.Name;
            }
        }

        return null;
    }

    /// <summary>
    /// Maps a request to a clip name that exists in the skeleton; non-attack, non-teleport states
    /// come back unchanged. A teleport with a configured clip name looks only for that name and
    /// falls back to anim.
    /// </summary>
    private string ResolveEnemyAnim(string anim, StateAnimEnemy state)
    {
        if (this._spine == null)
        {
            return anim;
        }

        var data = this._spine != null
            ? this._spine.skeleton.Data
            : null;
        if (data == null)
        {
            return anim;
        }

        if (state == StateAnimEnemy.TELEPORT_TO_TARGET_POSITION
            && !string.IsNullOrWhiteSpace(TELEPORT_TO_TARGET_POSITION_ANIM))
        {
            var configuredAnim = TryFindEnemyAnimation(data, TELEPORT_TO_TARGET_POSITION_ANIM);
            return configuredAnim ?? anim;
        }

        if (state == StateAnimEnemy.atk || state == StateAnimEnemy.ATTACK_ULTI)
        {
            // The requested name comes first, so a clip named after the request wins. On a
            // skeleton that holds only "Skill_1", an atk request resolves to "Skill_1".
            var attackCandidates = new[]
            {
                anim,
                nameof(StateAnimEnemy.atk),
                "Atk_1",
                "Atk1",
                "Atk_2",
                "Atk2",
                "Skill_1",
                "Skill_2",
                "Ki_1",
                "Attack"
            };
            var attackAnim = TryFindEnemyAnimation(data, attackCandidates);
            if (attackAnim != null)
            {
                return attackAnim;
            }
        }

        // Reached only when TELEPORT_TO_TARGET_POSITION_ANIM is blank, since the configured case
        // returned above. The first candidate is therefore skipped, and the move clips are tried
        // instead.
        if (state == StateAnimEnemy.TELEPORT_TO_TARGET_POSITION)
        {
            var teleportAnim = TryFindEnemyAnimation(
                data,
                TELEPORT_TO_TARGET_POSITION_ANIM,
                nameof(StateAnimEnemy.MOVE_NEXT),
                nameof(StateAnimEnemy.MOVE_DODGE),
                "Move_next",
                "Run");
            if (teleportAnim != null)
            {
                return teleportAnim;
            }
        }

        return anim;
    }

    /// <summary>
    /// DualShot gives three copies of basic attack 1, GrenadeShot gives the sequence 1, 2, 1, and
    /// any other enemy gets a single basic attack 1.
    /// </summary>
    private void BuildAtkAnimList()
    {
        this._atkAnimList = new List<string>();

        var combatStatsComponent = this._handle.Property;
        var propertiesEquipment = combatStatsComponent != null
            ? combatStatsComponent.GetPropertyEnum()
            : this._handle.Property.GetPropertyEnum();

        if (propertiesEquipment.Contains(PropertyEnum.DualShot))
        {
            this._atkAnimList.Add(this._handle.Property.GetAnimationAtkBasic(1));
            this._atkAnimList.Add(this._handle.Property.GetAnimationAtkBasic(1));
            this._atkAnimList.Add(this._handle.Property.GetAnimationAtkBasic(1));
        }
        else if (propertiesEquipment.Contains(PropertyEnum.GrenadeShot))
        {
            this._atkAnimList.Add(this._handle.Property.GetAnimationAtkBasic(1));
            this._atkAnimList.Add(this._handle.Property.GetAnimationAtkBasic(2));
            this._atkAnimList.Add(this._handle.Property.GetAnimationAtkBasic(1));
        }
        else
        {
            this._atkAnimList.Add(this._handle.Property.GetAnimationAtkBasic(1));
        }

        if (this._atkAnimList == null || this._atkAnimList.Count == 0)
        {
            this._atkAnimList = new List<string>
            {
                this._handle.Property.GetAnimationAtkBasic(1)
            };
        }
    }

    /// <summary>
    /// Plays the warning clip, then holds a coroutine that yields on it for 1.9 s.
    /// </summary>
    private IEnumerator WarningSkill()
    {
        this.PlayAnim(StateAnimEnemy.WARNING_SKILL, false);
        yield return new WaitForSeconds(1.9f);
    }

    #endregion
    #region ======================== OTHER METHOD ========================
    protected override void ChangeType(object type, long skinID)
    {
        // Each call adds another handler that forwards Spine events to HandleTimeline; this method
        // requires _spine to be set.
        this._spine.state.Event += delegate(TrackEntry entry, Event e)
        {
            HandleTimeline.Instance.runEventAnim(this, e);
        };
        this._idType = (long)type;
        this.ActiveVisual(false);
        this.ActiveVisual(true);
        EnemyHandle handle = this._handle;
        if (handle != null)
        {
            EnemyProperties property = handle.Property;
            if (property != null)
            {
                this.gameObject.name = property.GetDefId();
            }
        }
        this.TargetVisualInit();
        this.IsActiveSkinNew = false;
        this.EnableBurstNewSkin();
        // Boss types get a skeleton scale of 2 and all other types 1.
        float visualScale = ((int)this._idType == (int)TypeEnemy.BossEnemy) ? 2 : 1;
        this._spine.transform.localScale = new Vector3(visualScale, visualScale);
    }

    /// <summary>
    /// Yields one frame at a time until the skeleton and its animation state exist.
    /// </summary>
    private IEnumerator WaitChangeAnim()
    {
        while (this._spine == null || this._spine.state == null)
        {
            yield return 1;
        }
        yield break;
    }

    /// <summary>
    /// Removing a handler that was never added is a no-op for C# events, so this can run more than
    /// once, as it does in Dispose and on death.
    /// </summary>
    private void UnsubscribeSpineAnimationCallbacks()
    {
        if (this._spine != null &&
            this._spine != null &&
            this._spine.state != null)
        {
            this._spine.state.Event -= this.OnSkillEventTrigger;
            this._spine.state.Start -= this.OnAnimationStart;
            this._spine.state.Complete -= this.OnAnimationComplete;
            this._spine.state.Complete -= this.OnTrackComplete;
        }
    }

    private void ClearCombatAnimationLock()
    {
        this._isAnimationLocked = false;
    }

    private void QueuePendingAnim(StateAnimEnemy state, bool loop)
    {
        this._hasPendingAnim = true;
        this._pendingState = state;
        this._pendingLoop = loop;
    }

    /// <summary>
    /// die, atk and ATTACK_ULTI always count; teleport counts only when it does not loop.
    /// </summary>
    private static bool IsLockableState(StateAnimEnemy state, bool loop)
    {
        return state == StateAnimEnemy.die
            || state == StateAnimEnemy.atk
            || state == StateAnimEnemy.ATTACK_ULTI
            || (!loop && state == StateAnimEnemy.TELEPORT_TO_TARGET_POSITION);
    }

    private static bool ShouldLockAfterPlay(StateAnimEnemy state, bool loop, string resolvedAnimName)
    {
        return (!loop && state == StateAnimEnemy.TELEPORT_TO_TARGET_POSITION)
            || IsLockableAnimName(resolvedAnimName);
    }

    /// <summary>
    /// Comparisons ignore case, and any name containing "ATK" or "ATTACK" matches. "Atk_1" and
    /// "AIM_ATTACK" therefore match by substring, while "Skill_1" and "Ki_1" do not. A null or
    /// blank name gives false.
    /// </summary>
    private static bool IsLockableAnimName(string animName)
    {
        if (string.IsNullOrWhiteSpace(animName))
        {
            return false;
        }

        return string.Equals(animName, nameof(StateAnimEnemy.die), StringComparison.OrdinalIgnoreCase)
            || string.Equals(
                animName,
                TELEPORT_TO_TARGET_POSITION_ANIM,
                StringComparison.OrdinalIgnoreCase)
            || animName.IndexOf("ATK", StringComparison.OrdinalIgnoreCase) >= 0
            || animName.IndexOf("ATTACK", StringComparison.OrdinalIgnoreCase) >= 0
            || string.Equals(animName, nameof(StateAnimEnemy.atk), StringComparison.OrdinalIgnoreCase)
            || string.Equals(animName, nameof(StateAnimEnemy.ATTACK_ULTI), StringComparison.OrdinalIgnoreCase)
            || string.Equals(animName, nameof(StateAnimEnemy.AIM_ATTACK), StringComparison.OrdinalIgnoreCase)
            || string.Equals(
                animName,
                nameof(StateAnimEnemy.AIM_ATTACK_TO_TARGET_POSITION),
                StringComparison.OrdinalIgnoreCase)
            || string.Equals(
                animName,
                nameof(StateAnimEnemy.ATTACK_TO_TARGET_POSITION),
                StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// A lockable clip starting while locked is treated as an interruption. The lock and the
    /// pending request are dropped, callbacks are detached, the enemy is torn down as on death, and
    /// the skill event and both completion callbacks are raised.
    /// </summary>
    private void OnAnimationStart(TrackEntry trackEntry)
    {
        if (!this._isAnimationLocked || trackEntry == null)
        {
            return;
        }

        var animName = trackEntry.Animation != null ? trackEntry.Animation.Name : null;
        if (!IsLockableAnimName(animName))
        {
            return;
        }

        this._isAnimationLocked = false;
        this._hasPendingAnim = false;

        UnsubscribeSpineAnimationCallbacks();

        Debug.LogWarning($"[EnemyVisual][AnimLock] Spine start interrupted {animName}. Entering fallback.");

        if (this._spine != null)
        {
            this._spine.Initialize(false);
        }

        if (this.touchZone != null)
        {
            UnityEngine.Object.Destroy(this.touchZone.gameObject);
            this.touchZone = null;
        }

        if (this._handle != null)
        {
            this._handle.Deactive();
        }

        this.OnSkillEventTrigger();
        this.OnCompleted?.Invoke(this);
        this.VisualCompleted?.Invoke(this);
    }

    /// <summary>
    /// When unlocked or the clip is not lockable, only a non-lockable clip on track 0 is forwarded
    /// to OnTrackComplete. A lockable clip finishing under lock releases the lock first, which may
    /// replay a queued die, and only a finished die is then forwarded.
    /// </summary>
    private void OnAnimationComplete(TrackEntry trackEntry)
    {
        if (trackEntry == null)
        {
            return;
        }

        var animName = trackEntry.Animation != null ? trackEntry.Animation.Name : null;
        if (!this._isAnimationLocked || !IsLockableAnimName(animName))
        {
            if (trackEntry.TrackIndex == 0 && !IsLockableAnimName(animName))
            {
                this.OnTrackComplete(trackEntry);
            }
            return;
        }

        Debug.LogWarning($"[EnemyVisual][AnimLock] Animation {animName} OnAnimationComplete");
        var wasDeath = string.Equals(animName, nameof(StateAnimEnemy.die), StringComparison.OrdinalIgnoreCase);
        this.ReleaseCombatAnimationLock();

        if (wasDeath)
        {
            this.OnTrackComplete(trackEntry);
        }
    }

    /// <summary>
    /// Clears the flag before replaying, so the PlayAnim guard lets the queued request through.
    /// Without a queued request it only unlocks.
    /// </summary>
    private void ReleaseCombatAnimationLock()
    {
        if (!this._isAnimationLocked)
        {
            return;
        }

        this._isAnimationLocked = false;

        if (!this._hasPendingAnim)
        {
            return;
        }

        this._hasPendingAnim = false;
        this.PlayAnim(this._pendingState, this._pendingLoop);
    }

    public void ForceUnlockCombatAnimation()
    {
        this.ReleaseCombatAnimationLock();
    }

    /// <summary>
    /// Briefly freezes the skeleton animation, then restores its time scale.
    /// </summary>
    IEnumerator FreezeAnimation(float delay, float timeFreeze, float timeScaleOrigin)
    {
        // The skeleton keeps playing for one frame, then freezes for timeFreeze seconds of scaled
        // time. It is then set to timeScaleOrigin, not to whatever scale it had before.
        yield return null;
        this._spine.state.TimeScale = 0f;
        yield return new WaitForSeconds(timeFreeze);//delay
        this._spine.state.TimeScale = timeScaleOrigin;
    }

    void OnValidate()
    {
    }

    /// <summary>
    /// trigger fx_hit on visual, add blinking effect for boss
    /// </summary>
    public void HandleHit()
    {
        Vector3 worldPoint;
        // The hit effect is spawned only when a touch point on the collider is found. The pooled
        // object is parented to the skeleton, reset to setup pose with cleared tracks, then given
        // "animation" so it plays from the start.
        if (Utilities.GetWorldPointTouchCollider(out worldPoint, this._handle))
        {
            GameObject freeGameObjectInPool = ResourceManager.HitPrefabs();
            freeGameObjectInPool.transform.SetParent(this._spine.transform);
            freeGameObjectInPool.transform.position = worldPoint;
            SkeletonAnimation component = freeGameObjectInPool.GetComponent<SkeletonAnimation>();
            component.Skeleton.SetSlotsToSetupPose();
            component.state.ClearTracks();
            component.AnimationName = "animation";
        }

        if (this.IsBossUnit())
        {
            Utilities.BlinkingEffect(this._spine, Color.white, 0.2f);
        }
    }

    public void ActiveVisual(bool isShow)
    {
        return;
    }

    public Transform GetTransformVisual()
    {
        // Returns the handle's transform, not the skeleton's.
        return this._handle.transform;
    }

    public Transform GetTransform()
    {
        Transform transform;
        // Null until a skeleton has been resolved.
        if (this._spine == null)
        {
            transform = null;
        }
        else
        {
            transform = this._spine.transform;
        }
        return transform;
    }

    private void SetScaleByIdType(int idType)
    {
        if (idType == (int)TypeEnemy.BossEnemy)
        {
            // Boss: super big size
            float bossScaleOrigin = Math.Max(GlobalValue.scaleBoss, 3f);
            // FlagBossBroly forces a scale of 2; otherwise GetBossScale is used, and the other
            // values are only its null fallback. bossScaleOrigin is at least 3, so
            // GlobalValue.scaleBoss 2.5 becomes 3.
            float visualScale = _handle.Property.GetPropertyEnum().Contains(PropertyEnum.FlagBossBroly)
                ? 2
                : this._handle?.Property?.GetBossScale() ?? (_handle.Property.IsBossFinalBroly() ? 2 : bossScaleOrigin);

            // Also scale the selection arrow and spine FX
            if (this._selectArrow != null)
            {
                this._selectArrow.transform.localScale = new Vector3(visualScale, visualScale, 1);
                // The arrow sits 3 × scale above the skeleton, so a scale of 2 puts it 6 units up.
                this._selectArrow.position = _spine.transform.position + new Vector3(0, 3 * visualScale, 0);
            }

            if (this._spineFxFront != null)
            {
                this._spineFxFront.transform.localScale = new Vector3(visualScale, visualScale, 1);
            }

            if (this._spineFxBehind != null)
            {
                this._spineFxBehind.transform.localScale = new Vector3(visualScale, visualScale, 1);
            }

            // Asset-specific offsets for bosses whose models have a different transform
            string enemyIdTypeStr = _handle?.Property?.GetEnemyIdType();
            if (!string.IsNullOrWhiteSpace(enemyIdTypeStr) &&
                (enemyIdTypeStr.Contains("broly", StringComparison.OrdinalIgnoreCase) ||
                 enemyIdTypeStr.Contains("goku", StringComparison.OrdinalIgnoreCase) ||
                 enemyIdTypeStr.Contains("boss_frieza_h1", StringComparison.OrdinalIgnoreCase) ||
                 enemyIdTypeStr.Contains("boss_golden_cold_h1", StringComparison.OrdinalIgnoreCase) ||
                 enemyIdTypeStr.Contains("boss_golden_cold_h2", StringComparison.OrdinalIgnoreCase) ||
                 enemyIdTypeStr.Contains("boss_golden_cold_h3", StringComparison.OrdinalIgnoreCase) ||
                 enemyIdTypeStr.Contains("boss_golden_cold_h4", StringComparison.OrdinalIgnoreCase) ||
                 enemyIdTypeStr.Contains("boss_android_21_h1", StringComparison.OrdinalIgnoreCase) ||
                 enemyIdTypeStr.Contains("boss_majin_buu_h1", StringComparison.OrdinalIgnoreCase) ||
                 enemyIdTypeStr.Contains("boss_krillin_h1", StringComparison.OrdinalIgnoreCase) ||
                 enemyIdTypeStr.Contains("boss_krillin_h2", StringComparison.OrdinalIgnoreCase)
                 )
                )
            {
                // Each offset is chosen by substring, so branch order matters: an id containing
                // both "goku" and "broly" takes the goku offset.
                float xOffset = 0f;
                float yOffset = 0f;
                if (enemyIdTypeStr.Contains("goku", StringComparison.OrdinalIgnoreCase))
                {
                    xOffset = -0.75f;
                    yOffset = 1.60f;
                }
                else if (enemyIdTypeStr.Contains("broly", StringComparison.OrdinalIgnoreCase))
                {
                    xOffset = -0.42f;
                    yOffset = 1.22f;
                }
                else if (enemyIdTypeStr.Contains("boss_frieza_h1", StringComparison.OrdinalIgnoreCase))
                {
                    xOffset = -0.42f;
                    yOffset = 1.5f;
                }
                else if (enemyIdTypeStr.Contains("boss_golden_cold_h1", StringComparison.OrdinalIgnoreCase))
                {
                    xOffset = -0.22f;
                    yOffset = 1f;
                }
                else if (enemyIdTypeStr.Contains("boss_golden_cold_h2", StringComparison.OrdinalIgnoreCase))
                {
                    xOffset = 0;
                    yOffset = 1f;
                }
                else if (enemyIdTypeStr.Contains("boss_golden_cold_h3", StringComparison.OrdinalIgnoreCase))
                {
                    xOffset = -0.25f;
                    yOffset = 1.5f;
                }
                else if (enemyIdTypeStr.Contains("boss_golden_cold_h4", StringComparison.OrdinalIgnoreCase))
                {
                    xOffset = 0.25f;
                    yOffset = 1.25f;
                }
                else if (enemyIdTypeStr.Contains("boss_android_21_h1", StringComparison.OrdinalIgnoreCase))
                {
                    xOffset = 0f;
                    yOffset = 1.35f;
                }
                else if (enemyIdTypeStr.Contains("boss_majin_buu_h1", StringComparison.OrdinalIgnoreCase))
                {
                    xOffset = 0f;
                    yOffset = 1.35f;
                }else if (enemyIdTypeStr.Contains("boss_krillin_h1", StringComparison.OrdinalIgnoreCase))
                {
                    xOffset = 0f;
                    yOffset = 1.35f;
                }
                else if (enemyIdTypeStr.Contains("boss_krillin_h2", StringComparison.OrdinalIgnoreCase))
                {
                    xOffset = 0f;
                    yOffset = 1f;
                }

                // The goku offset is moved a further 0.5 left, so x ends at -0.75 - 0.5 = -1.25
                // from this transform.
                if(enemyIdTypeStr.Contains("goku", StringComparison.OrdinalIgnoreCase))
                    _spine.transform.position = new Vector3(
                        this.transform.position.x + xOffset - 0.5f,
                        this.transform.position.y + yOffset,
                        this.transform.position.z);
                else
                {
                    _spine.transform.position = new Vector3(
                            this.transform.position.x + xOffset,
                            this.transform.position.y + yOffset,
                            this.transform.position.z);
                }
            }
        }
        else
        {
            // Non-boss (Normal/Elite): normal size
            float normalEnemyScale = 1f;
            // Falls back to 1 only when the handle or its property is missing.
            float visualScale = this._handle?.Property?.GetNormalModelScale() ?? normalEnemyScale;

            // Select arrow and Spine FX use standard scale
            if (this._selectArrow != null)
            {
                this._selectArrow.transform.localScale = new Vector3(visualScale, visualScale, 1);
            }

            if (this._spineFxFront != null)
            {
                this._spineFxFront.transform.localScale = new Vector3(visualScale, visualScale, 1);
            }

            if (this._spineFxBehind != null)
            {
                this._spineFxBehind.transform.localScale = new Vector3(visualScale, visualScale, 1);
            }
        }

        // Asset-specific offset for krillin_h1, krillin_h2 and mob_chick_ghost
        string enemyIdType = _handle?.Property?.GetEnemyIdType();
        // This runs for both branches, after the boss offsets. An id such as "boss_krillin_h1"
        // also contains "krillin_h1", so its earlier position is replaced by x - 0.5 with no y
        // offset.
        if (!string.IsNullOrWhiteSpace(enemyIdType) &&
            (enemyIdType.Contains("krillin_h1", StringComparison.OrdinalIgnoreCase) 
            || enemyIdType.Contains("krillin_h2", StringComparison.OrdinalIgnoreCase)
            || enemyIdType.Contains("mob_chick_ghost", StringComparison.OrdinalIgnoreCase)))
        {
            _spine.transform.position = new Vector3(
                this.transform.position.x + -0.5f,
                this.transform.position.y,
                this.transform.position.z);
        }
    }
    #endregion

    public void ShowBossDialog(string text)
    {
        // ── Guard 1: Dialog chat system is disabled ──
        if (!BossDialogConfig.IsDialogChatEnabled)
        {
            return;
        }

        // ── Guard 2: Only bosses are allowed to chat ──
        if (!this.IsBossUnit())
        {
            return;
        }

        // ── Guard 3: Validate bubble visibility via HanhTrangRules ──
        if (!BossDialogConfig.ShouldShowBossChatBubble(this._handle?.Property, this._handle))
        {
            return;
        }

        // ── Guard 4: Multiple bosses overlap — only 1 boss is allowed to chat at a time ──
        var boss = EnemyFxController.Instance.GetCurrentBoss();
        if (boss != null && boss.Handle != null && boss.Handle != this._handle)
        {
            GameDebug.Log(
                $"Skip bubble — a different boss is chatting. visual={gameObject.name}");
            return;
        }

        // The background is required; the text object is optional.
        if (this._bgChat == null) return;

        // Stopping the old timer means a new line always gets the full display time.
        if (this._chatCoroutine != null)
            StopCoroutine(this._chatCoroutine);

        // Primary path: show via Spine bone following.
        this._bgChat.gameObject.SetActive(true);
        if (this._textChat != null)
            this._textChat.gameObject.SetActive(true);

        // EnemyFxController places the text on the skeleton and records this boss as the current
        // one.
        EnemyFxController.Instance.ShowBossDialog(this, text);
        _chatCoroutine = StartCoroutine(AutoHideChatBubble());
    }

    /// <summary>
    /// The controller is cleared first, then the local bubble objects are hidden.
    /// </summary>
    private void HideBossDialog()
    {
        // Clear Spine bubble and boss registry
        EnemyFxController.Instance?.HideBossDialog(this);

        // Also hide local chat bubble components if they were shown
        if (_bgChat != null) _bgChat.gameObject.SetActive(false);
        if (_textChat != null) _textChat.gameObject.SetActive(false);
    }

    private IEnumerator AutoHideChatBubble()
    {
        // A configured duration of 0 or less falls back to 5 s.
        var delay = BossDialogConfig.ChatBubbleDuration > 0f ? BossDialogConfig.ChatBubbleDuration : ChatDisplayDuration;
        yield return new WaitForSeconds(delay);
        HideBossDialog();
    }   
}
