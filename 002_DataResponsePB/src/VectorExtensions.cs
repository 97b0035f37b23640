using UnityEngine;

/// <summary>
/// The game's vector helper: With returns a copy with the given components replaced.
/// </summary>
public static class VectorExtensions
{
	public static Vector3 With(this Vector3 v, float? x = null, float? y = null, float? z = null)
	{
		return new Vector3(x ?? v.x, y ?? v.y, z ?? v.z);
	}
}
