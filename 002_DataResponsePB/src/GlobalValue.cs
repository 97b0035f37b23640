using System.Collections.Generic;

/// <summary>
/// Guild and avatar config shared by the guild and friend screens: the names of the guild ranks,
/// the avatar and guild-flag icon tables (key = avatar / flag id), and the guild tech item selected.
/// </summary>
public static class GlobalValue
{
    public static Dictionary<ChucVuGiaToc, string> ListChucVuGiaToc = new Dictionary<ChucVuGiaToc, string>
    {
        { ChucVuGiaToc.BANG_CHU, "Tộc trưởng" },
        { ChucVuGiaToc.PHO_BANG, "Phó tộc" },
        { ChucVuGiaToc.MEMBER, "Thành viên" },
        { ChucVuGiaToc.TRUONG_LAO, "Trưởng lão" },
    };

    /// <summary>
    /// One icon entry of a config table.
    /// </summary>
    public class IconCfg
    {
        public string icon;
    }

    public static List<KeyValuePair<int, IconCfg>> ListAvatarInfoCfg = new List<KeyValuePair<int, IconCfg>>();

    public static List<KeyValuePair<int, IconCfg>> ListGuildTypeFlagInfoCfg = new List<KeyValuePair<int, IconCfg>>();

    /// <summary>
    /// The sprite an icon entry names, loaded from Resources (null when there is none).
    /// </summary>
    public static UnityEngine.Sprite GetSpriteFromCfg(string icon)
    {
        return icon == null ? null : UnityEngine.Resources.Load<UnityEngine.Sprite>(icon);
    }

    /// <summary>
    /// Index of the guild tech item being shown, -1 for none.
    /// </summary>
    public static int currentIndexItemTechGiaToc = -1;

    /// <summary>
    /// Shows the avatar config's icon for an avatar id on an image (left as it is when the id has
    /// no entry).
    /// </summary>
    public static void SetAvatarSprite(int avatarId, UnityEngine.UI.Image target)
    {
        foreach (var item in ListAvatarInfoCfg)
        {
            if (item.Key == avatarId) target.sprite = GetSpriteFromCfg(item.Value.icon);
        }
    }

    /// <summary>
    /// The level table of each guild tech, by the buff it gives (nothing fills it yet).
    /// </summary>
    public static Dictionary<Code.Database.ItemTypeBuff, GuildTechCompsCfg> ListGuildTechCompsCfg = new Dictionary<Code.Database.ItemTypeBuff, GuildTechCompsCfg>();

    /// <summary>
    /// The line a guild tech row shows for its buff: the buff's name (the text key where no text
    /// is held) and its value.
    /// </summary>
    public static string getTextGiaTocBuff(Code.Database.ItemTypeBuff itemTypeBuff, int value)
    {
        return I2.Loc.LocalizationManager.GetTranslation(itemTypeBuff.ToString()) + " +" + value;
    }

    /// <summary>A boss's model scale (EnemyVisual raises it to at least 3); nothing loads it in this version, so it stays at 0.</summary>
    public static float scaleBoss;
}

/// <summary>
/// The levels of one guild tech: each level's row, keyed by level.
/// </summary>
public class GuildTechCompsCfg
{
    public class LevelCfg
    {
        public int level;
        public long contribute;
    }

    public Dictionary<int, LevelCfg> Dictionary = new Dictionary<int, LevelCfg>();

    public LevelCfg this[int level] => Dictionary[level];

    public int LevelMax()
    {
        int max = 0;
        foreach (var level in Dictionary.Keys)
        {
            if (level > max) max = level;
        }
        return max;
    }

    public GuildTechCompsCfg gettInstance()
    {
        return this;
    }
}
