/*
 * Serializable pet states; Dispose is 0, so a default value reads as Dispose.
 */
using System;

[Serializable]
public enum Enum_StatePet
{
	Dispose,
	Idle,
	Follow
}
