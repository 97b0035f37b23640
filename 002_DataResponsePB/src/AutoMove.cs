using UnityEngine;
using UnityEngine.Events;

public struct AutoMove
{
	public bool Auto;

	public float RangeCast;

	public bool IsMeele;

	/// <summary>
	/// Two-dimensional, unlike Target, which keeps all three axes.
	/// </summary>
	public Vector2 VectorToTarget;

	public Vector3 Target;

	public UnityAction Action;

	/// <summary>Walk or fly to the target; None once the move is cancelled.</summary>
	public TypeAutoMove Type;

	/// <summary>The speed buff's effect during a walk (the walk is 1.2 times faster); nothing sets it yet.</summary>
	public GameObject BuffEffect;
}
