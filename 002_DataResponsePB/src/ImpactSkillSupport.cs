using System.Collections.Generic;
using Spine.Unity;
using UnityEngine;

// The pieces that ImpactSkill (impactSkill.cs) and PlayerSkillVisualRegistry call and this
// version of the game lacks, written from those callers.

/// <summary>How an impact ends: a normal-attack hit, or one that stays until removed (HuyDiet).</summary>
public enum TypeVisualExplode
{
    None,
    DanhThuong,
    HuyDiet
}

/// <summary>Speed of the normal attack that made the hit.</summary>
public enum DrowVelocity
{
    Slow,
    Fast
}

/// <summary>Who made the hit.</summary>
public enum AttackType
{
    None,
    PLAYER
}

/// <summary>How ImpactSkill.ApplyImpactVisualConfig sizes the impact skeleton.</summary>
public enum ImpactVisualSizeMode
{
    Uniform,
    Layered,
    Without
}

/// <summary>Where on the target an element's impact sits.</summary>
public enum PositionExplodeEnum
{
    Above,
    Middle,
    Bottom
}

/// <summary>When the explosion is drawn; End = at the end of the flight.</summary>
public enum TypeRenderExplode
{
    None,
    End
}

/// <summary>Kind of impact; BossImpact takes the element of the skill that triggered it.</summary>
public enum ImpactKind
{
    None,
    BossImpact
}

/// <summary>How a skill checks what it hits.</summary>
public enum TypeRangeHitCheck
{
    None,
    Beetwen
}

/// <summary>
/// The element of a hit, numbered as this game's HeType (HeTypeConverter).
/// </summary>
public enum ElementType
{
    Default = HeTypeConverter.FxDefault,
    Water = HeTypeConverter.Water,
    Fire = HeTypeConverter.Fire,
    Thunder = HeTypeConverter.Thunder,
    ManualInitiate = -1, // No number in the sources.
}

/// <summary>Hero ids the impact branches test; this version's data carries none.</summary>
public enum HeroId
{
    None = 0,
    RamaBase = -1, // No id in the sources.
    RamaNewYear = -1, // No id in the sources.
    GaaraDaichi = -1, // No id in the sources.
    // No id in the sources: set so that no hero falls in the Kimitsu..VinhThu range tests.
    Kimitsu = int.MaxValue,
    VinhThu = int.MaxValue,
}

/// <summary>The caster of a cast (SkillsManager.manager): its game object.</summary>
public class SkillCaster
{
    public GameObject objThis;
}

/// <summary>Facing of an impact: the sign of an X scale and a scale with that sign.</summary>
public static class ImpactFacing
{
    public const float DefaultImpactMagnitude = 1f;

    /// <summary>1 for a scale of 0 or more, else -1.</summary>
    public static float OfXLocalScale(float x)
    {
        return x >= 0f ? 1f : -1f;
    }

    /// <summary>The current scale with X set to the magnitude, signed by the facing.</summary>
    public static Vector3 ResolveLocalScale(bool facingRight, float magnitude, Vector3 current)
    {
        return new Vector3(facingRight ? magnitude : -magnitude, current.y, current.z);
    }
}

/// <summary>Puts an impact skeleton in place: offset, size, and its skeleton loaded by path.</summary>
public static class ImpactVisualUtility
{
    /// <summary>A size constant counts when it is set (not 0).</summary>
    public static bool IsActive(float value)
    {
        return Mathf.Abs(value) > 0f;
    }

    public static bool IsActive(Vector2 value)
    {
        return value != Vector2.zero;
    }

    public static void ApplyVisualOffset(SkeletonAnimation visual, Vector2 offset)
    {
        if (visual == null) return;
        visual.transform.localPosition += new Vector3(offset.x, offset.y, 0f);
    }

    public static void ApplyVisualSize(SkeletonAnimation visual, Vector3 localScale)
    {
        if (visual == null) return;
        visual.transform.localScale = localScale;
    }

    public static void ApplyVisualSize(Transform target, float x, float y, float z)
    {
        if (target == null) return;
        target.localScale = new Vector3(x, y, z);
    }

    /// <summary>Plays the events of an animation as particles: the visual's child particle systems play.</summary>
    public static void EmitParticlesFromAnimationEvent(this SkeletonAnimation visual, string animation)
    {
        if (visual == null || string.IsNullOrWhiteSpace(animation)) return;
        visual.state.Event += (_, _) =>
        {
            foreach (var ps in visual.GetComponentsInChildren<ParticleSystem>())
                ps.Play();
        };
    }

    /// <summary>Loads the skeleton, scales X and Y by size (Z left as is) and plays the animation once.</summary>
    public static void ApplyScaledImpactVisualWithout(SkeletonAnimation visual, Transform parent, string path,
        string animation, float size, bool loop)
    {
        if (visual == null) return;
        PlayerSkillVisualSpineHelper.ApplySkeleton(visual, null, path);
        var s = visual.transform.localScale;
        visual.transform.localScale = new Vector3(s.x * size, s.y * size, s.z);
        Play(visual, animation, loop);
    }

    /// <summary>Loads the skeleton and sizes the visual and its parent layer alike.</summary>
    public static void ApplyScaledImpactVisual(SkeletonAnimation visual, Transform parent, string path,
        string animation, float size)
    {
        if (visual == null) return;
        PlayerSkillVisualSpineHelper.ApplySkeleton(visual, null, path);
        visual.transform.localScale *= size;
        if (parent != null)
            parent.localScale = Vector3.one * size;
        Play(visual, animation, false);
    }

    /// <summary>
    /// Loads the skeleton, sizes it, and plays the animation; the visual leaves its parent unless
    /// keepParent; settrackNoExit keeps the track (no empty animation after it); disposeWithOptionalLing
    /// hides the visual when the track completes.
    /// </summary>
    public static void ApplyScaledImpactVisualSimple(SkeletonAnimation visual, Transform parent, string path,
        string animation, float size, bool keepParent, bool settrackNoExit, bool disposeWithOptionalLing, bool loop)
    {
        if (visual == null) return;
        PlayerSkillVisualSpineHelper.ApplySkeleton(visual, null, path);
        visual.transform.localScale *= size;
        if (!keepParent)
            visual.transform.SetParent(null);
        var track = Play(visual, animation, loop);
        if (track == null) return;
        if (!settrackNoExit && !loop)
            track.Complete += _ => visual.state.ClearTrack(0);
        if (disposeWithOptionalLing)
            track.Complete += _ => visual.gameObject.SetActive(false);
    }

    static Spine.TrackEntry Play(SkeletonAnimation visual, string animation, bool loop)
    {
        if (string.IsNullOrWhiteSpace(animation)) return null;
        return visual.state.SetAnimation(0, animation, loop);
    }
}

/// <summary>Reads the impact number out of an impact visual path ("..._impact_42_..." or "impact_42").</summary>
public static class ExplodeVisualReader
{
    /// <summary>Impact numbers count from 1: index 0 is impact 1.</summary>
    public static int ImpactNumber(int index)
    {
        return index + 1;
    }

    /// <summary>
    /// The number after "impact_" in the path's file name; a path with "body" in its name is a
    /// body-only visual. False when the path holds no number.
    /// </summary>
    public static bool TryGetImpactNumberForVisual(string path, out string fileName, out int impactNumber,
        out bool isBodyOnly)
    {
        fileName = string.IsNullOrEmpty(path) ? string.Empty : System.IO.Path.GetFileNameWithoutExtension(path);
        impactNumber = 0;
        isBodyOnly = fileName.IndexOf("body", System.StringComparison.OrdinalIgnoreCase) >= 0;
        int at = fileName.IndexOf("impact_", System.StringComparison.OrdinalIgnoreCase);
        if (at < 0) return isBodyOnly;
        int start = at + "impact_".Length, end = start;
        while (end < fileName.Length && char.IsDigit(fileName[end])) end++;
        return int.TryParse(fileName.Substring(start, end - start), out impactNumber) || isBodyOnly;
    }
}

/// <summary>Materials of the element impacts, and the impacts and beams on screen.</summary>
public class EffectImpactManager
{
    public static EffectImpactManager Instance { get; } = new EffectImpactManager();

    readonly Dictionary<string, Material> _materials = new Dictionary<string, Material>();
    readonly HashSet<MonoBehaviour> _visuals = new HashSet<MonoBehaviour>();

    /// <summary>
    /// The Spine material beside a skeleton ("X_SkeletonData.asset" → "X_Material.mat"), loaded once
    /// per element and path; null when there is none.
    /// </summary>
    public Material GetMaterial(int elementType, string path)
    {
        if (string.IsNullOrEmpty(path)) return null;
        string key = elementType + "|" + path;
        if (!_materials.TryGetValue(key, out var material))
        {
            string matPath = path.Replace("_SkeletonData.asset", "_Material.mat");
            material = BundleManager.Instance?.LoadAsset<Material>(matPath) ?? LoadPrefab.Instance.Load<Material>(matPath);
            _materials[key] = material;
        }
        return material;
    }

    public void AddVisual(MonoBehaviour visual)
    {
        if (visual != null) _visuals.Add(visual);
    }

    public void RemoveVisual(MonoBehaviour visual)
    {
        _visuals.Remove(visual);
    }
}

/// <summary>Boss impact skeletons loaded by path, and the boss skins.</summary>
public class SkillMonsterManager
{
    public static SkillMonsterManager Instance { get; } = new SkillMonsterManager();

    public sealed class ImportedSkeleton
    {
        public SkeletonDataAsset SkeletonDataAsset;
    }

    readonly Dictionary<string, ImportedSkeleton> _skeletons = new Dictionary<string, ImportedSkeleton>();

    /// <summary>The skeleton at path, loaded once; null when no asset is there.</summary>
    public ImportedSkeleton GetSkeleton(string path)
    {
        if (string.IsNullOrEmpty(path)) return null;
        if (!_skeletons.TryGetValue(path, out var imported))
        {
            var data = BundleManager.Instance?.LoadAsset<SkeletonDataAsset>(path) ?? LoadPrefab.Instance.Load<SkeletonDataAsset>(path);
            imported = data != null ? new ImportedSkeleton { SkeletonDataAsset = data } : null;
            _skeletons[path] = imported;
        }
        return imported;
    }

    /// <summary>The boss skin's skeleton (Boss_Visual/{id}/{id}_SkeletonData.asset), or null.</summary>
    public ImportedSkeleton GetSkin(long skinId)
    {
        return GetSkeleton($"Assets/AssetBundles/Resource/Boss_Visual/{skinId}/{skinId}_SkeletonData.asset");
    }
}

public static class SkillMonsterSOData
{
    /// <summary>Boss skin ids at or below this are no boss skin (ImpactSkill tests "> 1000").</summary>
    public const long UnsetBossSkinId = 1000;
}

/// <summary>The beams (Kamejoko) on screen.</summary>
public static class EffectExitNewManager
{
    public static readonly List<Transform> ListKamejoko = new List<Transform>();
}

public static class VectorUtils
{
    /// <summary>Angle in degrees of the line from a to b.</summary>
    public static float AngleFromTwoPoint(Vector2 a, Vector2 b)
    {
        return Mathf.Atan2(b.y - a.y, b.x - a.x) * Mathf.Rad2Deg;
    }
}

/// <summary>Sorting layers of the combat visuals.</summary>
public static class SortingLayers
{
    public const string Combat = "Combat";
}

/// <summary>Orders in layer of the player's skill visuals.</summary>
public static class SortingOrders
{
    public const int PlayerSkillFx = 0; // No order in the sources.
    public const int PlayerSkillVfx = 0; // No order in the sources.
}

/// <summary>
/// The character model of another version's heroes, with its flip rule. No object of this game
/// carries one, so ImpactSkill's lookup finds none and the target direction is used.
/// </summary>
public class CharacterModel : MonoBehaviour
{
    public FlipModel FlipModel;
}

public class FlipModel
{
    public bool canFlip = true;

    public bool CanFlip()
    {
        return canFlip;
    }
}

/// <summary>
/// Another version's player object, holding the skill a switch-skill trigger changes to. No object
/// of this game carries one, so the element stays as the skill gave it.
/// </summary>
public class PlayerObject : MonoBehaviour
{
    public SkillProperties switchSkill;

    public SkillProperties GetSwitchSkill()
    {
        return switchSkill;
    }
}

/// <summary>
/// Another version's hero movement, naming its hero. No object of this game carries one, so a
/// manual-initiate boss element is left as it is.
/// </summary>
public class HeroMovement_v2 : MonoBehaviour
{
    public HeroId HeroType;
}

/// <summary>The heroes' models by hero id, with their ultimate skills; this version loads none.</summary>
public class GameDatabase
{
    public static GameDatabase Instance { get; } = new GameDatabase();

    public HeroModelTable HeroModel = new HeroModelTable();

    public class HeroModelTable
    {
        public readonly Dictionary<HeroId, HeroModelData> models = new Dictionary<HeroId, HeroModelData>();

        public HeroModelData GetModel(HeroId heroId)
        {
            return models.TryGetValue(heroId, out var model) ? model : null;
        }
    }

    public class HeroModelData
    {
        public SkillProperties UltimateSkill;
    }
}
