/*
 * Drives one enemy in the offline scene. Init picks a hard-coded route from the active scene's
 * build index, sets 1000 hit points, starts the walk animation and builds a looping DOTween path
 * over the route. Each TakeDamage removes one point and updates the HP bar. At zero it plays die,
 * kills the path tween and destroys the object after two seconds. HandleFlip mirrors the Spine
 * parent so the sprite faces the next point.
 */
using System.Collections.Generic;
using DG.Tweening;
using Spine.Unity;
using UnityEngine;
using UnityEngine.SceneManagement;

public class EnemyOffline : MonoBehaviour
{
	[SerializeField]
	private SkeletonAnimation _spine;

	[SerializeField]
	private Transform _spineParent;

	[SerializeField]
	private HpBar _hpBar;

	/// <summary>
	/// Hit points. Init sets them to 1000, and each TakeDamage call removes exactly one, whatever
	/// caused the hit.
	/// </summary>
	private int _hp;

	/// <summary>
	/// The route tween. TakeDamage kills it and clears it on death.
	/// </summary>
	private Sequence _sequence;

	private int _indexPos;

	/// <summary>
	/// Route points in world space for the current scene, or null when the scene has no route.
	/// </summary>
	private List<Vector2> _posMove;

	public void Init()
	{
		_posMove = ReturnPosMove();
		_hp = 1000;
		PlayAnim(StateAnimEnemy.idle);
		PlayAnim(StateAnimEnemy.walk);
		HandlePoints();
	}

	/// <summary>
	/// Walks the scene's route from the point RandomIndex picks, at one world unit per second,
	/// facing the way it goes, and starts over at the end. Without a route it stands still.
	/// </summary>
	public void HandlePoints()
	{
		// The sequence is created before the null check, so after Init _sequence is never null
		// even without a route, and TakeDamage can still call Kill on it.
		_sequence = DOTween.Sequence();
		if (_posMove == null)
		{
			return;
		}
		_indexPos = RandomIndex();
		// The first leg starts from where the enemy was spawned, and its duration is measured from
		// there. Later legs run from one route point to the next.
		Vector2 from = transform.position;
		for (int i = 0; i < _posMove.Count; i++)
		{
			// The modulo wraps the walk around the list. With 22 points and a start of 0, i runs 0
			// to 21 and visits the points in order. A start of 5 would visit 5 to 21, then 0 to 4.
			Vector2 to = _posMove[(_indexPos + i) % _posMove.Count];
			// The facing for each leg is fixed while the sequence is built. The callback fires
			// just before that leg's move begins.
			bool faceLeft = to.x < from.x;
			_sequence.AppendCallback(() => HandleFlip(faceLeft));
			// Duration equals distance. For example, a leg from (0, 0) to (3, 4) takes 5 seconds.
			_sequence.Append(transform.DOMove(to, Vector2.Distance(from, to)).SetEase(Ease.Linear));
			from = to;
		}
		_sequence.SetLoops(-1, LoopType.Restart);
	}

	private void PlayAnim(StateAnimEnemy state, bool loop = true)
	{
		// For die, the track is cleared and the skeleton is reset to its setup pose before the
		// name is set, so the death animation starts from the setup pose and not from the walk
		// pose.
		if (state != StateAnimEnemy.die)
		{
			// The animation names are the enum member names, so they must match the Spine
			// skeleton's animation names exactly.
			_spine.AnimationName = state.ToString();
			return;
		}
		_spine.ClearState();
		_spine.skeleton.SetToSetupPose();
		_spine.AnimationName = StateAnimEnemy.die.ToString();
	}

	/// <summary>
	/// Returns 0, so every route starts at its first point.
	/// </summary>
	private int RandomIndex()
	{
		return 0;
	}

	/// <summary>
	/// Compares the current x-scale sign with the wanted facing and changes the scale only when
	/// they differ. Repeated calls in the same direction leave it as it is.
	/// </summary>
	private void HandleFlip(bool faceLeft)
	{
		if (_spineParent.localScale.x > 0f && faceLeft)
		{
			_spineParent.localScale = _spineParent.localScale.With(-1f, 1f, 1f);
		}
		else if (_spineParent.localScale.x < 0f && !faceLeft)
		{
			_spineParent.localScale = _spineParent.localScale.With(1f, 1f, 1f);
		}
	}

	private List<Vector2> ReturnPosMove()
	{
		// Only build indexes 11000, 11001 and 12010 have routes. Any other scene gets null, and
		// the enemy stays where it was spawned.
		int currentSceneIndex = SceneManager.GetActiveScene().buildIndex;
		return currentSceneIndex switch
		{
			11000 => new List<Vector2>
			{
				new Vector2(-2.10999989f, -4.08999968f),
				new Vector2(-2.43999052f, -1.87999952f),
				new Vector2(-2.60000133f, 0.569999754f),
				new Vector2(-1.38999093f, 0.629999697f),
				new Vector2(-0.839989662f, -2.0999949f),
				new Vector2(0.330009341f, -3.59999967f),
				new Vector2(2.78001356f, -3.46998978f),
				new Vector2(4.14001131f, -3.16998982f),
				new Vector2(4.45002174f, -1.32998943f),
				new Vector2(3.68000889f, -0.470002413f),
				new Vector2(0.380005598f, -0.240001082f),
				new Vector2(0.820000291f, 2.14999962f),
				new Vector2(2.5300025f, 2.76999927f),
				new Vector2(3.40002346f, 4.23999596f),
				new Vector2(5.57001352f, 4.47000885f),
				new Vector2(4.63000011f, 5.9399991f),
				new Vector2(1.87999439f, 5.83000088f),
				new Vector2(0.670003414f, 4.74999619f),
				new Vector2(-0.829990387f, 5.98000574f),
				new Vector2(0.139998078f, 7.24999666f),
				new Vector2(-1.45998645f, 8.1500082f),
				new Vector2(0.189998627f, 9.52999496f),
				new Vector2(-2.45998931f, 10.5299988f),
				new Vector2(-5.51000214f, 10.9400043f),
				new Vector2(-6.55000114f, 9.25999546f),
				new Vector2(-8.70999622f, 7.69999695f),
				new Vector2(-8.51998806f, 3.22999907f),
				new Vector2(-10.7900009f, 1.92999935f)
			},
			11001 => new List<Vector2>
			{
				new Vector2(-5.57f, -9.57f),
				new Vector2(-5.8f, -7.53f),
				new Vector2(-2.47f, -7.58f),
				new Vector2(-0.01f, -8.49f),
				new Vector2(2.17f, -8.64f),
				new Vector2(3.84f, -9.05f),
				new Vector2(9.31f, -9.82f),
				new Vector2(10.19f, -9.27f),
				new Vector2(3.99f, -5.44f),
				new Vector2(5.28f, -1.66f),
				new Vector2(9.47f, -0.42f),
				new Vector2(10.86f, 2.02f),
				new Vector2(7.86f, 3.84f),
				new Vector2(2.41f, 4.27f),
				new Vector2(0.15f, 3.38f),
				new Vector2(-3.19f, 3.41f),
				new Vector2(-1.29f, 4.73f),
				new Vector2(0.11f, 6.39f),
				new Vector2(2.98f, 6.43f),
				new Vector2(2.88f, 8.94f),
				new Vector2(-4.3f, 8.53f),
				new Vector2(-4.61f, 6.09f)
			},
			12010 => new List<Vector2>
			{
				new Vector2(-15.9000006f, -5.8499999f),
				new Vector2(-12.8700008f, -5.9000001f),
				new Vector2(-7.19000053f, -2.75999975f),
				new Vector2(-2.90000057f, -2.3599999f),
				new Vector2(2.01000071f, -2.47999978f),
				new Vector2(6.96000099f, -2.21999979f),
				new Vector2(9.03000069f, -0.329999834f),
				new Vector2(4.75999975f, 0.949999809f),
				new Vector2(-1.69000006f, 2.26999974f),
				new Vector2(5.74000072f, 4.97999954f),
				new Vector2(5.78999996f, 10.4899988f),
				new Vector2(7.90000105f, 12.42f),
				new Vector2(8.02999973f, 14.9300003f),
				new Vector2(3.59999967f, 16.7599983f),
				new Vector2(-0.159999847f, 16.2099991f),
				new Vector2(-5.5999999f, 16.1099987f),
				new Vector2(-7.65999985f, 13.009999f),
				new Vector2(-7.21000004f, 8.16999912f),
				new Vector2(-9.13000011f, 6.34999895f),
				new Vector2(-13.6999998f, 5.30999947f),
				new Vector2(-16.9699993f, 5.03000021f),
				new Vector2(-19.7299995f, 4.67999935f),
				new Vector2(-19.9300003f, 9.44999981f)
			},
			_ => null,
		};
	}

	/// <summary>
	/// Returns true when this hit brings hp to 0 or below. GameManagerOffline uses that result to
	/// lower its count of enemies left.
	/// </summary>
	public bool TakeDamage()
	{
		_hp--;
		_hpBar.SetHpEnemy(_hp);
		if (_hp <= 0)
		{
			PlayAnim(StateAnimEnemy.die);
			// Killing the tween before the delayed Destroy stops the route from moving the
			// transform during the two-second death.
			_sequence.Kill();
			_sequence = null;
			Destroy(base.gameObject, 2f);
			return true;
		}
		return false;
	}
}
