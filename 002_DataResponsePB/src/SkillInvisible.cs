/*
 * Serializes a Spine SkeletonRenderer and an outline material, and keeps a second material
 * reference and an invisibility flag.
 */
using Spine.Unity;
using UnityEngine;

public class SkillInvisible : MonoBehaviour
{
    [SerializeField]
    private SkeletonRenderer _skeletonGraphic;

    [SerializeField]
    private Material _materialOutline;

    private Material originalMaterial;

    private bool _isInvisible;
}
