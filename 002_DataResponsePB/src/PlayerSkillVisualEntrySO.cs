/*
 * Holds a player skill's visual setup in two layers: classes marked Serializable, whose public
 * fields Unity stores and shows in the inspector, and sealed classes without that attribute that
 * hold the same data at runtime. Each inspector-side class declares a ToEntry method whose return
 * type is its runtime counterpart. PlayerSkillVisualEntrySO groups the body, combo, skill FX,
 * impact, impact variant and bullet blocks under one HeType and IndexSkill pair. The runtime
 * impact and bullet configs carry extra fields that have no inspector-side counterpart, and both
 * offer a Clone method.
 */
using System;
using System.Collections.Generic;
using Spine.Unity;
using UnityEngine;

/// <summary>
/// Inspector-side description of the skill FX skeleton. Its ToEntry returns a SkillFxVisualConfig,
/// and BuildEventBindings returns the list type that config stores.
/// </summary>
[Serializable]
public class SkillFxVisualConfigSO
{
	[Tooltip("Skeleton FX skill (FxSkeletonData) — artist đặt event trong anim của file này.")]
	public SkeletonDataAsset FxSkeleton;

	[Tooltip("Fallback bundle path tới FxSkeletonData.")]
	public string BundlePath;

	[Tooltip("Tên anim FX skill, vd: Lua_lv15.")]
	public string AnimName;

	[Tooltip("Tự sync từ FxSkeleton + AnimName — mỗi event gán ReferenceAsset (thường là impact).")]
	public List<SkillFxEventBindingSO> EventBindings;

	public SkillFxVisualConfig ToEntry() { return default; }
	private List<SkillFxEventBinding> BuildEventBindings() { return default; }
	public SkillFxVisualConfigSO() { }
}

/// <summary>
/// ToEntry returns a PlayerSkillVisualEntry, whose fields mirror the nested blocks here as runtime
/// types. SkillName has no matching field there.
/// </summary>
[Serializable]
public class PlayerSkillVisualEntrySO
{
	[Tooltip("Hệ nhân vật: 0=fallback, 11=Thủy, 12=Hỏa, 13=Lôi.")]
	public int HeType;

	[Tooltip("Index skill: 1=đánh thường, 3=Lv15, 4=Lv20, 5=Lv25/Lv30, 7=Lv50, 8=Lv35, 9=Lv40, 11=Lv50.")]
	public int IndexSkill;

	[Tooltip("Tự động — tên skill theo HeType và IndexSkill.")]
	public string SkillName;

	public PlayerSkillBodyConfigSO Body;
	public PlayerSkillComboConfigSO Combo;
	public SkillFxVisualConfigSO SkillFx;
	public ImpactVisualConfigSO Impact;
	public List<ImpactVariantConfigSO> ImpactVariants;
	public BulletVisualConfigSO Bullet;

	public PlayerSkillVisualEntry ToEntry() { return default; }
	private List<ImpactVariantEntry> BuildVariantEntries() { return default; }
	public PlayerSkillVisualEntrySO() { }
}

[Serializable]
public class PlayerSkillBodyConfigSO
{
	public string BodyAnimName;
	public string FlyBodyAnimName;
	public string FlyBodyAnimNameLv30;
	public bool IsBodyHide;

	public PlayerSkillBodyEntry ToEntry() { return default; }
	public PlayerSkillBodyConfigSO() { }
}

[Serializable]
public class PlayerSkillComboConfigSO
{
	public bool HasCombo;
	public float ResetWindowSec;
	public int MaxSteps;
	public AnimationReferenceAsset[] FxReferences;
	public AnimationReferenceAsset[] BodyReferences;
	public AnimationReferenceAsset[] FlyBodyReferences;
	public float FollowUpCooldownSec;
	public bool UnlockAfterBullet;
	public SkillAttackComboFxSlot FxSlot;

	public SkillAttackComboEntry ToEntry() { return default; }
	public PlayerSkillComboConfigSO() { }
}

[Serializable]
public class ImpactVisualConfigSO
{
	public SkeletonDataAsset Skeleton;

	[Tooltip("Fallback bundle path khi runtime không có Skeleton reference.")]
	public string BundlePath;

	public string AnimName;
	public float Size;
	public Vector2 Offset;
	public bool FlipScale;

	public ImpactVisualConfig ToEntry() { return default; }
	public ImpactVisualConfigSO() { }
}

[Serializable]
public class SkillFxEventBindingSO
{
	public string EventName;
	public float TimeSec;
	public UnityEngine.Object ReferenceAsset;

	public SkillFxEventBinding ToEntry() { return default; }
}

[Serializable]
public class ImpactEventBindingSO
{
	/// <summary>
	/// Only this field carries the Obsolete attribute, so code that reads it gets a compiler
	/// warning, while TimeSec and ReferenceAsset can be used without one.
	/// </summary>
	[Obsolete("Dùng SkillFxEventBindingSO trên SkillFx block.")]
	public string EventName;
	public float TimeSec;
	public UnityEngine.Object ReferenceAsset;
}

[Serializable]
public class ImpactVariantConfigSO
{
	public int MinHitIndex;
	public int MaxHitIndex;
	public ImpactVisualConfigSO Impact;

	public ImpactVariantEntry ToEntry() { return default; }
	public ImpactVariantConfigSO() { }
}

[Serializable]
public class BulletVisualConfigSO
{
	public PlayerSkillBulletMode Mode;
	public SkeletonDataAsset Skeleton;
	public string BundlePath;
	public string AnimName;
	public float Speed;
	public float Size;

	public BulletVisualConfig ToEntry() { return default; }
	public BulletVisualConfigSO() { }
}

/// <summary>
/// This class has no Serializable attribute, so Unity does not store it in assets or scenes when it
/// is held in a field; it exists only in memory at runtime.
/// </summary>
public sealed class PlayerSkillVisualEntry
{
	public int HeType;
	public int IndexSkill;
	public PlayerSkillBodyEntry Body;
	public SkillAttackComboEntry Combo;
	public SkillFxVisualConfig SkillFx;
	public ImpactVisualConfig Impact;
	public List<ImpactVariantEntry> ImpactVariants;
	public BulletVisualConfig Bullet;
}

public sealed class PlayerSkillBodyEntry
{
	public string BodyAnimName;
	public string FlyBodyAnimName;
	public string FlyBodyAnimNameLv30;
	public bool IsBodyHide;

	public string Resolve(bool isRidingFly, string variant = null) { return default; }
}

public sealed class ImpactVisualConfig
{
	public SkeletonDataAsset Skeleton;
	public string BundlePath;
	public string AnimName;
	public float Size;
	public Vector2 Offset;
	public bool FlipScale;

	public bool Loop;
	/// <summary>
	/// Starts at 1 because a Spine time scale of 0 freezes the animation, so a new config plays at
	/// normal speed unless it is set otherwise.
	/// </summary>
	public float TimeScale = 1f;
	public string SortingLayerName;
	public int OrderInLayer;
	public bool SkipAutoAnimationName;
	public AnimationReferenceAsset[] VariantReferences;
	public AnimationReferenceAsset[] HitReferences;
	public string[] HitReferencePaths;
	public int SkillID;
	public ImpactVisualSizeMode SizeMode;
	public bool DisposeOnEventComplete;
	public bool KeepParentOnComplete;
	public bool SetLocalZeroPosition;
	public bool SetZeroVisualPosition;
	public bool SetEffectSize;
	/// <summary>
	/// Starts at Vector3.one because a zero scale would shrink the effect to nothing.
	/// </summary>
	public Vector3 EffectLocalScale = Vector3.one;
	public bool SettrackNoExit;
	public bool DisposeWithOptionalLing;

	/// <summary>
	/// MemberwiseClone is shallow: the copy shares the Skeleton, the reference arrays and the path
	/// arrays with the original. Editing an element of one array changes it for both, while
	/// assigning a new value to a field affects only the copy.
	/// </summary>
	public ImpactVisualConfig Clone() => (ImpactVisualConfig)MemberwiseClone();
}

public sealed class SkillFxVisualConfig
{
	public SkeletonDataAsset FxSkeleton;

	public string BundlePath;
	public string AnimName;
	public List<SkillFxEventBinding> EventBindings;

	public bool HasEventBindings
	{
		get { return default; }
	}

	public SkillFxEventBinding FindBinding(string eventName) { return default; }
	public SkillFxEventBinding FindBindingByOccurrence(string eventName, int occurrenceIndex) { return default; }

	public bool Loop;
	public float TimeScale = 1f;
	/// <summary>
	/// Starts at 1 like TimeScale, so the FX shows at its authored size by default.
	/// </summary>
	public float Scale = 1f;
	public bool FlipX;
	public bool InheritPlayerFlipX;
	public string SortingLayerName;
	public int OrderInLayer;
	public bool BindHandPoint;
	public bool SortWithPlayer;
	public Vector2 HandPointOffset;
}

public sealed class SkillFxEventBinding
{
	public string EventName;
	public float TimeSec;
	public UnityEngine.Object ReferenceAsset;
}

public sealed class ImpactVariantEntry
{
	public int MinHitIndex;
	public int MaxHitIndex;
	public ImpactVisualConfig Impact;

	public bool MatchesHitIndex(int hitIndex) { return default; }
}

public sealed class BulletVisualConfig
{
	public PlayerSkillBulletMode Mode;
	public SkeletonDataAsset Skeleton;
	public string BundlePath;
	public string AnimName;
	public float Speed;
	public float Size;

	public AnimationReferenceAsset[] ProjectileReferences;
	public AnimationReferenceAsset[] HitReferences;
	public string[] ProjectileReferencePaths;
	public string[] HitReferencePaths;

	/// <summary>
	/// Shallow like ImpactVisualConfig.Clone: ProjectileReferences, HitReferences and both path
	/// arrays stay shared between the copy and the original.
	/// </summary>
	public BulletVisualConfig Clone() => (BulletVisualConfig)MemberwiseClone();
}
