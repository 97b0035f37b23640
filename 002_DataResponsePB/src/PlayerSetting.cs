using System;
using UnityEngine;

/// <summary>
/// The settings that SettingManager saves: full screen, both volumes and the graphics mode.
/// </summary>
[Serializable]
public class PlayerSettingData
{
    public bool SetFullScreen;

    public float GlobalSoundVolume;

    public float MusicVolume;

    public int DoHoaMode;
}

/// <summary>
/// The saved settings record: PlayerSettingData as JSON.
/// </summary>
[Serializable]
public class PlayerSetting
{
    public string JsonSetting;
}

/// <summary>
/// Keeps the settings record in PlayerPrefs.
/// </summary>
public static class M
{
    public static class Util
    {
        private const string KeyPlayerSetting = "PlayerSetting";

        public static void Save_PlayerPref(PlayerSetting setting)
        {
            PlayerPrefs.SetString(KeyPlayerSetting, setting.JsonSetting);
            PlayerPrefs.Save();
        }

        public static bool Exits_PlayerPref()
        {
            return PlayerPrefs.HasKey(KeyPlayerSetting);
        }

        public static PlayerSetting Load_PlayerPref()
        {
            if (!Exits_PlayerPref())
            {
                return null;
            }
            return new PlayerSetting { JsonSetting = PlayerPrefs.GetString(KeyPlayerSetting) };
        }
    }
}
