using System;
using Spine;
using Spine.Unity;

/// <summary>
/// The game's shorthands for playing animations on a SkeletonAnimation's track 0.
/// </summary>
public static class SkeletonAnimationExtensions
{
	public static TrackEntry GetCurrentAnimation(this SkeletonAnimation skeleton)
	{
		return skeleton.AnimationState.GetCurrent(0);
	}

	public static TrackEntry SetAnimation(this SkeletonAnimation skeleton, int trackIndex, string animationName, bool loop)
	{
		return skeleton.AnimationState.SetAnimation(trackIndex, animationName, loop);
	}

	/// <summary>
	/// Plays animationName on track 0 unless it is already playing and forceReplay is off;
	/// onComplete runs when the animation completes.
	/// </summary>
	public static TrackEntry PlayAnimation(this SkeletonAnimation skeleton, Action onComplete, string animationName, bool loop, bool forceReplay)
	{
		TrackEntry current = skeleton.GetCurrentAnimation();
		if (!forceReplay && current != null && current.Animation != null && current.Animation.Name == animationName)
		{
			return current;
		}
		TrackEntry entry = skeleton.SetAnimation(0, animationName, loop);
		if (onComplete != null)
		{
			entry.Complete += delegate
			{
				onComplete();
			};
		}
		return entry;
	}
}
