public class ItemInfo
{
	public int id;

	public int quality;

	public int infoId;

	public int itemType;

	public string description;

	public string name;

	public int canTrade;

	/// <summary>
	/// This is a long, so values beyond the int range fit.
	/// </summary>
	public long expRequire;

	public int characterType;

	public int kiGuiType;

	// Fields read by MyInventory's counts (weapon damage kind, class of a Pro item, material kind,
	// special Pro kind, HP/MP potions); nothing in this game's item config fills them yet.
	public int typeDmg;

	public int typePro;

	public int material;

	public int typeProSpecial;

	public bool recoveryHP;

	public bool recoveryMP;

	/// <summary>
	/// Price of the item, read by ItemTaoCode; filled only where the item data carries a "price".
	/// </summary>
	public long price;

	/// <summary>
	/// The item's icon resource (JSON of an icon group for levelled items), as PopupShowInfoItem
	/// loads it; filled only where the item data carries a "value".
	/// </summary>
	public string value;

	/// <summary>
	/// 1 for an option item, whose fixed main stats EquipData.Clone takes from the option tables
	/// (ItemManager.GetItem29/GetItem79); filled only where the item data carries an "isOption".
	/// </summary>
	public int isOption;

	// Feature kind (Pro / SpecialPro) and the sub-kinds of an item, read by MyInventory's counts;
	// nothing in this game's item config fills them yet.
	public EquipFeatureType state;

	public System.Collections.Generic.List<ProtoBuf.ItemType> subType = new System.Collections.Generic.List<ProtoBuf.ItemType>();
	// Index, category and base item id of the item, as the collection-upgrade tab reads them
	// (category 50: enhancement stones, 98: crystals); nothing in this game's item config fills
	// them yet.
	public int index;

	public int cateId;

	public int itemId;
	/// <summary>
	/// The bag tab the item is sorted into (PopupTaoCode lists the material ones).
	/// </summary>
	public BagType BagType; // Not carried by this version's item data: stays at its default.

	/// <summary>
	/// The item's level and the extra data of picture, colour and frame items, as the info popup
	/// shows them; this version's item data carries none, so they stay at their defaults.
	/// </summary>
	public int level;

	public PictureFamilyInfo pictureFamilyInfo;

	public ColorInColorFe colorInColorFe;

	public FrameInfo frameInfo;
	/// <summary>
	/// The item's kind, and its name as the market filter lists it.
	/// </summary>
	public ProtoBuf.ItemType Type => (ProtoBuf.ItemType)itemType;

	public string TypeName => Type.ToString();
}
