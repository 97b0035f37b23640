/*
 * Drives one skill projectile on a Unity object. Init or Init_Skill_UeTho loads a
 * Struct_InitProjectile; nearly every other method reads its PlayerSkill, so one of these must run
 * first. Movement uses DOTween (SetTargetCoordinates, StartMove, UpdatePosition). When a move
 * completes, the projectile either bounces into another StartMove or ends through FinishMove.
 * CheckTarget finds colliders in a circle, applies DamagedHit to each one, and sorts the hit ids
 * into enemy, character and UeTho lists. SendSkillAttackSuccess then sends one server event for
 * the whole batch. Dispose resets the shared movement state over two frames.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Cysharp.Threading.Tasks;
using UnityEngine;
using DG.Tweening;
using Spine.Unity;
using Data.Game;
using PathSkill;
using DG.Tweening.Core;
using DarkTonic.MasterAudio;
using Sfs2X.Entities.Data;
using MIRALIO.Chat;

/// <summary>
/// The public fields let other code read and set this projectile's movement and lifetime state
/// directly.
/// </summary>
public class BulletSkill : MonoBehaviour, IObject
{
    /// <summary>
    /// Spine renderer whose skeleton asset, pose and animation track are replaced by the visual
    /// setup methods below.
    /// </summary>
    [SerializeField] protected SkeletonAnimation _visual;
    [SerializeField] private LayerMask _layerMaskTarget;
    /// <summary>
    /// Init sets this to (0,30) or (0,0.5), depending on caster type; Init_Skill_UeTho sets it to
    /// (0,0).
    /// </summary>
    private Vector2 _targetOffset;
    /// <summary>
    /// PlayerSkill inside this struct holds the skill type, timings and target lists that every
    /// movement, visual and hit method reads.
    /// </summary>
    public Struct_InitProjectile _dataProjectile;
    private int _minRdMove, _maxRdMove;
    /// <summary>
    /// Copied from PosTarget on init. StartMove aims past this point, CheckTarget uses it as the
    /// reported hit position for skills that are not self-centred, and the VienLoi impact uses it
    /// as the explosion point.
    /// </summary>
    public Vector2 _target;
    /// <summary>
    /// UpdatePosition starts its tween only while this is zero or more. Init and Dispose reset it
    /// to 0, and StartMove may set it to danhoi.
    /// </summary>
    public float Timer;
    /// <summary>
    /// _isMove becomes true in SetSizeEffect and false in Dispose; _randomMove comes from
    /// SkeletonHelper.Skill_UeTho.
    /// </summary>
    public bool _randomMove, _isMove;
    public int _jumpHigh;
    /// <summary>
    /// MinLifeTime is the value the bounce check in UpdatePosition compares against danhoi and
    /// distanceEnd. FinishMove sets it to the skill timer, and TrySpawnVienLoiImpact sets it to the
    /// computed hit duration.
    /// </summary>
    public float TimeSpawn, MinLifeTime;

    public void Init(params object[] data)
    {
        // Throws if data is empty or data[0] is not a Struct_InitProjectile.
        _dataProjectile = (Struct_InitProjectile)data[0];
        _target = _dataProjectile.PosTarget;
        Timer = 0;

        // (0,30) is the default; the enemy-side casters listed below replace it with the much
        // smaller (0,0.5).
        _targetOffset = new Vector2(0, 30f);
        // && binds tighter than ||, so the ListEnemy checks apply only to enemyKetsutTranh and
        // enemySyvazaNhan, and mainTarget == 0 applies only to Boss_Bang.
        if (_dataProjectile.PlayerSkill.type == TypeCharacter.Enemy ||
        _dataProjectile.PlayerSkill.type == TypeCharacter.enemyKetsutTranh &&
        _dataProjectile.PlayerSkill.ListEnemy.Count > 0 &&
        _dataProjectile.PlayerSkill.ListEnemy[0] != 0 ||
        _dataProjectile.PlayerSkill.type == TypeCharacter.enemySyvazaNhan &&
        _dataProjectile.PlayerSkill.ListEnemy.Count > 0 &&
        _dataProjectile.PlayerSkill.ListEnemy[0] != 0 ||
        _dataProjectile.PlayerSkill.type == TypeCharacter.enemyDoiThue1 ||
        _dataProjectile.PlayerSkill.type == TypeCharacter.enemyDoiThue2 ||
        _dataProjectile.PlayerSkill.type == TypeCharacter.Enemy_Baby ||
        _dataProjectile.PlayerSkill.type == TypeCharacter.Boss_Bang && _dataProjectile.PlayerSkill.mainTarget == 0)
        {
            _targetOffset = new Vector2(0, 0.5f);
        }
        _jumpHigh = 200;

        // For these three skill ids the target moves up one unit, e.g. a PosTarget of (3,2)
        // becomes (3,3).
        switch (_dataProjectile.PlayerSkill.SKILLID)
        {
            case 5000151:
            case 5000152:
            case 5000002: // spade Skill End
                _target += new Vector2(0, 1f);
                break;
        }
    }

    public void Dispose()
    {
        // The reset runs as a coroutine, so it starts only on an active object and finishes over
        // the next two frames rather than during this call.
        StartCoroutine(cc());
        IEnumerator cc()
        {
            yield return null;
            // Rewinds the DOTween tweens that target this transform before the fields are cleared.
            transform.DORewind();

            TimeSpawn = 0;
            _randomMove = false;
            _isMove = false;
            MinLifeTime = 0;
            _jumpHigh = 0;
            Timer = 0;

            yield return null;
            // Rotation is reset one frame after the field reset.
            RotateVisual();
        }
    }

    /// <summary>
    /// Tweens the world position linearly over timer seconds. On completion, a bounce is allowed
    /// when the caster passes CheckEnemySkillTarget, isDanHoi is set, no seat reset is in progress,
    /// and danhoi exceeds MinLifeTime. Example: danhoi 3, MinLifeTime 0 and distanceEnd 2 give 0
    /// &lt; 2, so StartMove runs again. With MinLifeTime 2 the second test fails and the move
    /// finishes.
    /// </summary>
    public void UpdatePosition(Vector3 newCoordinates, float timer)
    {
        // A negative Timer skips the travel tween and its completion logic; the return-to-origin
        // step below can still run.
        if (Timer >= 0)
        {
            transform.DOMove(newCoordinates, timer).SetEase(Ease.Linear).OnComplete(() =>
            {
                if (new UserSkillRange().CheckEnemySkillTarget(_dataProjectile.PlayerSkill.type) &&
                _dataProjectile.PlayerSkill.isDanHoi &&
                !Singleton<EventModel>.Instance._isResetseat &&
                _dataProjectile.PlayerSkill.danhoi > MinLifeTime)
                {
                    if (MinLifeTime < _dataProjectile.PlayerSkill.distanceEnd)
                    {
                        StartMove();
                    }
                    else
                    {
                        OnTweenComplete();
                    }
                }
                else
                {
                    OnTweenComplete();
                }


            });
        }

        // For these three skill types a second tween pulls the local position back to the parent's
        // origin over 0.2 s, starting after 0.5 s. It runs alongside the world-space move above.
        if (_dataProjectile.PlayerSkill.typeSkill is TypeSkill.SkillRanDomTargetAndBack or TypeSkill.SkillSelfCenteredAOE or TypeSkill.SkillSelfAoeMove)
        {
            transform.DOLocalMove(Vector2.zero, 0.2f).SetDelay(0.5f);
        }
    }

    public void SetTargetCoordinates(Vector3 newCoordinates, bool isRotate = true)
    {
        // The move starts one frame later, so direction and distance are measured from wherever
        // the object sits after that frame.
        StartCoroutine(cc());

        IEnumerator cc()
        {
            yield return null;

            var direction = (newCoordinates - transform.localPosition).normalized;
            // Example for the overshoot branch: from (0,0) toward (3,4), distance is 5 and
            // direction is (0.6,0.8), so the end point is (0.6,0.8)*6.5 = (3.9,5.2).
            var distance = Vector3.Distance(transform.localPosition, newCoordinates);

            // Enemy-side Skill01 outside big-boss and Kaio modes lands exactly on the coordinates
            // and always takes 2.5 s, ignoring the skill timer.
            if (_dataProjectile.PlayerSkill != null &&
                _dataProjectile.PlayerSkill.typeSkill == TypeSkill.Skill01 &&
                new UserSkillRange().CheckEnemySkillTarget(_dataProjectile.PlayerSkill.type) &&
                !LinhDao.IsBigboss() && !LinhDao.IsBossKaio())
            {
                transform.DOLocalMove(newCoordinates, 2.5f);
            }
            else
            {
                // The bullet overshoots the target by 1.5 units. The start point and the target
                // are both in the parent's local space.
                transform.DOLocalMove(transform.localPosition + direction * (distance + 1.5f), _dataProjectile.PlayerSkill.timer);
            }

            yield return null;

            // Rotation is reset only when isRotate is false, one frame after the tween starts.
            if (!isRotate)
            {
                RotateVisual();
            }
        }
    }

    // Gọi khi movement hoàn thành
    public void OnTweenComplete()
    {
        // Called from UpdatePosition's completion callback whenever no bounce follows.
        FinishMove();
    }

    private void FinishMove()
    {
        // Setting MinLifeTime to the skill timer happens before the disable coroutine from LinhDao
        // starts on this component.
        MinLifeTime = _dataProjectile.PlayerSkill.timer;
        StartCoroutine(LinhDao.IntDisable(0));
    }

    /// <summary>
    /// True only when PlayerSkill exists, SKILLID is positive, and the ObjSkillCast row's
    /// skill_status contains "gm" in any letter case.
    /// </summary>
    private bool IsVienLoiProjectile()
    {
        if (_dataProjectile.PlayerSkill == null || _dataProjectile.PlayerSkill.SKILLID <= 0)
            return false;

        var row = _dataProjectile.PlayerSkill.ObjSkillCast;
        return row != null && row.skill_status.ToLower().Contains("gm");
    }

    /// <summary>
    /// Falls back in order: _target, then the caster's anchoredPosition, then this object's own
    /// local position. Unity's Vector2 equality is approximate, so a target within a tiny distance
    /// of the origin also counts as unset.
    /// </summary>
    private Vector2 GetVienLoiExplodePos()
    {
        if (_target != Vector2.zero)
            return _target;

        if (_dataProjectile.PlayerSkill != null && _dataProjectile.PlayerSkill.casterObj != null)
            return _dataProjectile.PlayerSkill.casterObj.anchoredPosition;

        return transform.localPosition;
    }

    /// <summary>
    /// Returns false and spawns nothing unless this is a VienLoi projectile whose first body entry
    /// has a non-empty value. Otherwise it sets MinLifeTime, spawns the impact bullet through
    /// LinhDao.ShowBullet_v3_1 and returns true.
    /// </summary>
    private bool TrySpawnVienLoiImpact()
    {
        if (!IsVienLoiProjectile())
            return false;

        var skill = _dataProjectile.PlayerSkill;
        var row = skill.ObjSkillCast;
        var body = row.bodies != null && row.bodies.Count > 0 ? row.bodies[0] : null;
        if (body == null || string.IsNullOrEmpty(body.body?.value))
            return false;

        var startPos = transform.localPosition;
        var explodePos = GetVienLoiExplodePos();
        var distance = Vector2.Distance(startPos, explodePos);
        // The 0.1 s and 1 floors keep the divisions finite. Distance 6 with timer 0.5 gives speed
        // 12 and a hit after 0.5 s. Distance 0.2 gives speed max(0.4,1) = 1 and a hit after 0.2 s.
        // The cap below keeps the hit duration at or under the visible move time.
        var visibleMoveDuration = Mathf.Max(skill.timer, 0.1f);
        var speed = Mathf.Max(distance / visibleMoveDuration, 1f);
        var hitDuration = distance / speed;
        if (hitDuration > visibleMoveDuration)
            hitDuration = visibleMoveDuration;
        MinLifeTime = hitDuration;

        // Only the y part of this direction is passed on; the x part is zeroed in the call below.
        var dir = (explodePos - (Vector2)startPos).normalized;
        var size = body.trasparent.value;
        // Example: pivot (10,2) and size (4,6) give (12, -2+3) = (12,1). With a caster, x becomes
        // explodePos.x+2 and y becomes explodePos.y+1.
        var pivot = new Vector2((float)(body.pivot.x.value + size.x / 2), (float)(-body.pivot.y.value + size.y / 2));
        if (skill.casterObj != null)
            pivot = new Vector2((float)(explodePos.x + size.x / 2), (float)(explodePos.y + pivot.y));

        var properties = skill.clone();
        // bodyId comes from the fourth body entry only when more than three exist; int.Parse
        // throws if that value is not an integer.
        properties.bodyId = row.bodies.Count > 3 ? int.Parse(row.bodies[3].body.value) : 0;
        // The clone carries the computed duration, distance and speed into the spawned bullet.
        properties.timer = hitDuration;
        properties.distanceEnd = distance;
        properties.speedMove = speed;

        LinhDao.ShowBullet_v3_1(
            body.body.value,
            transform.localPosition,
            explodePos,
            new Vector2(0, dir.y),
            pivot,
            properties,
            false
        );
        return true;
    }

    private void RotateVisual()
    {
        // Sets the local rotation back to identity; the local flips set by RotateMove are undone
        // by this.
        transform.localRotation = Quaternion.Euler(Vector3.zero);
    }

    /// <summary>
    /// Chooses between no rotation and a 180-degree turn about Y, testing caster cases in order;
    /// the first match wins.
    /// </summary>
    private void RotateMove()
    {

        var direction = (_target - new Vector2(transform.position.x, transform.position.y)).normalized;
        var angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
        angle = Mathf.Clamp(angle, -90f, 90f);

        Vector3 zPos;

        // KetsutTranh with a caster object turns around when the projectile is to the right of the
        // target's x.
        if (_dataProjectile.PlayerSkill.type == TypeCharacter.enemyKetsutTranh &&
            _dataProjectile.PlayerSkill.casterObj != null &&
            transform.localPosition.x > _target.x)
        {
            zPos = new Vector3(0, 180, 0);
        }
        else if (_dataProjectile.PlayerSkill.ListEnemy.Count > 0 &&
                 _dataProjectile.PlayerSkill.ListEnemy[0] != 0 &&
                 (_dataProjectile.PlayerSkill.type == TypeCharacter.enemySyvazaNhan ||
                  _dataProjectile.PlayerSkill.type == TypeCharacter.enemyBanhMap) &&
                 transform.localPosition.x > SkeletonHelper.Instance.PositionEnemy().x)
        {
            zPos = new Vector3(0, 180, 0);
        }
        else if (_dataProjectile.PlayerSkill.typeSkill is TypeSkill.Skill01 &&
                 new UserSkillRange().CheckEnemySkillTarget(_dataProjectile.PlayerSkill.type))
        {
            zPos = new Vector3(0, 0, 0);
        }
        else if (_dataProjectile.PlayerSkill.typeSkill is TypeSkill.Skill01 &&
                 _dataProjectile.PlayerSkill.casterObj != null &&
                 transform.localPosition.x < _dataProjectile.PlayerSkill.casterObj.localPosition.x)
        {
            zPos = new Vector3(0, 180, 0);
        }
        else
        {
            zPos = new Vector3(0, 0, 0);
        }

        transform.localRotation = Quaternion.Euler(zPos);
    }

    private void SetType()
    {
        // Picks an init coroutine by caster type; types without a case start nothing.
        switch (_dataProjectile.PlayerSkill.type)
        {
            case TypeCharacter.Player:
                StartCoroutine(InitProjectile_PlayerElement()); // PlayerForm - PlayerPet - PlayerSummon
                break;
            case TypeCharacter.enemyBaby:
                StartCoroutine(InitProjectileSkillBaBy()); // enemyBaby
                break;
            case TypeCharacter.Enemy_Baby:
                // && binds tighter than ||, so big-boss mode alone is enough, while Kaio mode also
                // needs SkillBaBy. Re-typing the caster as Player here also changes every later
                // type check on this same skill object.
                if (LinhDao.IsBigboss() || LinhDao.IsBossKaio() && _dataProjectile.PlayerSkill.typeSkill == TypeSkill.SkillBaBy)
                {
                    _dataProjectile.PlayerSkill.type = TypeCharacter.Player;
                    StartCoroutine(InitProjectile_PlayerElement()); // PlayerForm - PlayerPet - PlayerSummon
                    break;
                }

                StartCoroutine(InitProjectile_BaBy()); // EnemyBaBy
                break;
            case TypeCharacter.enemyKetsutTranh:
            case TypeCharacter.enemySyvazaNhan:
            case TypeCharacter.enemyDoiThue1:
            case TypeCharacter.enemyDoiThue2:
                StartCoroutine(InitProjectile_EnemyBoss());
                break;
            case TypeCharacter.Enemy:
                if (LinhDao.IsBigboss() || LinhDao.IsBossKaio())
                {
                    // In big-boss or Kaio mode an Enemy caster is re-typed as Player, with the
                    // same lasting effect on later checks.
                    _dataProjectile.PlayerSkill.type = TypeCharacter.Player;
                    StartCoroutine(InitProjectile_PlayerElement()); // PlayerForm - PlayerPet - PlayerSummon
                    break;
                }

                StartCoroutine(InitProjectile_Enemy()); // Enemy
                break;
            case TypeCharacter.PlayerFormyHa:
                StartCoroutine(InitProjectTileUeTho());
                break;
        }
    }

    private IEnumerator InitProjectile_PlayerElement()
    {
        yield return null;
    }

    private IEnumerator InitProjectile_ZSkill()
    {
        yield return null;
    }

    private IEnumerator InitProjectile_Goku()
    {
        yield return null;
    }

    private IEnumerator InitProjectile_Vegeta()
    {
        yield return null;
    }

    private IEnumerator InitProjectile_Broly()
    {
        yield return null;
    }

    private IEnumerator InitProjectile_Picolo()
    {
        yield return null;
    }

    private IEnumerator InitProjectile_Gohan()
    {
        yield return null;
    }

    private IEnumerator InitProjectileSkillBaBy()
    {
        yield return null;
    }

    private IEnumerator InitProjectile_BaBy()
    {
        yield return null;
    }

    private IEnumerator InitProjectile_EnemyBoss()
    {
        yield return null;
    }

    /// <summary>
    /// Only Player and Enemy do anything; size is the only parameter passed on. For Player, the
    /// skill's actual caster type decides whether SetSizeEffect may mirror the scale.
    /// </summary>
    private void SetElementBulletVisual(TypeCharacter element, float size = 0.5f, bool loop = true, float animSpeed = 2f)
    {
        switch (element)
        {
            case TypeCharacter.Player:
                // No mirroring for enemy-side Skill01 from KetsutTranh, or from SyvazaNhan with a
                // non-zero first enemy id.
                if (_dataProjectile.PlayerSkill.typeSkill == TypeSkill.Skill01 &&
                    new UserSkillRange().CheckEnemySkillTarget(_dataProjectile.PlayerSkill.type) &&
                    _dataProjectile.PlayerSkill.type == TypeCharacter.enemyKetsutTranh ||
                    _dataProjectile.PlayerSkill.typeSkill == TypeSkill.Skill01 &&
                    new UserSkillRange().CheckEnemySkillTarget(_dataProjectile.PlayerSkill.type) &&
                    _dataProjectile.PlayerSkill.type == TypeCharacter.enemySyvazaNhan &&
                    _dataProjectile.PlayerSkill.ListEnemy.Count > 0 &&
                    _dataProjectile.PlayerSkill.ListEnemy[0] != 0)
                    SetSizeEffect(size, false);
                else if (_dataProjectile.PlayerSkill.typeSkill == TypeSkill.Skill01 &&
                         new UserSkillRange().CheckEnemySkillTarget(_dataProjectile.PlayerSkill.type) &&
                         !LinhDao.IsBigboss() && !LinhDao.IsBossKaio())
                    SetSizeEffect(size, false);
                else
                    SetSizeEffect(size);

                break;
            case TypeCharacter.Enemy:
                SetSizeEffect(size);
                break;
        }
    }

    /// <summary>
    /// Applies only when the global userId starts with "enemy_" and EnemySkinDataHelper returns
    /// skeleton data; otherwise it returns false and leaves the visual untouched.
    /// </summary>
    private bool TrySetEnemySkinBulletVisual(float size = 0.5f, bool loop = true, float animSpeed = 2f)
    {
        if (!GameVariable.userId.StartsWith("enemy_"))
            return false;

        var skeletonData = EnemySkinDataHelper.GetDisplaySkeletonData(GameVariable.userId);
        if (skeletonData == null)
            return false;

        _visual.skeletonDataAsset = skeletonData;
        _visual.initialSkinName = string.Empty;
        // Initialize(true) rebuilds the skeleton from the newly assigned asset, so the pose resets
        // and track clearing below act on the new skeleton.
        _visual.Initialize(true);

        _visual.skeleton.SetSlotsToSetupPose();
        _visual.Skeleton.SetToSetupPose();
        _visual.AnimationState.ClearTracks();

        var anim = _dataProjectile.PlayerSkill.Time(229);
        var slot = "slot_eff_special_1";
        // When the Time(229) entry is empty, the Time(101) entry is used as the animation name
        // instead.
        if (string.IsNullOrEmpty(anim))
        {
            anim = _dataProjectile.PlayerSkill.Time(101);
            slot = "slot_hit_normal_attack_1";
        }

        var spineAnimationState = _visual.AnimationState;
        var trackEntry = spineAnimationState.SetAnimation(0, anim, loop);
        // With the default animSpeed of 2 the animation plays at double speed.
        trackEntry.TimeScale = animSpeed;
        SetSizeEffect(size);
        return true;
    }

    private void SetKimetsuGenericBulletVisual(float size = 0.5f, bool loop = true, float animSpeed = 2f)
    {
        // Loads a fixed skeleton asset from Resources on every call. Unlike the enemy-skin path,
        // it has no fallback when Time(229) is empty.
        _visual.skeletonDataAsset = Resources.Load<SkeletonDataAsset>("Skeleton/Model/Spine/Kimetsu_Boss/Obito_PlayerSpine/Obito_PlayerSpine_SkeletonData");
        _visual.initialSkinName = string.Empty;
        _visual.Initialize(true);

        _visual.skeleton.SetSlotsToSetupPose();
        _visual.Skeleton.SetToSetupPose();
        _visual.AnimationState.ClearTracks();

        var anim = _dataProjectile.PlayerSkill.Time(229);
        var slot = "slot_eff_special_1";
        var spineAnimationState = _visual.AnimationState;
        var trackEntry = spineAnimationState.SetAnimation(0, anim, loop);
        trackEntry.TimeScale = animSpeed;
        SetSizeEffect(size);
    }

    private IEnumerator InitProjectile_Enemy()
    {
        yield return null;
    }

    /// <summary>
    /// Runs one hit check around this projectile. It collects up to 20 colliders, applies
    /// DamagedHit according to the skill type, records each hit id, and ends with a single call to
    /// SendSkillAttackSuccess.
    /// </summary>
    private void CheckTarget(long mainTarget, TypeTarget typeTarget, SkillProperties properties)
    {
        var listCharacter = new List<long>();
        var listEnemy = new List<int>();
        var listUeTho = new List<long>();
        var isBiThuat = false;

        var skillId = properties.SKILLID;

        // 4992439 bỉ thuật: cđ 5399018
        if (skillId == 4992439 || skillId == 5399018)
        {
            Debug.Log("skillId: " + skillId);
            isBiThuat = true;
        }

        // SelfCenteredAOE always counts as self-centred. SelfAoeMove counts only when mainTarget
        // is the caster's own id or the global attack target. A self-centred cast reports its own
        // local position instead of _target.
        var isSelfCenteredAoe =
            properties.typeSkill == TypeSkill.SkillSelfCenteredAOE ||
            (properties.typeSkill == TypeSkill.SkillSelfAoeMove &&
             (mainTarget == properties.idCharacter || mainTarget == GameVariable.attackTarget));
        var posCheck = isSelfCenteredAoe ? (Vector2)transform.localPosition : _target;

        var collider2DList = new Collider2D[20];

        // OverlapCircle writes into the front of this array, returning at most 20 colliders; the
        // loop skips any slot whose Unity bool conversion is false.
        for (var i = 0; i < collider2DList.Length; i++)
        {
            collider2DList[i] = new Collider2D();
        }

        var size = new ContactFilter2D { useLayerMask = true, layerMask = 8 };

        // Radius is the skill's distanceEnd.
        Physics2D.OverlapCircle(transform.localPosition,
            properties.distanceEnd,
            size,
            collider2DList);

        foreach (var col in collider2DList)
        {
            if (!col)
                continue;

            // Covers Skill01, SkillSelfAoe and SkillSelfCenteredAOE, SkillTuChon01 with no main
            // target (zero or less), and any self-centred cast. Each collider is hit.
            if ((properties.typeSkill is TypeSkill.Skill01 or TypeSkill.SkillSelfAoe or TypeSkill.SkillSelfCenteredAOE
                || (properties.typeSkill is TypeSkill.SkillTuChon01 && mainTarget <= 0)
                || isSelfCenteredAoe) &&
                col)
            {
                var damageHit = new DamagedHitModel
                {
                    skillId = skillId,
                    isCritical = false,
                    isBaBy = _dataProjectile.PlayerSkill.isBaBy,
                    mainTarget = _dataProjectile.isMainTarget
                };

                var targetchildren = col.transform;

                // When animSkillHit contains 7 or 128, DamagedHit is called here, and the switch
                // below calls it again with the same model.
                if (_dataProjectile.PlayerSkill.animSkillHit.Contains(7) ||
                    _dataProjectile.PlayerSkill.animSkillHit.Contains(128))
                {
                    targetchildren.GetComponent<SkeletonHelper>().DamagedHit(damageHit);
                }

                // Reads animSkillHit[0], so the list must have at least one entry or this throws.
                switch (_dataProjectile.PlayerSkill.animSkillHit[0])
                {
                    case 12:
                    case 112:
                        {
                            targetchildren.GetComponent<SkeletonHelper>().DamagedHit(damageHit);
                            break;
                        }
                    default:
                        {
                            if (properties.typeSkill is TypeSkill.Skill01 or TypeSkill.SkillTuChon01)
                            {
                                // For Skill01 and SkillTuChon01 the hit target's own transform is
                                // moved to the reported hit position before the damage call.
                                targetchildren.localPosition = posCheck;
                            }

                            targetchildren.GetComponent<SkeletonHelper>().DamagedHit(damageHit);
                            break;
                        }
                }

                // The id comes from SkeletonHelper and is filed by AddHitTargetToLists, which
                // ignores duplicates.
                AddHitTargetToLists(SkeletonHelper.Instance.GetIdSkeleton(targetchildren),
                    listEnemy,
                    listCharacter,
                    listUeTho);
            }
            else if (properties.typeSkill == TypeSkill.SkillMultiple &&
                     mainTarget != 0)
            {
                // col is already true in this loop, so the result depends only on isMainTarget.
                if ((col ||
                        transform.localPosition.Distance(SkeletonHelper.Instance.PositionEnemy()) <
                        1.5f)
                    && _dataProjectile.isMainTarget)
                {
                    // This model also carries the ki debuff, deflect and heal-immune flags from
                    // the skill properties.
                    var damageHit = new DamagedHitModel
                    {
                        skillId = skillId,
                        isCritical = false,
                        isBaBy = _dataProjectile.PlayerSkill.isBaBy,
                        mainTarget = _dataProjectile.isMainTarget,
                        kiDebuff = properties._kyDebuff,
                        ispreDeflectNextAttack = properties.isPreDeflectNextAttack,
                        healImmune = properties.healImmune,
                    };

                    var targetchildren = col.transform;

                    if (_dataProjectile.PlayerSkill.animSkillHit.Contains(7) ||
                        _dataProjectile.PlayerSkill.animSkillHit.Contains(128))
                    {
                        targetchildren.GetComponent<SkeletonHelper>().DamagedHit(damageHit);

                        AddHitTargetToLists(SkeletonHelper.Instance.GetIdSkeleton(targetchildren),
                            listEnemy,
                            listCharacter,
                            listUeTho);
                        // Unlike the branch above, this path skips the switch after the hit, so
                        // 7/128 targets are damaged only once.
                        continue;
                    }

                    switch (_dataProjectile.PlayerSkill.animSkillHit[0])
                    {
                        case 12:
                        case 112:
                            {
                                targetchildren.GetComponent<SkeletonHelper>().DamagedHit(damageHit);
                                break;
                            }
                        default:
                            {
                                // The projectile slides to the target in 0.1 s and damage lands on
                                // completion. The id is added to the lists right away, so the
                                // server send can come before the visible hit.
                                DOTween.To(() => transform.localPosition,
                                    x => transform.localPosition = x,
                                    targetchildren.localPosition,
                                    0.1f).OnComplete(() =>
                                    targetchildren.GetComponent<SkeletonHelper>().DamagedHit(damageHit));
                                break;
                            }
                    }

                    AddHitTargetToLists(SkeletonHelper.Instance.GetIdSkeleton(targetchildren),
                        listEnemy,
                        listCharacter,
                        listUeTho);
                }
            }
            else if (properties.typeSkill == TypeSkill.SkillChatScreen)
            {
                var damageHit = new DamagedHitModel
                {
                    skillId = skillId,
                    isCritical = false,
                    isBaBy = _dataProjectile.PlayerSkill.isBaBy,
                    mainTarget = _dataProjectile.isMainTarget,
                    isCharge = true,
                    text = properties.displayNameCaster,

                };

                var targetchildren = col.transform;

                targetchildren.GetComponent<SkeletonHelper>().DamagedHit(damageHit);

                AddHitTargetToLists(SkeletonHelper.Instance.GetIdSkeleton(targetchildren),
                    listEnemy,
                    listCharacter,
                    listUeTho);
            }
            else if (properties.typeSkill == TypeSkill.SkillCharge &&
                     col.gameObject.tag != "Goku" &&
                     new Vector2(transform.localPosition.x, transform.localPosition.y)
                         .Distance(SkeletonHelper.Instance.PositionEnemy()) < 2)
            {
                var damageHit = new DamagedHitModel
                {
                    skillId = skillId,
                    isCritical = false,
                    isBaBy = _dataProjectile.PlayerSkill.isBaBy,
                    mainTarget = _dataProjectile.isMainTarget,
                    isCharge = true,
                };

                var targetchildren = col.transform;

                targetchildren.GetComponent<SkeletonHelper>().DamagedHit(damageHit);

                AddHitTargetToLists(SkeletonHelper.Instance.GetIdSkeleton(targetchildren),
                    listEnemy,
                    listCharacter,
                    listUeTho);
            }
        }


        SendSkillAttackSuccess(properties, mainTarget, listEnemy, listCharacter, listUeTho, isBiThuat,
            isSelfCenteredAoe, posCheck);
    }

    /// <summary>
    /// Gửi một lần sự kiện tấn công thành công cho toàn bộ danh sách mục tiêu đã tìm được của một cú nổ/skill.
    /// Khi <c>listEnemy + listCharacter + listUeTho</c> đều rỗng → bỏ qua, không gửi.
    /// AoE self-centered (<c>isSelfCenteredAoe</c>) không gửi mainTarget để server áp dụng đúng cho từng target.
    /// </summary>
    private void SendSkillAttackSuccess(
        SkillProperties properties,

        long mainTarget,
        List<int> listEnemy,
        List<long> listCharacter,
        List<long> listUeTho,
        bool isBiThuat,
        bool isSelfCenteredAoe,
        Vector2 posCheck)
    {
        var hasTarget = (listEnemy != null && listEnemy.Count > 0) ||
                        (listCharacter != null && listCharacter.Count > 0) ||
                        (listUeTho != null && listUeTho.Count > 0);
        if (!hasTarget)
        {
            return;
        }

        // VienLoi skills go out as a CREATE_BULLET request instead. That request keeps the real
        // mainTarget even for self-centred casts and carries no position; this path also skips the
        // log.
        if (properties.typeSkill == TypeSkill.skillVienLoi)
        {
            SendVienLoiCreateBullet(properties.SKILLID, mainTarget, listEnemy, listCharacter, listUeTho);
            return;
        }

        var mainSend = isSelfCenteredAoe ? 0L : mainTarget;
        // The hit position is sent as a two-element array in [x, y] order.
        var posArr = new[] { posCheck.x, posCheck.y };

        LogSkillHitTargets(properties, mainTarget, listEnemy, listCharacter, listUeTho, isSelfCenteredAoe, posCheck);

        // Both calls use the same event name, e.g. last_skill_attack_4992439, and the same
        // arguments. Enemy ids are widened from int to long.
        if (isBiThuat)
        {
            new UserSkillRange().SendEventCreateSkill_Bithuat(
                $"last_skill_attack_{properties.SKILLID}",
                properties.SKILLID,
                mainSend,
                listEnemy.ConvertAll(x => (long)x).ToArray(),
                listCharacter.ToArray(),
                listUeTho.ToArray(),
                posArr);
        }
        else
        {
            new UserSkillRange().SendEventCreateSkill(
                $"last_skill_attack_{properties.SKILLID}",
                properties.SKILLID,
                mainSend,
                listEnemy.ConvertAll(x => (long)x).ToArray(),
                listCharacter.ToArray(),
                listUeTho.ToArray(),
                posArr);
        }
    }

    /// <summary>
    /// Packs the skill id, main target and three id arrays into an SFSObject and sends it as the
    /// CREATE_BULLET extension request.
    /// </summary>
    private static void SendVienLoiCreateBullet(int idSkill, long mainTarget, List<int> listEnemy, List<long> listCharacter, List<long> listUeTho)
    {
        var dataCreateBullet = new SFSObject();
        dataCreateBullet.PutInt("skill_id", idSkill);
        dataCreateBullet.PutLong("main_target", mainTarget);
        dataCreateBullet.PutIntArray("list_enemy", listEnemy.Count > 0 ? listEnemy.ToArray() : Array.Empty<int>());
        dataCreateBullet.PutLongArray("list_character", listCharacter.Count > 0 ? listCharacter.ToArray() : Array.Empty<long>());
        dataCreateBullet.PutLongArray("list_ue_tho", listUeTho.Count > 0 ? listUeTho.ToArray() : Array.Empty<long>());
        ClientRequestHandler.Instance.SendExtension("CREATE_BULLET", dataCreateBullet);
        Debug.Log($"[VienLoiNet] C->S CREATE_BULLET skillId={idSkill} expected=SC_CONFIRM_VIEN_LOI mainTarget={mainTarget} enemies={listEnemy.Count} characters={listCharacter.Count} uetho={listUeTho.Count}");
    }

    private static void LogSkillHitTargets(
        SkillProperties properties,
        long mainTarget,
        List<int> listEnemy,
        List<long> listCharacter,
        List<long> listUeTho,
        bool isSelfCenteredAoe,
        Vector2 posCheck)
    {
        // Formatting resolves names through other helpers; any exception is caught and logged, so
        // the send that follows still happens.
        try
        {
            // Uses skill_<SKILLID> when fullName is blank, e.g. skill_5000002.
            var skillName = string.IsNullOrWhiteSpace(properties.fullName) ? $"skill_{properties.SKILLID}" : properties.fullName;
            var enemyText = FormatSkillHitEnemyList(listEnemy);
            var characterText = FormatSkillHitTargetList(listCharacter);
            var ueThoText = FormatSkillHitTargetList(listUeTho);
            var position = $"({posCheck.x:F2}, {posCheck.y:F2})";

            Debug.Log(
                $"[SKILL] {skillName} | " +
                $"mainTarget={mainTarget} | pos={position} | aoeSelf={isSelfCenteredAoe} | " +
                $"enemies={listEnemy?.Count ?? 0} [{enemyText}] | " +
                $"characters={listCharacter?.Count ?? 0} [{characterText}] | " +
                $"ueTho={listUeTho?.Count ?? 0} [{ueThoText}]");
        }
        catch (Exception ex)
        {
            Debug.LogError($"[SKILL] Failed to log hit targets: {ex}");
        }
    }

    /// <summary>
    /// Formats at most 20 ids as name:id, or the bare id when no skeleton resolves. Example: 23 ids
    /// give 20 tokens followed by ", ... (+3)"; an empty or null list gives "-".
    /// </summary>
    private static string FormatSkillHitTargetList(IReadOnlyList<long> ids)
    {
        if (ids == null || ids.Count == 0)
            return "-";

        const int maxItems = 20;
        var count = Mathf.Min(ids.Count, maxItems);
        var tokens = new string[count];

        for (var i = 0; i < count; i++)
        {
            var id = ids[i];
            tokens[i] = SkeletonHelper.TryResolveSkeletonById(id, out var owner)
                ? $"{owner.name}:{id}"
                : id.ToString();
        }

        return ids.Count > maxItems
            ? string.Join(", ", tokens) + $", ... (+{ids.Count - maxItems})"
            : string.Join(", ", tokens);
    }

    /// <summary>
    /// Same 20-item format, with names taken from EnemyUserManager's displayName.
    /// </summary>
    private static string FormatSkillHitEnemyList(IReadOnlyList<int> ids)
    {
        if (ids == null || ids.Count == 0)
            return "-";

        const int maxItems = 20;
        var count = Mathf.Min(ids.Count, maxItems);
        var tokens = new string[count];

        for (var i = 0; i < count; i++)
        {
            var id = ids[i];
            tokens[i] = EnemySkinDataHelper.EnemyUserManager.TryGetValue(id, out var user)
                ? $"{user.displayName}:{id}"
                : id.ToString();
        }

        return ids.Count > maxItems
            ? string.Join(", ", tokens) + $", ... (+{ids.Count - maxItems})"
            : string.Join(", ", tokens);
    }

    /// <summary>
    /// Sorts a hit id into one list. Enemy ids that fit in int go to listEnemy; enemy ids outside
    /// that range go to listCharacter. Other ids go to listCharacter when some skeleton user id
    /// contains "_&lt;id&gt;", and to listUeTho when none does. Each list adds an id only once.
    /// </summary>
    private static void AddHitTargetToLists(long id, List<int> listEnemy, List<long> listCharacter, List<long> listUeTho)
    {
        if (GetGameByIdTarget.GetEnemyById(id) != null)
        {
            // Negative enemy ids fail this range test and are filed as characters.
            if (id >= 0 && id <= int.MaxValue)
            {
                var intId = (int)id;
                if (!listEnemy.Contains(intId))
                    listEnemy.Add(intId);
            }
            else
            {
                if (!listCharacter.Contains(id))
                    listCharacter.Add(id);

                return;
            }
        }
        else
        {
            if (LinhDao.GetUserIdSkeleton().Find(item => item.Contains($"_{id}")) == null)
            {
                if (!listUeTho.Contains(id))
                    listUeTho.Add(id);
            }
            else
            {
                if (!listCharacter.Contains(id))
                    listCharacter.Add(id);
            }
        }
    }

    private void StartMove(bool isRotate = true)
    {
        // Waits 10 ms before moving. The wait is cancelled if this object is destroyed, so the
        // continuation never runs on a destroyed object.
        UniTask.Delay(TimeSpan.FromMilliseconds(10), cancellationToken: this.GetCancellationTokenOnDestroy()).ContinueWith(() =>
        {
            var direction = (_target - new Vector2(transform.localPosition.x, transform.localPosition.y)).normalized;
            var distance = Vector2.Distance(transform.localPosition, _target);

            // Aims one unit past _target from the current local position. Example: from (0,0)
            // toward (4,0) the end point is (5,0).
            UpdatePosition(transform.localPosition + (Vector3)direction * (distance + 1),
                _dataProjectile.PlayerSkill.timer);
            if (!isRotate) RotateVisual();

            // Timer is set after UpdatePosition has already checked it, so the new value affects
            // later moves only. It becomes danhoi for isAN skills on tab 2 or 3, and for
            // self-centred AOE types.
            if (_dataProjectile.PlayerSkill.clone().isAN &&
                (GameVariable.tabId == 2 || GameVariable.tabId == 3))
                Timer = _dataProjectile.PlayerSkill.danhoi;
            else if (_dataProjectile.PlayerSkill.typeSkill is
                     TypeSkill.SkillSelfCenteredAOE or
                     TypeSkill.SkillSelfAoeMove)
            {
                Timer = _dataProjectile.PlayerSkill.danhoi;
            }
        }).Forget();
    }

    /// <summary>
    /// Sets the scale, marks the projectile as moving, applies RotateMove's flip, optionally
    /// doubles the size, and ends with RotateVisual.
    /// </summary>
    private void SetSizeEffect(float size, bool flip = true)
    {
        // x and y scale are size*1.75 and z scale is 0. Example: size 0.5 gives 0.875, or -0.875
        // on x when isAN and flip are both set.
        transform.localScale = new Vector3((_dataProjectile.PlayerSkill.clone().isAN && flip ? -size : size) * 1.75f,
            size * 1.75f, 0f);
        _isMove = true;
        RotateMove();

        // skill kính vạn hoa, cơn lốc huỷ diệt
        if (_dataProjectile.PlayerSkill.ModeSkill >= 7)
        {
            // With ModeSkill 7 or more, both axes double, e.g. 0.875 becomes 1.75.
            var x = transform.localScale.x;
            var y = transform.localScale.y;
            transform.localScale = new Vector3(x * 2f, y * 2f, 0f);
        }

        RotateVisual();
    }

    #region Skill_UeTho

    /// <summary>
    /// Lazily yields 260 points along a spherical arc from start to end. The arc's centre sits at
    /// the midpoint pushed back by centerOffset on z. The first point is at t = 1/260, so start
    /// itself is not yielded; the last point is end.
    /// </summary>
    private IEnumerable<Vector3> EvaluateSlerpPoints(Vector3 start, Vector3 end, float centerOffset)
    {
        float steps = 260; //speed lag, move

        var center = (start + end) * 0.5F;
        center -= new Vector3(0, 0, centerOffset);

        var startRelCenter = start - center;
        var endRelCenter = end - center;

        for (var i = 1; i <= steps; i++)
            yield return Vector3.Slerp(startRelCenter, endRelCenter, i / steps) + center;
    }

    /// <summary>
    /// Works like Init, but _randomMove comes from SkeletonHelper for the target object. The offset
    /// ends up (0,0) in every case, and no skill id adjusts the target.
    /// </summary>
    public void Init_Skill_UeTho(params object[] data)
    {
        _dataProjectile = (Struct_InitProjectile)data[0];
        _target = _dataProjectile.PosTarget;
        Timer = 0;

        _randomMove = SkeletonHelper.Instance.Skill_UeTho(_dataProjectile.PlayerSkill.objectIdTarget);
        _targetOffset = new Vector2(0, 0);
        _jumpHigh = 200;

        if (_dataProjectile.PlayerSkill.SKILLID == 5000050)
            _targetOffset = new Vector2(0, 0);

        if (_dataProjectile.PlayerSkill.typeSkill == TypeSkill.Skill01 &&
            new UserSkillRange().CheckEnemySkillTarget(_dataProjectile.PlayerSkill.type))
            _targetOffset = new Vector2(0, 0);
    }

    private IEnumerator InitProjectTileUeTho()
    {
        yield return null;
    }

    private void SetType_Skill_UeTho()
    {
        // Only PlayerFormyHa casters start a coroutine here; every other type does nothing.
        switch (_dataProjectile.PlayerSkill.type)
        {
            case TypeCharacter.PlayerFormyHa:
                StartCoroutine(InitProjectTileUeTho());
                break;
        }
    }

    #endregion
}
