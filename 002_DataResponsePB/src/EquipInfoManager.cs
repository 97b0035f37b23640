using System.Collections.Generic;

/// <summary>
/// Gem tables the gem tabs read: a gem info id's level and the info id of the gem one level
/// above it. Nothing in this game's data fills the tables yet, so every gem reads level 0 and has
/// no next level (-1).
/// </summary>
public static class EquipInfoManager
{
    public static readonly Dictionary<int, int> ngocLevels = new Dictionary<int, int>();

    public static readonly Dictionary<int, int> ngocNextLevelInfoIds = new Dictionary<int, int>();

    public static EquipInfo GetInfo(long infoId)
    {
        return GameManager.Instance.GetEquipInfo((int)infoId);
    }

    public static int GetNgocLevel(long infoId)
    {
        return ngocLevels.TryGetValue((int)infoId, out int level) ? level : 0;
    }

    public static int GetNgocNextLevelInfoId(long infoId)
    {
        return ngocNextLevelInfoIds.TryGetValue((int)infoId, out int next) ? next : -1;
    }

    public static int GetInfoNextLevelInfoId(EquipInfo info)
    {
        return info == null ? -1 : GetNgocNextLevelInfoId(info.id);
    }
}
