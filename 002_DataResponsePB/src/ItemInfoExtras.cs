using System;
using System.Collections.Generic;

/// <summary>
/// A picture item's family: its name and level (ItemInfo.pictureFamilyInfo).
/// </summary>
[Serializable]
public class PictureFamilyInfo
{
    public string nameRes;
    public int level;
}

/// <summary>
/// A colour item's star level (ItemInfo.colorInColorFe).
/// </summary>
[Serializable]
public class ColorInColorFe
{
    public int starLevel;
}

/// <summary>
/// A frame item's rank (ItemInfo.frameInfo).
/// </summary>
[Serializable]
public class FrameInfo
{
    public int rank;
}

/// <summary>
/// The icon group an item's value holds as JSON: one icon per level slot.
/// </summary>
[Serializable]
public class GroupIconAttachLv
{
    public string[] icons;
}

/// <summary>
/// An id with a count, as a recipe or material item's value holds it as JSON.
/// </summary>
[Serializable]
public class PairIdNumber
{
    public int id;
    public int number;
}

/// <summary>
/// A chest item's value JSON: the chest id, the key of MergeConfig.RefChest.
/// </summary>
[Serializable]
public class MergeChest
{
    public string id;
}

/// <summary>
/// A level-up package item's value JSON: its name, the text key of its info and its icon.
/// </summary>
[Serializable]
public class ShopPackageLevelUp
{
    public string name;
    public string info;
    public string avatarVip;
}

/// <summary>
/// The chest table by chest id; this version ships no chest table, so it is empty.
/// </summary>
public static class MergeConfig
{
    public class ChestRef
    {
        public string shortDescription;
        public string Icon;
    }

    public static readonly Dictionary<string, ChestRef> RefChest = new Dictionary<string, ChestRef>();
}

/// <summary>
/// Item settings the info popup reads: the icons of the moon-hunt and merge items (this version
/// ships no art for them, so they are blank) and the badge item id.
/// </summary>
public static class EnvConstant
{
    public static class ItemGameConfig
    {
        public class ItemIcon
        {
            public string Icon = "";
        }

        public static readonly ItemIcon MoonHuntToken = new ItemIcon();
        public static readonly ItemIcon MoonHuntEnergy = new ItemIcon();
        public static readonly ItemIcon MoonHuntTicket = new ItemIcon();
        public static readonly ItemIcon MergeScrollUpgrade = new ItemIcon();
        public static readonly ItemIcon MergeScrollJadeDragon = new ItemIcon();
        public static readonly ItemIcon MergeRecipe = new ItemIcon();
        public static readonly ItemIcon MergeMaterial = new ItemIcon();

        public static class Const
        {
            public const long CARD_SHARE = -1; // No id in the sources.
        }
    }
}

/// <summary>
/// Item ids the info popup checks.
/// </summary>
public static class ItemResourceId
{
    public const long DragonCandy = -1; // No id in the sources.
    public const long MINI_CARD = -1; // No id in the sources.
    public const long PetNext = -1; // No id in the sources.
    public const long Ruon_Vua = -1; // No id in the sources.
}

/// <summary>
/// Resource ids of the badge the info popup clears.
/// </summary>
public static class ResourceUUID
{
    public const long HUY_HIEU = -1; // No id in the sources.
}

public static class ResourceId
{
    public const long HUY_HIEU_MINI = -1; // No id in the sources.
}

/// <summary>
/// Resource kinds the info popup compares an item id with.
/// </summary>
public enum TypeResourceGame
{
    DragonCandy = -1, // No id in the sources.
}
