using Spine.Unity;
using UnityEngine;

/// <summary>
/// Player that moves by a stored direction and switches between idle and walk Spine animations.
/// </summary>
public class PlayerOffline : MonoBehaviour
{
	private enum AnimState
	{
		idle,
		walk,
		atk,
		die
	}

	[SerializeField]
	private float speed;

	[SerializeField]
	private SkeletonAnimation _spine;

	[SerializeField]
	private Transform _spineParent;

	private AnimState _state;

	private Vector3 _move;

	private float _timeAtk;

	private void Update()
	{
		// While _timeAtk is positive, neither movement nor the animation changes, so an attack is
		// not cut off.
		if (!(_timeAtk > 0f))
		{
			if (_move != Vector3.zero)
			{
				UpdateAnim(AnimState.walk);
				// Moving straight up or down (x equal to 0) faces the sprite left.
				_spine.transform.localScale = new Vector3((_move.x > 0f) ? 1 : (-1), 1f, 1f);
				base.transform.position += _move * speed * Time.deltaTime;
			}
			else
			{
				UpdateAnim(AnimState.idle);
			}
		}
		else
		{
			_timeAtk -= Time.deltaTime;
		}
	}

	public void Input(Vector3 joyStickDirectorInt)
	{
		// JoystickOffline sends the stick's vertical as z; the scene (Physics2D) moves in x and y.
		_move = new Vector3(joyStickDirectorInt.x, joyStickDirectorInt.z, 0f);
	}

	private void UpdateAnim(AnimState state, bool loop = true)
	{
		// A state is reapplied only when it changes, except atk, which restarts on every call. Die
		// resets the pose without setting an animation name.
		if (state != _state || state == AnimState.atk)
		{
			_state = state;
			if (_state != AnimState.die)
			{
				_spine.AnimationName = _state.ToString();
			}
			else
			{
				_spine.ClearState();
				_spine.skeleton.SetToSetupPose();
			}
		}
	}

	public void Atk()
	{
		// GameManagerOffline resolves the hits; the player plays atk once and holds still for its length.
		UpdateAnim(AnimState.atk, loop: false);
		_timeAtk = _spine.skeleton.Data.FindAnimation(AnimState.atk.ToString()).Duration;
	}
}
