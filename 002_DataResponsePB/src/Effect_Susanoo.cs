/*
 * Declares the state of an EffectAbility built around a Spine SkeletonAnimation, with an
 * Inspector-set target layer mask, frame cooldown and check radius. At run time it holds an
 * integer state, a main target ID, lists of tracked IDs, skill properties, and cached transform,
 * scale and flip values.
 */
using System.Collections.Generic;
using Spine.Unity;
using UnityEngine;

public class Effect_Susanoo : EffectAbility
{
    [SerializeField]
    private SkeletonAnimation _visual;

    [SerializeField]
    private LayerMask _layerMaskTarget;

    [SerializeField]
    private int _frameCooldown;

    [SerializeField]
    private float _radiusCheck;

    private int _lastAtkFrame;

    private int _state;

    private long _mainTarget;

    /// <summary>
    /// Two lists hold long IDs while the enemy list holds int IDs, so values cannot move between
    /// them without conversion.
    /// </summary>
    private List<long> _listCharacter;

    private List<long> _listUeTho;

    private List<int> _listEnemy;

    private SkillProperties _skillProperties;

    private bool _isInflictDamage;

    private Transform _visualMasterTrans;

    private Vector3 _scaleLocal;

    private int _flip;

    private Transform _target;

    private bool _efxOfUeTho;
}
