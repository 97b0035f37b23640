using System;
using System.Collections.Generic;
using DG.Tweening;
using Spine;
using Spine.Unity;
using UnityEngine;

/// <summary>
/// The rest of EnemyVisual: what EnemyHandle calls on it (states played by their StateAnimEnemy
/// names on the skeleton, colour, stun, skin and type) and the lock/complete callbacks that
/// EnemyVisual.cs subscribes.
/// </summary>
public partial class EnemyVisual
{
    /// <summary>Raised when the die animation has finished.</summary>
    public Action<EnemyVisual> OnCompleted;
    public Action<EnemyVisual> VisualCompleted;

    /// <summary>Whether Init shows this enemy's minimap mark (nothing sets it yet, so the mark stays hidden).</summary>
    public bool MarkInMiniMap;

    /// <summary>The enemy's touch area; Dispose lets go of it.</summary>
    public Collider2D touchZone;

    /// <summary>Whether the visual wears a newly activated skin (reset by Dispose and ChangeType).</summary>
    public bool IsActiveSkinNew;

    /// <summary>The skill timeline the last animation started; OffFxAtk destroys it.</summary>
    private Timeline timeline;

    /// <summary>The selection arrow starts hidden until the enemy is targeted.</summary>
    private void TargetVisualInit()
    {
        if (_selectArrow != null)
            _selectArrow.gameObject.SetActive(false);
    }

    /// <summary>The front FX (the new skin's burst) shows only while a new skin is active.</summary>
    public void EnableBurstNewSkin()
    {
        if (_spineFxFront != null)
            _spineFxFront.gameObject.SetActive(IsActiveSkinNew);
    }

    /// <summary>
    /// Hands a skill clip's Spine event to the skill timeline, as ChangeType's handler does; called
    /// without one when the clip was cut off, so the timeline still gets its trigger.
    /// </summary>
    private void OnSkillEventTrigger(TrackEntry entry = null, Spine.Event e = null)
    {
        HandleTimeline.Instance.runEventAnim(this, e);
    }

    /// <summary>Where the skeleton hangs; EnemyHandle.GetTransformVisual returns it.</summary>
    public Transform GetCharacterContainer => _spineParent;

    public TypeEnemy GetTypeEnemy() => (TypeEnemy)_idType;

    public int GetSkinId() => _skinId;

    public bool IsBossUnit() => GetTypeEnemy() == TypeEnemy.BossEnemy;

    /// <summary>Bosses stay in place when struck (EnemyHandle.IsWoodenDummy: "Boss ids ... fall here").</summary>
    public bool IsBossWoodenDummy() => IsBossUnit();

    public void Idle() => PlayAnim(StateAnimEnemy.idle, true);

    public void Run() => PlayAnim(StateAnimEnemy.walk, true);

    public void Die() => PlayAnim(StateAnimEnemy.die, false);

    /// <summary>Stops the tweens running on the visual and its skeleton.</summary>
    public void Kill()
    {
        transform.DOKill();
        if (_spine != null)
            _spine.transform.DOKill();
    }

    /// <summary>Holds the skeleton still for the stun's length, then lets it play on.</summary>
    public void CCStun(float timeCC)
    {
        if (_spine == null)
            return;
        if (ActionFreezeAnim != null)
            StopCoroutine(ActionFreezeAnim);
        ActionFreezeAnim = StartCoroutine(FreezeAnimation(0f, timeCC, 1f));
    }

    /// <summary>Seconds the die animation lasts (EnemyHandle waits that long before its callback).</summary>
    public float GetDieDelaySeconds() => GetDurationAnim(nameof(StateAnimEnemy.die));

    /// <summary>Tints the skeleton.</summary>
    public void SetEffectColor(Color color)
    {
        if (_spine != null)
            _spine.Skeleton.SetColor(color);
    }

    /// <summary>Takes the tint of an effect off again.</summary>
    public void RevertColorEffect() => SetEffectColor(Color.white);

    /// <summary>Lights the skeleton fully (its own colours).</summary>
    public void ChangeColorLight() => SetEffectColor(Color.white);

    /// <summary>Shows or hides the skeleton; the handle's collider follows through setCollider.</summary>
    public void CheckBoss(bool isShow, Action<bool> setCollider)
    {
        if (_spineParent != null)
            _spineParent.gameObject.SetActive(isShow);
        setCollider?.Invoke(isShow);
    }

    private void ResetAnimationLock()
    {
        _isAnimationLocked = false;
        _hasPendingAnim = false;
    }

    /// <summary>
    /// Plays a lockable animation and holds the lock until OnAnimationComplete releases it. From
    /// here OnAnimationComplete forwards completions to OnTrackComplete (which Init hooked directly);
    /// the start callback is hooked after the play, so only a later lockable start interrupts it.
    /// </summary>
    private void PlayAnimationLocked(StateAnimEnemy state, bool loop, string animName)
    {
        _spine.state.Complete -= OnTrackComplete;
        _spine.state.Complete -= OnAnimationComplete;
        _spine.state.Start -= OnAnimationStart;
        _isAnimationLocked = true;
        _spine.PlayAnimation(null, animName, loop, !loop);
        _spine.state.Complete += OnAnimationComplete;
        _spine.state.Start += OnAnimationStart;
    }

    /// <summary>
    /// A finished die raises OnCompleted/VisualCompleted; a finished one-shot clip goes back to idle
    /// (dropped by PlayAnim while a lock is held).
    /// </summary>
    private void OnTrackComplete(TrackEntry trackEntry)
    {
        string animName = trackEntry?.Animation?.Name;
        if (animName == nameof(StateAnimEnemy.die))
        {
            OnCompleted?.Invoke(this);
            VisualCompleted?.Invoke(this);
            return;
        }
        if (trackEntry != null && !trackEntry.Loop && (_handle == null || !_handle.IsDie()))
            Idle();
    }

    /// <summary>
    /// The clip configured for the teleport state. None is configured in this version, so it is blank
    /// and the teleport state resolves through the move clips (ResolveEnemyAnim).
    /// </summary>
    private const string TELEPORT_TO_TARGET_POSITION_ANIM = null;

    /// <summary>
    /// The state each enemy type stands in (DEFENSE: every clip becomes the dodge). This version's
    /// data gives no type one, so the table is empty and every type stands idle.
    /// </summary>
    private static readonly Dictionary<string, StateAnimEnemy> _typeStates = new Dictionary<string, StateAnimEnemy>();

    private static StateAnimEnemy GetState(string enemyIdType)
    {
        return enemyIdType != null && _typeStates.TryGetValue(enemyIdType, out StateAnimEnemy state) ? state : StateAnimEnemy.idle;
    }

    /// <summary>The enemy's handle (EnemyFxController compares the talking boss by it).</summary>
    public EnemyHandle Handle => _handle;

    /// <summary>The visual's own transform, which the jumps move and scale.</summary>
    public Transform Visual => transform;

    /// <summary>Puts the visual at position facing rotation: at once when instant or duration is 0, else moved there over duration.</summary>
    public void Teleport(Vector3 position, Quaternion rotation, float duration, bool instant)
    {
        transform.rotation = rotation;
        if (instant || duration <= 0f)
        {
            transform.position = position;
            return;
        }
        transform.DOMove(position, duration);
    }

    /// <summary>Hangs the visual under parent at its origin, turned by localRotation (a swapped-in skin).</summary>
    public void SetParentAndPosition(Transform parent, Quaternion localRotation)
    {
        transform.SetParent(parent);
        transform.localPosition = Vector3.zero;
        transform.localRotation = localRotation;
    }

    /// <summary>The burst a skin shows on the front FX; Finish stops it and hides the FX.</summary>
    public class SkinVfx
    {
        private readonly SkeletonAnimation _fx;

        public SkinVfx(SkeletonAnimation fx)
        {
            _fx = fx;
        }

        public void Finish()
        {
            _fx.state.ClearTracks();
            _fx.gameObject.SetActive(false);
        }
    }

    /// <summary>The skin burst showing on this visual (it holds one, on the front FX), or null when none shows.</summary>
    public SkinVfx GetVfxInCharacter(int skinId)
    {
        return _spineFxFront != null && _spineFxFront.gameObject.activeSelf ? new SkinVfx(_spineFxFront) : null;
    }

    /// <summary>Places the skeleton's asset offsets again (SetScaleByIdType); no offset depends on the move type in this version.</summary>
    public void ChangePartPos(int typeMove)
    {
        SetScaleByIdType((int)_idType);
    }

    /// <summary>The boss bubble's text (EnemyFxController.ShowBossDialog).</summary>
    public void SetChatText(string text)
    {
        if (_textChat != null)
            _textChat.text = text;
    }
}
