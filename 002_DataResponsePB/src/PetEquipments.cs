using Spine.Unity;
using UnityEngine;

/// <summary>
/// An equipment visual worn on a unit's skeleton (NpcVisual's wings): its own Spine skeleton.
/// </summary>
public class PetEquipments : MonoBehaviour
{
    [SerializeField] private SkeletonAnimation _skeletonAnimation;

    public SkeletonAnimation GetSkeletonAnimationReference()
    {
        if (_skeletonAnimation == null)
            _skeletonAnimation = GetComponent<SkeletonAnimation>();
        return _skeletonAnimation;
    }
}
