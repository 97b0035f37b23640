using System;

/// <summary>
/// Serializable so Unity can save it inside serialized fields.
/// </summary>
[Serializable]
public struct AutoPickUp
{
	public bool Money;

	public bool Equip;

	public bool Consume;
}
