/*
 * Replays a shield animation and then, after a short delay, a bomb animation on two Spine
 * skeletons for as long as this component is active and enabled. Enabling starts the loop
 * coroutine, and disabling stops it and sets both skeletons back to their configured animations.
 * StartSequence restarts the loop from that reset state.
 */
using System.Collections;
using System.Collections.Generic;
using Spine;
using Spine.Unity;
using TMPro;
using UnityEngine;

public class Effect_Skill4BaBy : MonoBehaviour
{
	[Header("Spine components")]
	[SerializeField]
	private SkeletonAnimation _shield;

	[SerializeField]
	private SkeletonAnimation _bomb;

	[Header("Animation names")]
	[SerializeField]
	private string _shieldAnim = "Shield";

	[SerializeField]
	private bool _shieldLoop;

	[SerializeField]
	private string _bombAnim = "Bom";

	[SerializeField]
	private bool _bombLoop;

	[Header("Timing")]
	[SerializeField]
	private float _delayBetween = 0.2f;

	/// <summary>
	/// Handle of the running loop; null means no loop is running, and OnEnable relies on that to
	/// avoid starting a second one.
	/// </summary>
	private Coroutine _sequenceCoroutine;

	private void Start()
	{
		// With neither skeleton assigned the component disables itself, which also triggers
		// OnDisable.
		if (this._shield == null && this._bomb == null)
		{
			base.enabled = false;
			return;
		}
		this.ResetAnimations();
	}

	private void OnEnable()
	{
		// On the first enable this runs before Start, so the loop is already running when Start
		// resets the skeletons.
		if (this._sequenceCoroutine == null)
		{
			this.StartSequence();
		}
	}

	private void OnDisable()
	{
		this.StopSequenceAndReset();
	}

	public void StartSequence()
	{
		if (this._sequenceCoroutine != null)
		{
			base.StopCoroutine(this._sequenceCoroutine);
		}
		this.ResetAnimations();
		this._sequenceCoroutine = base.StartCoroutine(this.SequenceRoutine());
	}

	public void StopSequenceAndReset()
	{
		if (this._sequenceCoroutine != null)
		{
			base.StopCoroutine(this._sequenceCoroutine);
			this._sequenceCoroutine = null;
		}
		this.ResetAnimations();
	}

	private IEnumerator SequenceRoutine()
	{
		// Nothing yields after the bomb, so the shield replays in the same frame. With the default
		// 0.2 s, both restart every 0.2 s; a delay of zero or less waits one frame instead.
		while (base.isActiveAndEnabled)
		{
			// A skeleton on an inactive object is skipped, but the timing keeps running.
			if (this._shield != null && this._shield.gameObject.activeInHierarchy)
			{
				this._shield.loop = this._shieldLoop;
				this._shield.PlayAnimation(null, this._shieldAnim, this._shieldLoop, true);
			}
			if (this._delayBetween > 0f)
			{
				yield return new WaitForSeconds(this._delayBetween);
			}
			else
			{
				yield return null;
			}
			if (this._bomb != null && this._bomb.gameObject.activeInHierarchy)
			{
				this._bomb.loop = this._bombLoop;
				this._bomb.PlayAnimation(null, this._bombAnim, this._bombLoop, true);
			}
		}
		// Clears the handle when the loop ends on its own, so OnEnable can start it again.
		this._sequenceCoroutine = null;
		yield break;
	}

	private void ResetAnimations()
	{
		if (this._shield != null)
		{
			TrackEntry currentAnimation = this._shield.GetCurrentAnimation();
			if (currentAnimation != null)
			{
				// Moves the outgoing entry's AnimationStart to its animation time plus its track
				// time before SetAnimation replaces it on track 0.
				float num = currentAnimation.AnimationTime + currentAnimation.TrackTime;
				currentAnimation.AnimationStart = num;
			}
			this._shield.SetAnimation(0, this._shieldAnim, this._shieldLoop);
		}
		if (this._bomb != null)
		{
			TrackEntry currentAnimation2 = this._bomb.GetCurrentAnimation();
			if (currentAnimation2 != null)
			{
				float num2 = currentAnimation2.AnimationTime + currentAnimation2.TrackTime;
				currentAnimation2.AnimationStart = num2;
			}
			this._bomb.SetAnimation(0, this._bombAnim, this._bombLoop);
		}
	}
}
