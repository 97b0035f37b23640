/*
 * Saves four settings from one SettingManager, then loads them into a fresh instance, checking
 * that each value comes back unchanged through PlayerPrefs.
 */
using UnityEngine;
using Xunit;

// SettingManager: the settings survive a save and a load through PlayerPrefs.
public class SettingManagerTests
{
    [Fact]
    public void LoadGivesBackWhatWasSaved()
    {
        // Clearing every key first keeps values left by other tests from making the load pass.
        PlayerPrefs.DeleteAll();
        var setting = ScriptableObject.CreateInstance<SettingManager>();
        setting.SetFullScreen = true;
        setting.GlobalSoundVolume = 0.25f;
        setting.MusicVolume = 0.5f;
        setting.DoHoaMode = Enum_DoHoaMode.RatThap;
        setting.SaveSetting();

        // A second instance shows the values come from PlayerPrefs and not from the saving
        // object's own fields.
        var loaded = ScriptableObject.CreateInstance<SettingManager>();
        loaded.LoadSeting();

        Assert.True(loaded.SetFullScreen);
        Assert.Equal(0.25f, loaded.GlobalSoundVolume);
        Assert.Equal(0.5f, loaded.MusicVolume);
        Assert.Equal(Enum_DoHoaMode.RatThap, loaded.DoHoaMode);
    }
}
