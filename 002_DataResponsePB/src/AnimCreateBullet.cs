/*
 * Settings for a skill animation that creates a bullet: timing values, position-lock and movement
 * flags, the Spine animation to play, and Action delegates for begin, bullet creation and end.
 */
using System;
using UnityEngine;

public struct AnimCreateBullet
{
	public float HoldAnim;
	public bool LockPos;

	public bool AllowMoveDuringSkill;

	public float DelayTimeToRunActionBegin;

	public Action ActionBegin;

	public Action ActionOnCreateBullet;

	public Action ActionEnd;

	public string NameAnim;

	public Spine.Unity.AnimationReferenceAsset BodyReference;

	public float TimeScale;

	public float TargetAnimDurationSec;

	public float ComboFxScaledDurationSec;

	public float TimeCreateBullet;

	public bool SkipProjectileRequest;

	public int TypeHe;

	public int IndexSkill;

	public SkillCastKind CastKind;
}
