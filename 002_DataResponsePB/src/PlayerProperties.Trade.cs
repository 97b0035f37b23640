using System.Collections.Generic;

/// <summary>
/// The trade side of a player's properties (PopupTrade).
/// </summary>
public partial class PlayerProperties
{
	/// <summary>Gear this player has put into the trade, by item id (nothing fills it yet).</summary>
	public Dictionary<long, EquipData> InvTrade = new Dictionary<long, EquipData>();

	/// <summary>Ids of the gear this player wears, 0 for none (nothing fills them yet).</summary>
	public long Helmet;
	public long Armor;
	public long Pant;
	public long Weapon;
	public long Boots;
}
