/*
 * Plays a Spine hit-impact effect where a skill lands. Init and InitUeTho take a
 * Struct_InitExplode, stamp the server time and hook the animation Complete event. They then pick
 * a material by element type, overridden by a boss material for boss skins above 1000, and set the
 * facing. Init then chooses a visual by attack style, element, hero range and boss skin, while
 * InitUeTho goes straight to the boss impact. Most choices end in SetImpactEnemy or
 * ApplyImpactVisualConfig, which pass a bundle path, animation name and size to
 * ImpactVisualUtility. Animation completion or the unit's death leads to Dispose, which unhooks
 * the handlers and pools the object unless it is HuyDiet. Kamejoko stretches a beam between two
 * points until they are close, then pools itself.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Spine;
using Spine.Unity;
using UnityEngine;

public class ImpactSkill : MonoBehaviour, IObject
{
    private Struct_InitExplode _dataExplode;
    [SerializeField] private Transform _visualParent;
    [SerializeField] private SkeletonAnimation _visual;
    [SerializeField] private MeshRenderer _meshRenderer;
    /// <summary>
    /// Milliseconds of server time taken when Init ran; Dispose sets it back to 0.
    /// </summary>
    private long _validateTime = 0;

    /// <summary>
    /// Shared generic enemy impact skeleton, used by several of the selectors below.
    /// </summary>
    private const string GenericEnemyImpactPath =
        "Assets/AssetBundles/Resource/Enemy/2/impact_2/impact_2_SkeletonData.asset";

    private const string GenericEnemyImpactAnim = "impact";

    // Bosses whose dedicated impact folder is absent and must reuse impact_202.
    private static readonly long[] BossSkinsSharingImpact202 = { 17102001, 20010, 20301, 20302 };

    // Animation names tried in order when playing a boss impact.
    private static readonly string[] BossImpactAnimCandidates = { "impact", "fx_attack_normal", "fx1" };

    /// <summary>
    /// Returns the Init timestamp; 0 means the impact was disposed or never initialised.
    /// </summary>
    public long GetTImeValidate()
    {
        return _validateTime;
    }

    /// <summary>
    /// Every impact reports id 0.
    /// </summary>
    public long GetId()
    {
        return 0;
    }

    /// <summary>
    /// Spine raises Complete at the end of each animation loop. Any impact whose explode data is
    /// not HuyDiet is disposed at that point.
    /// </summary>
    void OnExplodeComplete(TrackEntry trackentry)
    {
        if (_dataExplode.typeVisual != TypeVisualExplode.HuyDiet)
            SetDispose();
    }

    /// <summary>
    /// Hooked only for configs with DisposeOnEventComplete, and it calls Dispose without the
    /// typeVisual check that SetDispose makes.
    /// </summary>
    void OnConfigComplete(TrackEntry trackentry)
    {
        Dispose();
    }

    /// <summary>
    /// Detaches the Spine visual to the scene root, so it no longer follows this object.
    /// </summary>
    public void RemoveParentEffect()
    {
        _visual.transform.SetParent(null);
    }

    public void SetDispose()
    {
        if (_dataExplode.typeVisual != TypeVisualExplode.HuyDiet)
            Dispose();
    }

    /// <summary>
    /// Returns true when the attacker should face right.
    /// </summary>
    public static bool ResolveAttackerFacingRight(Transform attacker, Vector2 startPos, Transform target)
    {
        // Facing is decided in order. First comes the target's side relative to the attacker, used
        // only when both have a skeleton with data, x scale below 2, and the attacker may flip.
        // Next comes the sign of startPos.x, then the sign of the attacker's x scale, and finally
        // right. Gaps within ±0.01 fall through to the next rule. For example, an attacker at x 0
        // and a target at x 3 give delta 3, so the result is true.
        var attackerSkeleton = attacker != null ? attacker.GetComponentInChildren<SkeletonAnimation>() : null;
        bool attackerCanDecide = attacker != null
                                 && attackerSkeleton != null
                                 && attackerSkeleton.SkeletonDataAsset != null
                                 && attacker.localScale.x < 2;
        if (attackerCanDecide && target != null)
        {
            var characterModel = attacker.GetComponentInChildren<CharacterModel>();
            // A missing CharacterModel or FlipModel counts as flippable; only CanFlip returning
            // false skips the target check.
            if (characterModel == null || characterModel.FlipModel == null
                                       || characterModel.FlipModel.CanFlip())
            {
                var targetSkeleton = target.GetComponentInChildren<SkeletonAnimation>();
                if (targetSkeleton != null && targetSkeleton.SkeletonDataAsset != null
                                           && target.localScale.x < 2)
                {
                    var delta = target.transform.position - attacker.transform.position;
                    if (delta.x > 0.01f) return true;
                    if (delta.x < -0.01f) return false;
                }
            }
        }

        // startPos.x is used only as a direction sign when the target could not decide the facing.
        if (startPos.x > 0.01f) return true;
        if (startPos.x < -0.01f) return false;

        if (attacker != null)
        {
            return ImpactFacing.OfXLocalScale(attacker.localScale.x) > 0f;
        }
        return true;
    }

    private void ApplyImpactFacing()
    {
        if (_visual == null) return;
        // Rebuilds the visual's local scale from the stored facing and the default magnitude,
        // starting from its current scale.
        var targetScale = ImpactFacing.ResolveLocalScale(
            _dataExplode.AttackerFacingRight,
            ImpactFacing.DefaultImpactMagnitude,
            _visual.transform.localScale);
        _visual.transform.localScale = targetScale;
    }

    public void Init(params object[] data)
    {
        // The scale is reset to one before the material and facing steps, so a pooled visual does
        // not carry over an earlier size or flip.
        _visual.transform.localScale = Vector3.one;
        _visual.gameObject.SetActive(true);
        // data[0] must be a Struct_InitExplode, or the cast throws. Any further entries are
        // ignored.
        _dataExplode = (Struct_InitExplode)data[0];

        _validateTime = Utils.GetTimeSinceServerInMilisecond();

        // Each Init adds one handler, and only Dispose removes it, so a reused instance must be
        // disposed before it is initialised again.
        _visual.state.Complete += OnExplodeComplete;
        if (_dataExplode.SkillProp.TryGetElementType(out int elementType))
        {
            string path = _dataExplode.SkillProp.GetElementImpactPath(_dataExplode.BossSkinId);
            Material material = EffectImpactManager.Instance.GetMaterial(elementType, path);
            if (material != null)
                _meshRenderer.sharedMaterial = material;
        }

        // For boss skins above 1000 a second material lookup runs after the element one. When it
        // finds a material, it replaces the element material.
        if (_dataExplode.BossSkinId > 1000
            && _dataExplode.SkillProp.TryGetElementType(out int boss_elementType))
        {
            string boss_path = _dataExplode.SkillProp.GetElementPathSub(_dataExplode.BossSkinId);
            Material boss_material = EffectImpactManager.Instance.GetMaterial(boss_elementType, boss_path);
            if (boss_material != null)
                _meshRenderer.sharedMaterial = boss_material;
        }

        ApplyImpactFacing();

        bool isPlayer = _dataExplode.AttackType == AttackType.PLAYER;
        SetVisual(_dataExplode.SkillProp, isPlayer);
    }

    public void InitUeTho(params object[] data)
    {
        // Repeats Init's reset, timestamp, handler and material steps, but ends in SetVisualUeTho,
        // which shows only a boss impact.
        _visual.transform.localScale = Vector3.one;
        _visual.gameObject.SetActive(true);
        _dataExplode = (Struct_InitExplode)data[0];

        _validateTime = Utils.GetTimeSinceServerInMilisecond();


        _visual.state.Complete += OnExplodeComplete;
        if (_dataExplode.SkillProp.TryGetElementType(out int elementType))
        {
            string path = _dataExplode.SkillProp.GetElementImpactPath(_dataExplode.BossSkinId);
            Material material = EffectImpactManager.Instance.GetMaterial(elementType, path);
            if (material != null)
                _meshRenderer.sharedMaterial = material;
        }

        if (_dataExplode.BossSkinId > 1000
            && _dataExplode.SkillProp.TryGetElementType(out int boss_elementType))
        {
            string boss_path = _dataExplode.SkillProp.GetElementPathSub(_dataExplode.BossSkinId);
            Material boss_material = EffectImpactManager.Instance.GetMaterial(boss_elementType, boss_path);
            if (boss_material != null)
                _meshRenderer.sharedMaterial = boss_material;
        }

        ApplyImpactFacing();

        SetVisualUeTho(_dataExplode.SkillProp);
    }

    public void InitSub(SkillsManager parent, Vector2 startPos, Vector2 endPos, TypeSubExplode type, long id,
        int skinIDBoss = 1000)
    {
        // A main hit (id 0) takes its facing from the attacker and target. A sub-explosion with
        // any other id takes it from this object's own x scale.
        var resolvedFacingRight = id == 0
            ? ResolveAttackerFacingRight(parent?.manager?.objThis?.transform, startPos, parent?.target?.transform)
            : ImpactFacing.OfXLocalScale(transform.localScale.x) > 0f;

        // The size is this z scale × 15 × the attacker's x scale for id 0. Otherwise the 15 is
        // replaced by Random.Range(10, 25), an integer from 10 to 24. With z 1 and attacker scale
        // 1, id 0 gives 15. Unlike the facing call, this expression dereferences
        // parent.manager.objThis directly, so it must be set.
        var struct_InitExplode = new Struct_InitExplode(
            new SkillProperties(startPos, endPos, id == 0
                    ? this.transform.localScale.z * 15 * parent.manager.objThis.transform.localScale.x
                    : this.transform.localScale.z * UnityEngine.Random.Range(10, 25) *
                    parent.manager.objThis.transform.localScale.x, true,
                -1, TypeRangeHitCheck.Beetwen, skillEffect: parent.skillEffect),
            skinIDBoss: skinIDBoss,
            idSub: id,
            attackType: AttackType.PLAYER,
            isAttackerFacingRight: resolvedFacingRight
        );

        // The sub-explode type travels as data[1], which Init does not read.
        Init(struct_InitExplode, type);
    }

    /// <summary>
    /// Normal attacks (DanhThuong) use the Slow or the other selector depending on drowVelocity.
    /// Every other visual type shows an impact only for boss skins above 1000, and otherwise
    /// nothing is loaded.
    /// </summary>
    private void SetVisual(SkillProperties prop, bool isHuyDiet = false)
    {
        RouteElementImpact(prop);

        if (_dataExplode.typeVisual == TypeVisualExplode.DanhThuong)
        {
            if (_dataExplode.drowVelocity == DrowVelocity.Slow)
                SetImpactDanhThuong();
            else
                SetImpactDanhThuong2();
        }
        else
        {
            if (_dataExplode.BossSkinId > 1000)
            {
                SetImpactBoss(_dataExplode.BossSkinId);
            }
        }
    }

    /// <summary>
    /// For boss-impact skills, points the impact's element type at the element of the skill that triggered it.
    /// </summary>
    private void RouteElementImpact(SkillProperties prop)
    {
        // Acts only on boss-impact skills. The skill's first elementType is saved once in
        // preservedElementType before any routing overwrites it.
        if (prop?.ExplodeSkill == null) return;
        if (prop.ExplodeSkill.kind != ImpactKind.BossImpact) return;

        if (!prop.ExplodeSkill.preservedElementTypeCaptured)
        {
            prop.ExplodeSkill.preservedElementType = prop.ExplodeSkill.elementType;
            prop.ExplodeSkill.preservedElementTypeCaptured = true;
        }

        // Routing needs an Animator above this object; without one only the preserved value is
        // captured.
        var animator = GetComponentInParent<Animator>();
        if (animator == null) return;

        // A switch-skill trigger takes the element of the player's switch skill. When no
        // PlayerObject is found, the call is skipped and elementType is written back unchanged.
        if (prop.ExplodeSkill.IsSwitchSkillTrigger)
        {
            int switchElem = prop.ExplodeSkill.elementType;
            GetComponentInParent<PlayerObject>()?.GetSwitchSkill().TryGetElementType(out switchElem);
            prop.ExplodeSkill.elementType = switchElem;
            return;
        }

        // ManualInitiate takes the element of the hero's ultimate skill, looked up from the
        // HeroMovement_v2 hero type. A missing movement or model leaves the element as it was.
        if (prop.ExplodeSkill.ElementBoss == ElementType.ManualInitiate)
        {
            var heroMovement = animator.GetComponentInParent<HeroMovement_v2>();
            if (heroMovement == null) return;
            var heroModel = GameDatabase.Instance.HeroModel.GetModel(heroMovement.HeroType);
            if (heroModel == null) return;
            heroModel.UltimateSkill.TryGetElementType(out int ultElem);
            prop.ExplodeSkill.elementType = ultElem;
        }
    }

    void SetVisualUeTho(SkillProperties prop)
    {
        RouteElementImpact(prop);
        if (_dataExplode.BossSkinId > 1000)
        {
            SetImpactBoss(_dataExplode.BossSkinId);
        }
    }

    /// <summary>
    /// Checks run in a fixed order: no element shows nothing, then Default, then Water, then Fire.
    /// Next comes a hero id between Kimitsu and VinhThu, then boss skins 20110–20112. Anything left
    /// falls back to the Kimimaru impact, so a Fire hero in that range still gets the Fire impact.
    /// </summary>
    private void SetImpactDanhThuong()
    {
        if (!_dataExplode.SkillProp.TryGetElementType(out int elementType)) return;

        if (elementType == (int)ElementType.Default)
        {
            SetImpactEnemyDefault();
            return;
        }

        if (elementType == (int)ElementType.Water)
        {
            SetImpactDanhThuongHeThuy();
            return;
        }

        if (elementType == (int)ElementType.Fire)
        {
            SetImpactDanhThuongHeHoa();
            return;
        }

        if ((int)_dataExplode.SkillProp.heroId >= (int)HeroId.Kimitsu &&
            (int)_dataExplode.SkillProp.heroId <= (int)HeroId.VinhThu)
        {
            SetImpactEnemyKimimaru();
            return;
        }

        if (_dataExplode.BossSkinId == 20110 || _dataExplode.BossSkinId == 20111
            || _dataExplode.BossSkinId == 20112)
        {
            SetImpactBoss(_dataExplode.BossSkinId);
            return;
        }

        SetImpactEnemyKimimaru();
    }


    /// <summary>
    /// Here the hero range is checked before the element. A Default element outside the range gets
    /// the generic impact, and any other element shows nothing.
    /// </summary>
    private void SetImpactDanhThuong2()
    {
        if (!_dataExplode.SkillProp.TryGetElementType(out int elementType)) return;
        if ((int)_dataExplode.SkillProp.heroId >= (int)HeroId.Kimitsu &&
            (int)_dataExplode.SkillProp.heroId <= (int)HeroId.VinhThu)
        {
            SetImpactEnemyKimimaru();
            return;
        }

        if (elementType == (int)ElementType.Default)
        {
            SetImpactEnemyDefault();
            return;
        }
    }

    private void SetImpactBoss(long bossId)
    {
        // The path is resolved before the visual is detached; when none resolves, the visual is
        // still detached and rescaled but no skeleton is loaded.
        var bossImpactPath = ResolveBossImpactPath(bossId);

        _visual.gameObject.transform.SetParent(null);
        _visual.gameObject.transform.localScale = Vector3.one;

        if (!string.IsNullOrWhiteSpace(bossImpactPath))
        {
            // Non-null here because ResolveBossImpactPath returns a path only after GetSkeleton
            // found it.
            var imported = SkillMonsterManager.Instance.GetSkeleton(bossImpactPath);
            _visual.skeletonDataAsset = imported.SkeletonDataAsset;
            _visual.Initialize(true);
            TryPlayBossImpactAnimation();
        }

        if (_dataExplode.typeVisual == TypeVisualExplode.DanhThuong && _visual != null)
        {
            // Normal attacks enlarge the boss impact by 1.35 of the skeleton scale. ScaleX 1 and
            // ScaleY 1 give (1.35, 1.35, 0.8), and a negative skeleton ScaleX keeps its sign.
            _visual.transform.localScale =
                new Vector3(_visual.skeleton.ScaleX * 1.35f,
                    _visual.skeleton.ScaleY * 1.35f, 0.8f);
            ImpactVisualUtility.ApplyVisualSize(_visualParent,
                _visual.skeleton.ScaleX * 1.35f,
                _visual.skeleton.ScaleY * 1.35f, _visual.skeleton.ScaleX * 1.35f);
        }
    }

    private static string BuildBossImpactPath(long bossId, long impactId)
    {
        // Numbered boss impact skeleton inside the boss's visual folder.
        return $"Assets/AssetBundles/Resource/Boss_Visual/{bossId}/impact_{impactId}_SkeletonData.asset";
    }

    private static string BuildLegacyBossImpactPath(long bossId)
    {
        // Boss impact skeleton without a number, tried after the numbered ones.
        return $"Assets/AssetBundles/Resource/Boss_Visual/{bossId}/impact_SkeletonData.asset";
    }

    public static bool TryResolveBossImpactPath(long bossId, out string path)
    {
        path = string.Empty;
        // Ids at or below the unset marker return false with an empty path.
        if (bossId <= SkillMonsterSOData.UnsetBossSkinId)
            return false;

        path = ResolveBossImpactPath(bossId);
        return !string.IsNullOrWhiteSpace(path);
    }

    // Returns the first boss impact skeleton path that resolves to an imported asset, or null.
    private static string ResolveBossImpactPath(long bossId)
    {
        // Candidates are tried as impact_1 to impact_5 and then the unnumbered file; the first one
        // the manager returns a skeleton for wins. For boss 20301 the first probe is
        // Boss_Visual/20301/impact_1_SkeletonData.asset.
        var skillMonsterManager = SkillMonsterManager.Instance;
        if (skillMonsterManager == null)
            return null;

        var paths = new List<string>(6);
        for (int n = 1; n <= 5; n++)
            paths.Add(BuildBossImpactPath(bossId, n));
        paths.Add(BuildLegacyBossImpactPath(bossId));

        foreach (var candidatePath in paths)
        {
            var imported = skillMonsterManager.GetSkeleton(candidatePath);
            if (imported != null)
                return candidatePath;
        }

        return null;
    }

    private bool TryPlayBossImpactAnimation()
    {
        // GetSkeletonData(true) loads the skeleton data. With no data asset the previous animation
        // state stays as it was.
        var data = _visual.skeletonDataAsset?.GetSkeletonData(true);
        if (data == null)
            return false;

        // Plays the first of "impact", "fx_attack_normal" and "fx1" that the skeleton contains,
        // once on track 0 without looping. It returns false when none exist.
        foreach (var candidate in BossImpactAnimCandidates)
        {
            if (data.FindAnimation(candidate) == null)
                continue;

            _visual.AnimationState.SetAnimation(0, candidate, false);
            return true;
        }

        return false;
    }

    private void ApplyGenericEnemyImpact()
    {
        SetImpactEnemy(GenericEnemyImpactPath);
    }

    private void SetKimetsuGenericImpact()
    {
        // Uses the generic skeleton with its "impact" animation instead of the default
        // "fx_attack_normal".
        SetGenericEnemyImpact();
    }


    private void SetImpactEnemy(string path, float size = 1.2f,
        string anim = "fx_attack_normal")
    {
        Material mat = null;
        if (_dataExplode.SkillProp.TryGetElementType(out int elementType))
        {
            // The element material is applied before the visual is chosen. Middle and Bottom both
            // move this object to local (0, 1), and Above or any other value keeps its position.
            mat = EffectImpactManager.Instance.GetMaterial(elementType, path);
            if (mat != null)
                _meshRenderer.sharedMaterial = mat;

            var t = _dataExplode.SkillProp.GetPositionTarget(elementType);
            switch (t)
            {
                case PositionExplodeEnum.Above:
                    break;
                case PositionExplodeEnum.Middle:
                    this.transform.localPosition = new Vector2(0, 1);
                    break;
                case PositionExplodeEnum.Bottom:
                    this.transform.localPosition = new Vector2(0, 1);
                    break;
                default:
                    break;
            }
        }

        // End-rendered impacts take one branch. Monster attacks with no hero get the layered
        // container impact. A known boss skin without its own impact files gets the generic one,
        // and GaaraDaichi gets the generic one doubled. Heroes from Kimitsu to VinhThu get the
        // given path, or a Tobirama skeleton for the Default element. Other heroes get no visual,
        // and every End case returns here.
        if (_dataExplode.SkillProp.typeRender == TypeRenderExplode.End)
        {
            if (_dataExplode.SkillProp.heroId == HeroId.None &&
                (_dataExplode.SkillIDMonster != 0 || _dataExplode.SkillProp.monsterId != 0))
            {
                string pathImpact =
                    "Assets/AssetBundles/Resource/Enemy/Enemy_impact_container/impact_3_SkeletonData.asset";
                ApplyImpactVisualConfig(new ImpactVisualConfig
                {
                    BundlePath = pathImpact,
                    Size = 1.2f,
                    AnimName = anim,
                    SizeMode = ImpactVisualSizeMode.Layered,
                    KeepParentOnComplete = true
                });
            }

            else if (_dataExplode.BossSkinId > 1000 && !TryResolveBossImpactPath(_dataExplode.BossSkinId, out _) &&
                     SkillMonsterManager.Instance?.GetSkin(_dataExplode.BossSkinId) != null)
            {
                // Boss skins without their own impact folder reuse the generic enemy impact.
                var pathImpact =
                    "Assets/AssetBundles/Resource/Enemy/2/impact_2/impact_2_SkeletonData.asset";
                ApplyImpactVisualConfig(new ImpactVisualConfig
                {
                    BundlePath = pathImpact,
                    Size = 1f,
                    AnimName = anim
                });
                return;
            }

            else if ((int)_dataExplode.SkillProp.heroId == (int)HeroId.GaaraDaichi)
            {
                string pathImpact =
                    "Assets/AssetBundles/Resource/Enemy/2/impact_2/impact_2_SkeletonData.asset";
                // The visual's current scale is doubled before the config also passes size 2.
                _visual.transform.localScale = _visual.transform.localScale * 2;
                ApplyImpactVisualConfig(new ImpactVisualConfig
                {
                    BundlePath = pathImpact,
                    Size = 2f,
                    AnimName = anim
                });
                return;
            }
            else if ((int)_dataExplode.SkillProp.heroId >= (int)HeroId.Kimitsu &&
                     (int)_dataExplode.SkillProp.heroId <= (int)HeroId.VinhThu)
            {
                if (_dataExplode.SkillProp.elementType != (int)ElementType.Default)
                    ApplyImpactVisualConfig(new ImpactVisualConfig
                    {
                        BundlePath = path,
                        Size = size,
                        AnimName = anim
                    });
                else
                {
                    string pathImpact =
                        "Assets/AssetBundles/Resource/Enemy/Tobirama/rgb_tobirama_7f02_90d3_SkeletonData.asset";

                    ApplyImpactVisualConfig(new ImpactVisualConfig
                    {
                        BundlePath = pathImpact,
                        Size = size,
                        AnimName = anim
                    });
                }
            }

            return;
        }

        // Non-End impacts use the skill's own impact path, and the visual is detached and reset to
        // scale one in both cases. Only impact numbers 33 and 34 load a visual. Every other number
        // just moves this object to the skill's end position.
        var skillPropertiesh = _dataExplode.SkillProp;
        var pathImpact6 = skillPropertiesh.GetPathImpact(_dataExplode.IsDashCrashWall);
        // idImpact is one-based, so idImpact 1 reads index 0.
        var iD = (int)skillPropertiesh.idImpact - 1;
        _visual.gameObject.transform.SetParent(null);
        _visual.gameObject.transform.localScale = Vector3.one;
        var impactTypeNumber = ExplodeVisualReader.ImpactNumber(iD);
        if (!(impactTypeNumber == 33 || impactTypeNumber == 34))
        {
            this.transform.position = new Vector3(skillPropertiesh.EndPos.x, skillPropertiesh.EndPos.y, 0);
        }
        else
        {
            ApplyImpactVisualConfig(new ImpactVisualConfig
            {
                BundlePath = pathImpact6,
                SkillID = _dataExplode.SkillProp.IdSkill,
                Size = size
            });
        }
    }

    private void SetGenericEnemyImpact(float size = 1.2f)
    {
        SetImpactEnemy(GenericEnemyImpactPath, size, GenericEnemyImpactAnim);
    }

    private void SetImpactEnemyDefault()
    {
        SetImpactEnemy(GenericEnemyImpactPath);
    }

    private void SetImpactEnemyBlue()
    {
        SetImpactEnemy(GenericEnemyImpactPath);
    }

    private void SetImpactEnemyOrange()
    {
        SetImpactEnemy(GenericEnemyImpactPath);
    }

    private void SetImpactEnemyKimimaru()
    {
        string pathImpact =
            "Assets/AssetBundles/Resource/Enemy/Enemy_impact/End_run/Enemy_Boss_Kimimaru_impact_SkeletonData.asset";

        // Uses the Kimimaru skeleton with its "sasuke" animation.
        SetImpactEnemy(pathImpact, 1.2f, "sasuke");
    }

    private void SetImpactEnemyViThu()
    {
        SetGenericEnemyImpact();
    }


    private void SetImpactDanhThuongHeThuy()
    {
        var bossId = _dataExplode.BossSkinId;
        var skillId = (int)_dataExplode.SkillProp.idImpact;


        // idImpact 4 always takes the Lv40 impact, and idImpact 1 does so only for bosses
        // RamaBase, RamaNewYear or 9002. For example, idImpact 1 with any other boss falls back to
        // the generic enemy impact.
        if (skillId == 4 ||
            (skillId == 1 && (bossId == (long)HeroId.RamaBase ||
                              bossId == (long)HeroId.RamaNewYear ||
                              bossId == 9002)))
        {
            SetImpactHeThuyLv40();
        }
        else
        {
            SetImpactEnemyDefault();
        }
    }

    private void SetImpactHeThuyLv40()
    {
        string pathImpact =
            "Assets/AssetBundles/Resource/Skill/03_Water_Skill/Skill_03Rama_overload_attack/Skill_03Rama_OverLoad_Attack_impact_SkeletonData.asset";
        // The Lv40 skeleton is drawn at 0.45 size.
        SetImpactEnemy(pathImpact, 0.45f);
    }

    private void SetImpactDanhThuongHeHoa()
    {
        // Hides this object's renderer and shows the visual's own renderer, then raises the visual
        // to local y 1.15 before loading.
        _meshRenderer.enabled = false;
        _visual.gameObject.GetComponent<MeshRenderer>().enabled = true;
        string pathImpact =
            "Assets/AssetBundles/Resource/Effect_ne/Water_Cast/water_1_cast_SkeletonData.asset";
        
        _visual.transform.localPosition = new Vector2(0, 1.15f);

        SetImpactEnemy(pathImpact, 1.2f);
    }

    private void SetImpactHeHoaLv15SecondHit()
    {
        string pathImpact =
            "Assets/AssetBundles/Resource/Effect_ne/Water_Cast/water_1_cast_SkeletonData.asset";
        
        // Same placement and skeleton as the normal Fire hit, without the renderer switch.
        _visual.transform.localPosition = new Vector2(0, 1.15f);
        SetImpactEnemy(pathImpact, 1.2f);
    }

    private void SetImpactDanhThuongHeLoi()
    {
        string pathImpact =
            "Assets/AssetBundles/Resource/Skill/04_Lightning_Skill/Skill_4Sasuke_attack/Skill_04Sasuke_Attack_impact_SkeletonData.asset";
        // The lightning attack impact is drawn at 0.72 size.
        SetImpactEnemy(pathImpact, 0.72f);
    }

    private void SetImpactVienLoi()
    {
        string pathImpact =
            "Assets/AssetBundles/Resource/Skill/04_Lightning_Skill/Skill_4Sasuke_overload_attack/Skill_04Sasuke_OverLoad_Attack_impact_SkeletonData.asset";
        // The overload lightning impact is drawn at 0.55 size.
        SetImpactEnemy(pathImpact, 0.55f);
    }

    private void SetImpactChuongBasic()
    {
        string pathImpact =
            "Assets/AssetBundles/Resource/Enemy/Enemy_impact_container/Enemy_impact_SkeletonData.asset";
        SetImpactEnemy(pathImpact, 1.2f);
    }

    private void Impact_Boss(long bossSkinId)
    {
        SetImpactBoss(bossSkinId);
    }

    private bool ApplyPlayerImpact(SkillProperties prop)
    {
        // Returns false when the impact number cannot be read from the path. Body-only visuals and
        // number 42 use uniform size and dispose at animation end. Numbers 43 and 44 are layered
        // and zero the position, and 43 also keeps its parent and does not loop. Any other number
        // is still shown with uniform size but returns false.
        string impactVisualPath = prop.GetPathImpact(_dataExplode.IsDashCrashWall);
        if (!ExplodeVisualReader.TryGetImpactNumberForVisual(
                impactVisualPath,
                out _,
                out var impactNumber,
                out var isBodyOnly))
        {
            return false;
        }

        if (isBodyOnly)
        {
            ApplyImpactVisualConfig(new ImpactVisualConfig
            {
                BundlePath = impactVisualPath,
                SkillID = prop.IdSkill,
                SizeMode = ImpactVisualSizeMode.Uniform,
                DisposeOnEventComplete = true
            });
            return true;
        }

        switch (impactNumber)
        {
            case 42:
                ApplyImpactVisualConfig(new ImpactVisualConfig
                {
                    BundlePath = impactVisualPath,
                    SkillID = prop.IdSkill,
                    SizeMode = ImpactVisualSizeMode.Uniform,
                    DisposeOnEventComplete = true
                });
                return true;
            case 43:
                ApplyImpactVisualConfig(new ImpactVisualConfig
                {
                    BundlePath = impactVisualPath,
                    SkillID = prop.IdSkill,
                    SizeMode = ImpactVisualSizeMode.Layered,
                    SetLocalZeroPosition = true,
                    KeepParentOnComplete = true,
                    Loop = false
                });
                return true;
            case 44:
                ApplyImpactVisualConfig(new ImpactVisualConfig
                {
                    BundlePath = impactVisualPath,
                    SkillID = prop.IdSkill,
                    SizeMode = ImpactVisualSizeMode.Layered,
                    SetLocalZeroPosition = true
                });
                return true;
            default:
                ApplyImpactVisualConfig(new ImpactVisualConfig
                {
                    BundlePath = impactVisualPath,
                    SkillID = prop.IdSkill,
                    SizeMode = ImpactVisualSizeMode.Uniform
                });
                break;
        }

        return false;
    }

    private void ApplyImpactVisualConfig(ImpactVisualConfig config)
    {
        // Adds a second Complete handler, which Dispose removes, so a pooled reuse starts without it.
        if (config is { DisposeOnEventComplete: true })
            _visual.state.Complete += OnConfigComplete;

        // The offset, particle emission and optional size apply even when the config has no bundle
        // path.
        ImpactVisualUtility.ApplyVisualOffset(_visual, config.Offset);
        _visual.EmitParticlesFromAnimationEvent(config.AnimName);
        if (config.SetEffectSize)
            ImpactVisualUtility.ApplyVisualSize(_visual, config.EffectLocalScale);

        if (!string.IsNullOrWhiteSpace(config.BundlePath))
        {
            // Without, Layered and all other size modes map to three different ImpactVisualUtility
            // loaders. Only the default loader receives the keep-parent, track, linger and loop
            // flags.
            switch (config.SizeMode)
            {
                case ImpactVisualSizeMode.Without:
                    ImpactVisualUtility.ApplyScaledImpactVisualWithout(
                        _visual,
                        _visualParent,
                        config.BundlePath,
                        config.AnimName,
                        config.Size,
                        false);
                    break;
                case ImpactVisualSizeMode.Layered:
                    ImpactVisualUtility.ApplyScaledImpactVisual(
                        _visual,
                        _visualParent,
                        config.BundlePath,
                        config.AnimName,
                        config.Size);
                    break;
                default:
                    ImpactVisualUtility.ApplyScaledImpactVisualSimple(
                        _visual,
                        _visualParent,
                        config.BundlePath,
                        config.AnimName,
                        config.Size,
                        config.KeepParentOnComplete,
                        config.SettrackNoExit,
                        config.DisposeWithOptionalLing,
                        config.Loop);
                    break;
            }
        }

        // Position zeroing runs after loading, so it overrides any placement the loader set.
        if (config.SetLocalZeroPosition)
        {
            transform.localPosition = Vector3.zero;
            _visual.transform.localPosition = new Vector3(0, 0, 0f);
        }

        if (config.SetZeroVisualPosition)
            _visual.transform.localPosition = Vector3.zero;
    }

    private IEnumerator ExploreOfEnemy(SkillProperties prop, float xxx, bool random)
    {
        // WaitForSeconds(0) defers the placement to a later frame.
        yield return new WaitForSeconds(0f);
        // The layer offset applies only on layer 0. EndPos.y 1.2 with LayerOffset 0.3 places the
        // visual at local y 1.5.
        var LayerOffset = 0f;
        if (_dataExplode.SkillProp.Layer == 0)
            LayerOffset = _dataExplode.SkillProp.LayerOffset;
        _visual.transform.localPosition = new Vector3(0, prop.EndPos.y + LayerOffset, 0);
        _visual.transform.localScale = prop.LocalScale;
    }

    private void PrepareVisualFromPool()
    {
        // Pooled instances keep the previous effect's transform state; reset it before reuse.
        transform.localScale = Vector3.one;
        transform.position = Vector3.zero;
        transform.rotation = Quaternion.identity;

        if (_visualParent != null)
            _visualParent.gameObject.SetActive(true);

        // Without a visual only the root transform and parent are reset.
        if (_visual == null)
            return;

        _visual.gameObject.SetActive(true);
        _visual.transform.localScale = Vector3.one;
        // Clearing tracks stops the previous effect's animation before the visual is reparented
        // under _visualParent, or under this object when there is none.
        _visual.state.ClearTracks();
        _visual.transform.SetParent(_visualParent != null ? _visualParent.transform : transform);
        _visual.transform.localPosition = Vector3.zero;
        _visual.transform.localRotation = Quaternion.identity;
    }

    void BindExplodeComplete()
    {
        // Adds the same handler Init adds, so calling both attaches it twice.
        if (_visual != null)
            _visual.state.Complete += OnExplodeComplete;
    }

    private void SetSizeEffect(float size, bool flip = true)
    {
        // An active ImpactSizeConstant replaces the requested size.
        if (ImpactVisualUtility.IsActive(_dataExplode.SkillProp.ImpactSizeConstant))
            size = _dataExplode.SkillProp.ImpactSizeConstant;
        // The extra term adds z × size on top, so scale (1, 1, 1) with size 1.2 becomes (1.2, 1.2,
        // 2.4).
        _visual.transform.localScale = _visual.transform.localScale * size +
                                       new Vector3(0, 0, _visual.transform.localScale.z * size);
        // Facing left multiplies the whole vector by −1, turning (1.2, 1.2, 2.4) into (−1.2, −1.2,
        // −2.4).
        if (flip)
            _visual.transform.localScale = _dataExplode.AttackerFacingRight
                ? new Vector3(_visual.transform.localScale.x, _visual.transform.localScale.y,
                    _visual.transform.localScale.z) * 1
                : new Vector3(_visual.transform.localScale.x, _visual.transform.localScale.y,
                    _visual.transform.localScale.z) * -1;
    }

    private void SetOffsetEffect(Vector2 offset)
    {
        // An active ImpactOffsetConstant replaces the offset. The x offset is mirrored and y is
        // lowered by 0.9, so (0.2, 0.5) becomes (−0.2, −0.4, −0.02).
        if (ImpactVisualUtility.IsActive(_dataExplode.SkillProp.ImpactOffsetConstant))
            offset = _dataExplode.SkillProp.ImpactOffsetConstant;
        _visual.transform.localPosition =
            new Vector3(-1 * offset.x, -0.9f + offset.y, -0.02f);
    }

    public void Dispose()
    {
        // HuyDiet effects are never despawned here, though the Complete handlers are still removed
        // and the timestamp cleared.
        if (_dataExplode.SkillProp.typeVisual != TypeVisualExplode.HuyDiet)
        {
            // The impact is unregistered from the manager before its object goes back to the pool.
            EffectImpactManager.Instance.RemoveVisual(this);
            JalnoVia.DesignPattern.PoolingObject.Instance.ReturnObject(gameObject);
        }

        // Detaches the visual parent to the scene root.
        if (_visualParent != null)
            _visualParent.transform.SetParent(null);
        // Both handlers are removed whether or not they were added, which leaves a reused instance
        // with none.
        _visual.state.Complete -= OnExplodeComplete;
        _visual.state.Complete -= OnConfigComplete;
        _validateTime = 0;
    }

    /// <summary>The unit it was on is gone (EnemyManager.HandleEnemeDie): the impact ends as at its animation's end.</summary>
    public void OnDestroyedByCallback(int idInMap)
    {
        // idInMap is not used; the same HuyDiet check as at animation end applies.
        SetDispose();
    }
}

/// <summary>
/// A beam drawn between two points with either a sprite or a Spine skeleton. A per-frame coroutine
/// keeps it rotated from A toward B and sized to their distance, and the beam returns itself to the
/// pool once that distance is at most _minDistance.
/// </summary>
public class Kamejoko : MonoBehaviour
{
    /// <summary>
    /// The beam ends once its endpoints are within this distance.
    /// </summary>
    private float _minDistance = 0.2f;
    /// <summary>
    /// Multiplies the beam's length scale.
    /// </summary>
    private float _speedUpSize = 1;
    [SerializeField] private SpriteRenderer _spriteRenderer;
    [SerializeField] private SkeletonAnimation _visualSpine;

    public void Init(Vector2 pointA, Vector2 pointB, bool hoakhi, int idSkill)
    {
        // Skill 34 ends sooner, at 0.6, and stretches twice as long; a pooled beam reused for
        // another skill goes back to 0.2 and 1.
        if (idSkill == 34)
        {
            _minDistance = 0.6f;
            _speedUpSize = 2;
        }
        else
        {
            _minDistance = 0.2f;
            _speedUpSize = 1;
        }

        // A Spine visual, when assigned, takes priority over the sprite.
        if (_visualSpine != null)
            StartCoroutine(PositionSpine(pointA, pointB, hoakhi));
        else
            StartCoroutine(PositionSpriteRenderer(pointA, pointB, hoakhi));
    }

    private IEnumerator PositionSpriteRenderer(Vector2 A, Vector2 B, bool hoakhi)
    {
        // The sprite is flipped when A lies right of B. The cast happens before × 3, so a y of 2.7
        // becomes 2 and gives order 6.
        _spriteRenderer.flipY = A.x > B.x;
        _spriteRenderer.sortingOrder = (int)(_spriteRenderer.flipY ? A.y : B.y) * 3;
        var _timer = 0f;
        var size = 1f;
        while (true)
        {
            // _timer starts at 0 and only decreases, so both Lerp arguments below are negative.
            _timer -= Time.deltaTime;
            // Vector2.Lerp clamps t to 0..1, so a negative t places the sprite at A.
            _spriteRenderer.transform.position = Vector2.Lerp(A, B,
                hoakhi ? (-5f + 2 * _timer) : (-2f + 2 * _timer) * Time.deltaTime * 50);

            this.transform.eulerAngles = new Vector3(0, 0, VectorUtils.AngleFromTwoPoint(A, B) + 90);
            var distance = Vector2.Distance(A, B);
            // Width never drops below 1.5, which also stops the shrinking below.
            size = size < 1.5f ? 1.5f : size;
            // Length is distance × _speedUpSize; for skill 34 a distance of 4 gives x scale 8.
            _spriteRenderer.transform.localScale = new Vector3(distance * _speedUpSize, size, 0.5f);
            if (distance <= _minDistance)
            {
                Dispose();
                break;
            }

            if (hoakhi)
            {
                // A hoakhi beam widens by 1 per second while its width is at most half the
                // distance. It narrows by 4 per second once the distance is under two-thirds of
                // the width.
                if (size <= distance / 2)
                    size += Time.deltaTime * 1;
                else
                {
                    if (distance < (2f / 3f) * size)
                    {
                        size -= Time.deltaTime * 4;
                    }
                }
            }
            else
            {
                // Any other beam holds width 3.5 for its first second, then narrows by 1 per
                // second down to the 1.5 floor.
                if (_timer > -1f)
                    size = 3.5f;
                else
                {
                    size -= Time.deltaTime;
                }
            }

            yield return null;
        }
    }

    private IEnumerator PositionSpine(Vector2 A, Vector2 B, bool hoakhi)
    {
        // A negative ScaleY mirrors the Spine beam when A lies right of B; sorting follows the
        // same y × 3 rule as the sprite.
        _visualSpine.skeleton.ScaleY = A.x > B.x ? -1f : 1f;
        _visualSpine.GetComponent<MeshRenderer>().sortingOrder = (int)(A.x > B.x ? A.y : B.y) * 3;
        while (true)
        {
            _visualSpine.transform.position = A;

            this.transform.eulerAngles = new Vector3(0, 0, VectorUtils.AngleFromTwoPoint(A, B) + 90);
            var distance = Vector2.Distance(A, B);
            // The Spine beam keeps a fixed width of 1.5 and scales only its length.
            _visualSpine.transform.localScale = new Vector3(distance * _speedUpSize, 1.5f, 0.5f);
            if (distance <= _minDistance)
            {
                Dispose();
                break;
            }

            yield return null;
        }

        // Logged once the loop ends after Dispose.
        Debug.Log(
            $"⭐️ Spawn PositionObject {_visualSpine.transform.name} id{_visualSpine.transform.GetInstanceID()}");
    }

    private void Dispose()
    {
        // Leaves the exit manager's list before pooling. The Spine flip, scale and position are
        // reset so the next Init starts unmirrored, and the beam is then unregistered from the
        // impact manager.
        EffectExitNewManager.ListKamejoko.Remove(this.transform);
        JalnoVia.DesignPattern.PoolingObject.Instance.ReturnObject(gameObject);
        if (_visualSpine != null)
        {
            _visualSpine.skeleton.ScaleY = 1f;
            _visualSpine.transform.localScale = Vector3.one;
            _visualSpine.transform.localPosition = Vector3.zero;
        }
        EffectImpactManager.Instance.RemoveVisual(this);
    }
}
