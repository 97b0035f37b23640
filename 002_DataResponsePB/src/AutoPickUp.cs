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

	/// <summary>
	/// AutoScript keeps the choice in PlayerPrefs as an int: one bit per flag in field order
	/// (Money 1, Equip 2, Consume 4).
	/// </summary>
	public static explicit operator int(AutoPickUp pickUp)
	{
		return (pickUp.Money ? 1 : 0) | (pickUp.Equip ? 2 : 0) | (pickUp.Consume ? 4 : 0);
	}

	public static explicit operator AutoPickUp(int value)
	{
		return new AutoPickUp { Money = (value & 1) != 0, Equip = (value & 2) != 0, Consume = (value & 4) != 0 };
	}
}
