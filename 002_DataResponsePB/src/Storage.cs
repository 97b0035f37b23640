using UnityEngine;

/// <summary>
/// The auto tab's stored choices (TabAuto): what to pick up, which potions (and how many at a
/// time) to use for the character and the pet, whether the enemy-level picker shows, and the auto
/// kind. They are kept in PlayerPrefs under their own names. "SD_None" / -1 mean none.
/// </summary>
public static class Storage
{
    public static int autoPickup
    {
        get => PlayerPrefs.GetInt("Storage.autoPickup", -1);
        set => PlayerPrefs.SetInt("Storage.autoPickup", value);
    }

    public static string autoPotion_Key
    {
        get => PlayerPrefs.GetString("Storage.autoPotion_Key", "SD_None");
        set => PlayerPrefs.SetString("Storage.autoPotion_Key", value);
    }

    public static int autoPotionStack
    {
        get => PlayerPrefs.GetInt("Storage.autoPotionStack", 0);
        set => PlayerPrefs.SetInt("Storage.autoPotionStack", value);
    }

    public static string autoPotionUeTho_Key
    {
        get => PlayerPrefs.GetString("Storage.autoPotionUeTho_Key", "SD_None");
        set => PlayerPrefs.SetString("Storage.autoPotionUeTho_Key", value);
    }

    public static int autoPotionUeTho_StackTake
    {
        get => PlayerPrefs.GetInt("Storage.autoPotionUeTho_StackTake", 0);
        set => PlayerPrefs.SetInt("Storage.autoPotionUeTho_StackTake", value);
    }

    public static bool autoAtkEnemyLevel
    {
        get => PlayerPrefs.GetInt("Storage.autoAtkEnemyLevel", 0) > 0;
        set => PlayerPrefs.SetInt("Storage.autoAtkEnemyLevel", value ? 1 : 0);
    }

    public static int autoType
    {
        get => PlayerPrefs.GetInt("Storage.autoType", 0);
        set => PlayerPrefs.SetInt("Storage.autoType", value);
    }
}
