using System;
using Spine;
using Spine.Unity;
using UnityEngine;

/// <summary>
/// Builds the character tab's spine: the skeleton is loaded from Resources as
/// CreateCharacterController loads its SkeletonGraphics, and a costume id dresses it with the
/// skeleton's skin of that id (this version ships no separate hair, armor or weapon parts).
/// </summary>
public class NPCPlayerBuilder
{
    /// <summary>
    /// The Resources folder of the character skeletons.
    /// </summary>
    public static string _localBasePath = "TD/SkeletonGraphics/";

    private static NPCPlayerBuilder _instance;

    public static NPCPlayerBuilder Instance => _instance ??= new NPCPlayerBuilder();

    /// <summary>
    /// What the builder knows of a player: the costume chosen (0 for none).
    /// </summary>
    public class PlayerProfile
    {
        public int CosmeticAvatar;
    }

    /// <summary>
    /// The own player's chosen costume (PlayerProperties.IdCaiTrang); other players' are not
    /// known here, so theirs reads 0.
    /// </summary>
    public PlayerProfile GetPlayerProfile(long playerId)
    {
        PlayerProfile profile = new PlayerProfile();
        if (GameManager.Instance.MyPlayerRef != null && playerId == GameManager.Instance.GetMyId())
        {
            profile.CosmeticAvatar = GameManager.Instance.MyPlayerRef.GetProperties().IdCaiTrang;
        }
        return profile;
    }

    /// <summary>
    /// Loads the skeleton at assetPath into spine and hands spine to onBuilt; onFailed runs when no
    /// skeleton is there.
    /// </summary>
    public void CreateOriginSkeleton(string assetPath, SkeletonGraphic spine, Action<SkeletonGraphic> onBuilt, Action onFailed)
    {
        SkeletonDataAsset dataAsset = Resources.Load<SkeletonDataAsset>(assetPath);
        if (dataAsset == null)
        {
            onFailed?.Invoke();
            return;
        }
        spine.skeletonDataAsset = dataAsset;
        spine.Initialize(true);
        onBuilt?.Invoke(spine);
    }

    /// <summary>
    /// The costume id of a class, character type and skin number; this version has no table by
    /// class or type, so the skin number is the id.
    /// </summary>
    public int CalculateCosmeticId(int classType, int characterType, int skin)
    {
        return skin;
    }

    public void SetEquipmentHairs(Skeleton skeleton, int cosmeticId, bool refresh, bool keepOld)
    {
        SetCostumeSkin(skeleton, cosmeticId);
    }

    public void SetEquipmentArmor(Skeleton skeleton, int cosmeticId, bool refresh, bool keepOld)
    {
        SetCostumeSkin(skeleton, cosmeticId);
    }

    public void SetEquipmentWeapon(Skeleton skeleton, int cosmeticId, bool refresh, bool keepOld)
    {
        SetCostumeSkin(skeleton, cosmeticId);
    }

    /// <summary>
    /// Puts on the skeleton's skin named by the costume id, when the skeleton has one.
    /// </summary>
    private static void SetCostumeSkin(Skeleton skeleton, int cosmeticId)
    {
        Skin skin = skeleton.Data.FindSkin(cosmeticId.ToString());
        if (skin != null)
        {
            skeleton.SetSkin(skin);
            skeleton.SetSlotsToSetupPose();
        }
    }
}
