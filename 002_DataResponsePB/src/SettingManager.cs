/*
 * Holds graphics, screen, sound and display choices in an asset. It stores four of them as JSON of
 * PlayerSettingData through M.Util.Save_PlayerPref and reads them back in LoadSeting. The Show
 * flags, autoMainMission and the two fixed-false properties are neither saved nor loaded here.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Settings", menuName = "SettingInGame/Settings", order = 1)]
public class SettingManager : ScriptableObject
{
    [Header("Settings")]
    public Enum_DoHoaMode DoHoaMode;
    public bool SetFullScreen;
    [Range(0.0f, 1.0f)]
    public float GlobalSoundVolume;
    [Range(0.0f, 1.0f)]
    public float MusicVolume;

    public bool ShowPet = true;
    public bool ShowBieuTuongGiaToc = true;
    public bool ShowBangTen = true;
    public bool ShowAura = true;
    public bool ShowDanhHieu = true;
    public bool ShowDiChuyenAnalog = true;

    public bool IsPowerSave => false;

    public bool IsUltraLow => false;

    /// <summary>
    /// Only fullscreen, both volumes and the graphics mode go into the JSON, and the mode is stored
    /// as an int.
    /// </summary>
    public void SaveSetting()
    {
        PlayerSettingData data = new PlayerSettingData();

        // Save setting information
        data.SetFullScreen = SetFullScreen;

        data.GlobalSoundVolume = GlobalSoundVolume;
        data.MusicVolume = MusicVolume;
        data.DoHoaMode = (int)DoHoaMode;

        M.Util.Save_PlayerPref(new PlayerSetting() { JsonSetting = JsonUtility.ToJson(data) });
    }

    public void LoadSeting()
    {
        // With no saved entry, the current asset values are saved first and then read back below.
        if (M.Util.Exits_PlayerPref() == false)
        {
            SaveSetting();
        }

        PlayerSetting savedSettingData = M.Util.Load_PlayerPref();
        if (savedSettingData != null)
        {
            PlayerSettingData data = JsonUtility.FromJson<PlayerSettingData>(savedSettingData.JsonSetting);

            SetFullScreen = data.SetFullScreen;
            GlobalSoundVolume = data.GlobalSoundVolume;
            MusicVolume = data.MusicVolume;
            // The stored int is cast back to Enum_DoHoaMode, the inverse of the cast in
            // SaveSetting.
            DoHoaMode = (Enum_DoHoaMode)data.DoHoaMode;
        }
    }


    /// <summary>The auto-runner works on the main quest (TabNhiemVu's auto main-quest button).</summary>
    public bool autoMainMission;
}
