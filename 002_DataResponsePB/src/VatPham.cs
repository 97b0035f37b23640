using System.Collections.Generic;

/// <summary>
/// Stack rule of a material kind: how many of it one bag slot holds (MyInventory splits material
/// stacks by maxSlot). Keyed by the material's ItemType, as loaded from the table "VatPhams".
/// </summary>
public class VatPham
{
    public int maxSlot;

    public static Dictionary<ProtoBuf.ItemType, VatPham> VatPhams = ConfigJson.Get<Dictionary<ProtoBuf.ItemType, VatPham>>("VatPhams");
}

/// <summary>
/// Feature kind of an item (ItemInfo.state) that MyInventory's set counts filter on.
/// </summary>
public enum EquipFeatureType
{
    None = 0,
    Pro = 1,
    SpecialPro = 2,
}

/// <summary>
/// Bounds of the special Pro kinds (ItemInfo.typeProSpecial) that MyInventory counts.
/// </summary>
public enum GuildBlessingType
{
    LIKE = -1, // No number in the sources.
    TIME = -1, // No number in the sources.
}
