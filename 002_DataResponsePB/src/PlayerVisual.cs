using UnityEngine;

/// <summary>
/// The Spine visual of a player (PlayerHandler serializes it, Player holds it), like EnemyVisual
/// and NpcVisual for their units.
/// </summary>
public class PlayerVisual : UnitRenderer
{
	/// <summary>True while a skill animation plays; PlayerHandler blocks the air jump meanwhile.</summary>
	public bool IsCastingSkill { get; private set; }

	/// <summary>True when the visual faces left (front to the left, back to the right).</summary>
	public bool MyFaceFlip => IsFacingLeft();

	public override void Init(params object[] data)
	{
	}

	protected override void ChangeType(object type, long skinId)
	{
	}

	public override void Dispose()
	{
	}

	/// <summary>Shows the player's visual.</summary>
	public void Visual()
	{
		gameObject.SetActive(true);
	}

	/// <summary>Ends the spin of a skill cast.</summary>
	public void EndSpin()
	{
		IsCastingSkill = false;
	}

	/// <summary>Plays the Spine animation of that name on track 0.</summary>
	public void PlayAnimation(string animName, bool loop)
	{
		if (_spine != null)
		{
			_spine.AnimationState.SetAnimation(0, animName, loop);
		}
	}
}
