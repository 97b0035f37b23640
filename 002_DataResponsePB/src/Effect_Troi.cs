/*
 * Declares an EffectAbility with an Inspector-assigned Spine SkeletonAnimation and a private
 * integer state.
 */
using Spine.Unity;
using UnityEngine;

public class Effect_Troi : EffectAbility
{
    [SerializeField]
    private SkeletonAnimation _visual;

    private int _state;
}
