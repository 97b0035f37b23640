using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// The player's display and sound options as the settings screen (UiCaiDat) shows them: the values
/// live in the settings asset (SettingManager, GameManager.GetSetting) and each option raises its
/// event when it is changed.
/// </summary>
public class OptionsManager
{
    private static OptionsManager _instance;
    public static OptionsManager Instance => _instance ??= new OptionsManager();

    public event UnityAction<float> OnChangeSound;
    public event UnityAction<float> OnChangeMusic;
    public event UnityAction<bool> OnChangeHienThiPet;
    public event UnityAction<bool> OnChangeHienThiBieuTuongGiaToc;
    public event UnityAction<bool> OnChangeHienThiBangten;
    public event UnityAction<bool> OnChangeHienThiAura;
    public event UnityAction<bool> OnChangeHienThiAnalog;
    public event UnityAction<Enum_ScreenRatio> OnChangeScreenRatio;
    public event UnityAction<bool> OnChangeToggleFullscreen;
    public event UnityAction<Enum_DoHoaMode> OnChangeDoHoaMode;

    private Enum_ScreenRatio _screenRatio;

    private SettingManager Setting => GameManager.Instance.GetSetting();

    public float SoundVolume
    {
        get => Setting.GlobalSoundVolume;
        set { Setting.GlobalSoundVolume = value; OnChangeSound?.Invoke(value); }
    }

    public float MusicVolume
    {
        get => Setting.MusicVolume;
        set { Setting.MusicVolume = value; OnChangeMusic?.Invoke(value); }
    }

    public bool HienThiPet
    {
        get => Setting.ShowPet;
        set { Setting.ShowPet = value; OnChangeHienThiPet?.Invoke(value); }
    }

    public bool HienThiKhungGiaToc
    {
        get => Setting.ShowBieuTuongGiaToc;
        set { Setting.ShowBieuTuongGiaToc = value; OnChangeHienThiBieuTuongGiaToc?.Invoke(value); }
    }

    public bool HienThiKhungTen
    {
        get => Setting.ShowBangTen;
        set { Setting.ShowBangTen = value; OnChangeHienThiBangten?.Invoke(value); }
    }

    public bool HienThiAura
    {
        get => Setting.ShowAura;
        set { Setting.ShowAura = value; OnChangeHienThiAura?.Invoke(value); }
    }

    public bool HienThiDiChuyenAnalog
    {
        get => Setting.ShowDiChuyenAnalog;
        set { Setting.ShowDiChuyenAnalog = value; OnChangeHienThiAnalog?.Invoke(value); }
    }

    public Enum_ScreenRatio ScreenRatio
    {
        get => _screenRatio;
        set { _screenRatio = value; OnChangeScreenRatio?.Invoke(value); }
    }

    /// <summary>
    /// The window mode of the game; setting it also stores whether the game runs full screen.
    /// </summary>
    public FullScreenMode CheDoToanManHinh
    {
        get => Screen.fullScreenMode;
        set
        {
            Screen.fullScreenMode = value;
            Setting.SetFullScreen = value != FullScreenMode.Windowed;
            OnChangeToggleFullscreen?.Invoke(Setting.SetFullScreen);
        }
    }

    public Enum_DoHoaMode DoHoaMode => Setting.DoHoaMode;

    /// <summary>
    /// Stores the graphics mode in the saved settings and tells the listeners.
    /// </summary>
    public void SetDoHoaMode(Enum_DoHoaMode mode)
    {
        Setting.DoHoaMode = mode;
        Setting.SaveSetting();
        OnChangeDoHoaMode?.Invoke(mode);
    }
}
