/*
 * Makes a pet follow a master transform. An outside caller runs UpdateBehaviourPet each tick. When
 * no hop tween is stored, it picks Follow if the pet is more than 2 units from the master plus
 * offset, and Idle otherwise. SwitchState acts only on a real change and hands off to OnFollow or
 * OnIdle, which start DOTween moves. SetupFly switches collider, shadow, gravity and animation
 * between air and ground. Init must run first to set the master. Dispose kills only the tweens
 * kept in fields.
 */
using System;
using DG.Tweening;
using UnityEngine;
using Random = UnityEngine.Random;

public class PetVisual : MonoBehaviour
{
    [SerializeField] private Collider2D _col;
    [SerializeField] private Rigidbody2D _rb;
    [SerializeField] private Transform _visualParent;
    [SerializeField] private Spine.Unity.SkeletonAnimation _visual;
    [SerializeField] private ParticleSystem _efxSmoke;
    [SerializeField] private GameObject _shadow;
    [SerializeField] private Enum_StatePet _state;
    private Transform _master;
    private Vector2 _speed;
    private Vector3 _offset;
    private Tween followTween;
    private Sequence flySequence;
    private bool _isFly = false;
    public void Init(Data_PetProperties data, Transform master)
    {
        // Kills hop tweens left over from an earlier Init before the skeleton is rebuilt.
        Dispose();
        _master = master;
        if (data != null)
        {
            _visual.skeletonDataAsset = data.skeletonDataAsset;
            _visual.Initialize(true);
            _visual.AnimationState.SetAnimation(0, Ultilities.Fly, true);
        }
        // Does nothing if the serialized state is already Follow. Otherwise OnFollow starts its
        // tweens and sets fly mode, which the SetupFly(false) below then turns back to ground
        // mode.
        SwitchState(Enum_StatePet.Follow);
        if (_shadow != null)
            _shadow.SetActive(false);
        SetupFly(false);
    }

    void SetupFly(bool set)
    {
        _isFly = set;
        if (_isFly)
        {
            _col.enabled = set;
            _shadow.SetActive(set);
            _visual?.AnimationState.SetAnimation(0, Ultilities.Fly, false);
            _rb.gravityScale = 25;
        }
        else
        {
            _col.enabled = set;
            // Puts the skeleton back at its parent's origin when the pet lands.
            _visual.transform.localPosition = Vector3.zero;
            _visual?.AnimationState.SetAnimation(0, Ultilities.Run, false);
            _rb.gravityScale = 1;
        }
    }
    public void Dispose()
    {
        if(followTween != null)
        {
            followTween.Kill();
            followTween = null;
        }
        if (flySequence != null)
        {
            flySequence.Kill();
            flySequence = null;
        }
    }
    public void UpdateBehaviourPet()
    {
        // When followTween is null this is always true, so the check below comes down to
        // followTween being null. Once a hop tween is stored, state is not re-evaluated until
        // OnIdle or Dispose clears it.
        bool isFollowComplete =
            followTween == null || !followTween.active || !followTween.IsPlaying() || followTween.IsComplete();
        if (isFollowComplete && followTween == null )
        {
            if (_master == null )
                return;
            
            // For example, 3 units away gives Follow and 1.5 units gives Idle.
            float dirAndDist = Vector3.Distance(transform.position, (_master.position + _offset));
            SwitchState(dirAndDist > 2f ? Enum_StatePet.Follow : Enum_StatePet.Idle);
        }
        FlipVisual();
    }
    void OnFollow()
    {
        // followTween holds the hop tween, so a hop that is still playing blocks a new follow
        // move.
        if (followTween != null && followTween.IsActive() && followTween.IsPlaying()) return;
        SetupFly(true);
        Vector3 dest = _master.position + _offset;

        SwitchState(Enum_StatePet.Follow);

        // SetSpeedBased turns the 1 into units per second, so a target 4 units away takes 4
        // seconds. When the X move ends, the pet lands and goes Idle. These two tweens are not
        // kept in fields, so Dispose does not stop them.
        transform.DOLocalMoveX(dest.x, 1f)
            .SetSpeedBased()
            .SetEase(Ease.Linear)
            .OnComplete(() =>
            {
                SetupFly(false);
                SwitchState(Enum_StatePet.Idle);
            });
        transform.DOLocalMoveY(dest.y, 1f)
            .SetSpeedBased()
            .SetEase(Ease.OutSine)
            .OnComplete(() =>
            {
                OnTweenCompleteFly();
            });

    }
    /// <summary>
    /// The SwitchState call here returns at once because the state was already set to Idle. The Y
    /// move back to 0 takes a fixed 1 second.
    /// </summary>
    void OnIdle()
    {
        SwitchState(Enum_StatePet.Idle);
        if (followTween != null)
        {
            followTween.Kill();
            followTween = null;
        }
        transform.DOLocalMoveY(0, 1f)
            .SetEase(Ease.OutSine)
            .OnComplete(() =>
            {
                SetupFly(false);
            });
    }
    void SwitchState(Enum_StatePet state)
    {
        // Ignoring an unchanged state keeps per-frame calls from restarting tweens.
        if (_state == state)
            return;
        _state = state;
        switch (_state)
        {
            case Enum_StatePet.Follow:
                OnFollow();
                break;
            case Enum_StatePet.Idle:
                OnIdle();
                break;
        }
    }
    void OnTweenCompleteFly()
    {
        // The loop ends once the master is gone or the pet is within 0.1 of its target.
        if(_master == null || Vector2.Distance(transform.position,(_master.position + _offset))< 0.1f) return;
        Transform visual = _visualParent.transform;
        float pos = Random.Range(15f, 20f);
        // 1.5 × 0.7 × 1.15 = 1.2075 s for the jump. The rise takes half of that, about 0.60 s, and
        // the fall takes 1.05 s, so one cycle of the sequence lasts about 1.65 s.
        float time = 1.5f * 0.7f * 1.15f;
        float time2 = 1.5f * 0.7f;
        float currentYFly = visual.localPosition.y;
        float yUp = currentYFly + 1.8f;
        
        followTween = visual.DOLocalJump(visual.localPosition, pos, 1, time)
            .SetEase(Ease.OutCubic);
        // SetLink kills the sequence when the GameObject is destroyed, and its completion starts
        // the next hop.
        flySequence = DOTween.Sequence()
            .SetLink(gameObject)
            .Append(visual.DOLocalMoveY(yUp, time * 0.5f).SetEase(Ease.OutSine))
            .Append(visual.DOLocalMoveY(currentYFly, time2).SetEase(Ease.InSine))
            .OnComplete(() =>
            {
                OnTweenCompleteFly();
            });
    }

    /// <summary>
    /// A shorter hop loop: a jump power of 14 to 16 over 0.625 s, a 1.5 rise in 0.3125 s and a fall
    /// in 0.375 s. It repeats through an unstored sequence.
    /// </summary>
    void OnTweenComplete()
    {
        Transform visual = _visualParent.transform;
        float pos = Random.Range(14f, 16f);
        float time = 0.5f * 1.25f;
        var currentY = visual.localPosition.y;
        float newUp = currentY + 1.5f;
        
        followTween = visual.DOLocalJump(visual.localPosition, pos, 1, time)
            .SetEase(Ease.OutCubic);
        DOTween.Sequence()
            .Append(visual.DOLocalMoveY(newUp, time *0.5f).SetEase(Ease.OutSine))
            .Append(visual.DOLocalMoveY(currentY, time * 0.6f).SetEase(Ease.InSine))
            .OnComplete(() =>
            {
                OnTweenComplete();
            });
    }
    void FlipVisual()
    {
        if (_visualParent == null || _master == null) return;

        float xDistance = transform.position.x - _master.position.x;

        // Master ở trên pet (cùng diện tích), không lệch x đáng kể thì không quay
        const float deadZone = 0.15f;
        // For example, an xDistance of -0.1 leaves the facing unchanged, -2 sets scale x to 1, and
        // 0.5 sets it to -1.
        if (Mathf.Abs(xDistance) <= deadZone) return;

        // xDistance <= 0 → player đứng bên phải thú cưng → scale x = 1
        // xDistance > 0 → player đứng bên trái thú cưng → scale x = -1
        var sX = xDistance <= 0 ? 1f : -1f;

        // Only the x scale is replaced, so the y and z scale stay as they are.
        Vector3 localScale = _visualParent.transform.localScale;
        localScale.x = sX;
        _visualParent.transform.localScale = localScale;
    }
}
