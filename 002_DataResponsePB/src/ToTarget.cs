/*
 * Immutable movement target: a point, an arrival time and a type, built directly or from a
 * ToTargetPB message.
 */
using System;
using UnityEngine;

[Serializable]
public class ToTarget
{
	public ToTarget(float locationX, float locationY, long arrivalTime, int type)
	{
		LocationX = locationX;
		LocationY = locationY;
		ArrivalTime = arrivalTime;
		Type = type;
	}

	/// <summary>
	/// The message fields map in order: Cx, Cy, Time, Type.
	/// </summary>
	public ToTarget(DataResponsePB.ToTargetPB pb) : this(pb.Cx, pb.Cy, pb.Time, pb.Type)
	{
	}

	public readonly float LocationX;

	public readonly float LocationY;

	public readonly long ArrivalTime;

	public readonly int Type;
}
