/*
 * A settings popup that keeps its sliders, toggles, dropdown and graphics buttons in step with
 * OptionsManager. Init wires the controls so that user input goes to GameManager or
 * OptionsManager. It also subscribes to OptionsManager change events, so values changed elsewhere
 * are pushed back into the controls. Show reloads every control from the stored options each time
 * the popup opens. The graphics mode uses three buttons, each with an on image and an off image,
 * and exactly one button shows its on image.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class UiCaiDat : PopupBase
{
    [SerializeField] private Slider sliderMusic;
    [SerializeField] private Slider sliderdSound;
    [SerializeField] private Toggle _hienThiPet;
    [SerializeField] private Toggle _hienThiBieuTuongGiaToc;
    [SerializeField] private Toggle _hienThiBangTen;
    [SerializeField] private Toggle _hienThiDiChuyenAnalog;
    [SerializeField] private Toggle _hienThiAura;
    /// <summary>
    /// Active only when running in the Windows editor (see Show).
    /// </summary>
    [SerializeField] private GameObject _windowOnly;
    /// <summary>
    /// The dropdown index equals the integer value of Enum_ScreenRatio, and the code casts between
    /// the two in both directions.
    /// </summary>
    [SerializeField] private TMP_Dropdown _screenRatio;
    [SerializeField] private Toggle _toggleFullscreen;

    // --- UI Đồ họa: 3 nút hình ảnh ---
    [SerializeField] private Button _btnRatThap;
    /// <summary>
    /// Each graphics button has an on/off image pair, and SetButtonState shows exactly one image of
    /// each pair.
    /// </summary>
    [SerializeField] private Image _imgRatThap_on;
    [SerializeField] private Image _imgRatThap_off;

    [SerializeField] private Button _btnThap;
    [SerializeField] private Image _imgThap_on;
    [SerializeField] private Image _imgThap_off;

    [SerializeField] private Button _btnTieuChuan;
    [SerializeField] private Image _imgTieuChuan_on;
    [SerializeField] private Image _imgTieuChuan_off;


    [SerializeField] private Button closeBtn;

    public override void Close()
    {
        base.Close();
    }

    public override void Dispose()
    {
    }

    public override void Init(UiManager _uiManager)
    {
        base.Init(_uiManager);

        closeBtn.onClick.AddListener(Close);
        // The sliders set the game's volumes, which are applied and kept.
        sliderMusic.onValueChanged.AddListener(GameManager.Instance.SetGlobalMusic);
        sliderdSound.onValueChanged.AddListener(GameManager.Instance.SetGlobalVolume);
        // These handlers write the new value into the matching control. Setting Slider.value fires
        // onValueChanged when the value changes, so the GameManager setter runs again with that
        // value.
        OptionsManager.Instance.OnChangeSound+=On_ChangeValueSound;
        OptionsManager.Instance.OnChangeMusic+=On_ChangeValueMusic;
        OptionsManager.Instance.OnChangeHienThiPet+=OnChangeHienThiPet;
        OptionsManager.Instance.OnChangeHienThiBieuTuongGiaToc+=OnChangeHienThiBieuTuongGiaToc;
        OptionsManager.Instance.OnChangeHienThiBangten+=OnChangeHienThiBangten;
        OptionsManager.Instance.OnChangeHienThiAura+=OnChangeHienThiAura;
        OptionsManager.Instance.OnChangeHienThiAnalog+=OnChangeHienThiDiChuyenAnalog;
        OptionsManager.Instance.OnChangeScreenRatio+=OnChangeScreenRatio;
        OptionsManager.Instance.OnChangeToggleFullscreen+=OnChangeToggleFullscreen;

        // Đăng ký callback đồ họa + khởi tạo các nút on/off theo mode hiện tại
        OptionsManager.Instance.OnChangeDoHoaMode += OnChangeDoHoa;
        // Listeners are attached first, then the images are set to match the current mode.
        EnsureDoHoaButtons();
        RefreshDoHoaButtons(OptionsManager.Instance.DoHoaMode);
    }

    private void EnsureDoHoaButtons()
    {
        // ---------- Gắn listener ----------
        if (_btnRatThap != null)
        {
            // Clearing the listeners before adding them means a repeated call leaves one listener
            // per button.
            _btnRatThap.onClick.RemoveAllListeners();
            _btnRatThap.onClick.AddListener(() => OptionsManager.Instance.SetDoHoaMode(Enum_DoHoaMode.RatThap));
        }
        if (_btnThap != null)
        {
            _btnThap.onClick.RemoveAllListeners();
            _btnThap.onClick.AddListener(() => OptionsManager.Instance.SetDoHoaMode(Enum_DoHoaMode.Thap));
        }
        if (_btnTieuChuan != null)
        {
            _btnTieuChuan.onClick.RemoveAllListeners();
            _btnTieuChuan.onClick.AddListener(() => OptionsManager.Instance.SetDoHoaMode(Enum_DoHoaMode.TieuChuan));
        }
    }

    /// <summary>
    /// Searches only the direct children of buttonRoot by exact name and takes the first match. It
    /// fills only references that are still null and leaves assigned ones as they are.
    /// </summary>
    private static void BindOnOffImages(Transform buttonRoot,
        ref Image onImg, ref Image offImg, string onName, string offName)
    {
        if (onImg == null)
        {
            foreach (Transform child in buttonRoot)
                if (child.name == onName) { onImg = child.GetComponent<Image>(); break;}
        }
        if (offImg == null)
        {
            foreach (Transform child in buttonRoot)
                if (child.name == offName) { offImg = child.GetComponent<Image>(); break; }
        }

    }

    private void OnChangeDoHoa(Enum_DoHoaMode mode)
    {
        // While the popup is hidden the change is ignored, because Show refreshes the buttons from
        // DoHoaMode when it opens.
        if (!this.gameObject.activeInHierarchy) return;
        RefreshDoHoaButtons(mode);
    }

    private void RefreshDoHoaButtons(Enum_DoHoaMode mode)
    {
        // Example: for mode Thap, the Thap on image is shown and its off image hidden, while
        // RatThap and TieuChuan show their off images.
        SetButtonState(_imgRatThap_on, _imgRatThap_off, mode == Enum_DoHoaMode.RatThap);
        SetButtonState(_imgThap_on,    _imgThap_off,    mode == Enum_DoHoaMode.Thap);
        SetButtonState(_imgTieuChuan_on, _imgTieuChuan_off, mode == Enum_DoHoaMode.TieuChuan);
    }

    private static void SetButtonState(Image onImg, Image offImg, bool selected)
    {
        // A missing image is skipped, so a button with only one image wired still updates.
        if (onImg != null)  onImg.gameObject.SetActive(selected);
        if (offImg != null) offImg.gameObject.SetActive(!selected);
    }

    /// <summary>
    /// When true, the pet, name frame, clan frame, aura and analog options are all set false and
    /// four toggles are locked. When false, all five are set true and unlocked. The analog toggle
    /// always stays interactable.
    /// </summary>
    private void RefreshVisualToggleLock(bool powerSaveOn)
    {
        if (powerSaveOn)
        {
            OptionsManager.Instance.HienThiPet = false;
            OptionsManager.Instance.HienThiKhungTen = false;
            OptionsManager.Instance.HienThiKhungGiaToc = false;
            OptionsManager.Instance.HienThiAura = false;
            OptionsManager.Instance.HienThiDiChuyenAnalog = false;
            // SetIsOnWithoutNotify changes the shown state without firing the toggle's
            // onValueChanged.
            _hienThiAura.SetIsOnWithoutNotify(false);
            _hienThiBangTen.SetIsOnWithoutNotify(false);
            _hienThiBieuTuongGiaToc.SetIsOnWithoutNotify(false);
        }
        else
        {
            OptionsManager.Instance.HienThiPet = true;
            OptionsManager.Instance.HienThiKhungTen = true;
            OptionsManager.Instance.HienThiKhungGiaToc = true;
            OptionsManager.Instance.HienThiAura = true;
            OptionsManager.Instance.HienThiDiChuyenAnalog = true;
            _hienThiAura.SetIsOnWithoutNotify(true);
            _hienThiBangTen.SetIsOnWithoutNotify(true);
            _hienThiBieuTuongGiaToc.SetIsOnWithoutNotify(true);
        }

        _hienThiPet.SetIsOnWithoutNotify(OptionsManager.Instance.HienThiPet);
        
        _hienThiDiChuyenAnalog.SetIsOnWithoutNotify(OptionsManager.Instance.HienThiDiChuyenAnalog);

        _hienThiPet.interactable = !powerSaveOn;
        _hienThiBieuTuongGiaToc.interactable = !powerSaveOn;
        _hienThiBangTen.interactable = !powerSaveOn;
        _hienThiAura.interactable = !powerSaveOn;
        _hienThiDiChuyenAnalog.interactable = true;
    }

    /// <summary>
    /// The dropdown is set to arg0 as given. An integer matching none of the three cases leaves
    /// OptionsManager.ScreenRatio unchanged.
    /// </summary>
    private void SetScreenRatio(int arg0)
    {
        _screenRatio.value = arg0;
        switch ((Enum_ScreenRatio)arg0)
        {
            case Enum_ScreenRatio.w800_h338:
                OptionsManager.Instance.ScreenRatio = Enum_ScreenRatio.w800_h338;
                break;
            case Enum_ScreenRatio.w1200_h506:
                OptionsManager.Instance.ScreenRatio = Enum_ScreenRatio.w1200_h506;
                break;
            case Enum_ScreenRatio.w1600_h675:
                OptionsManager.Instance.ScreenRatio = Enum_ScreenRatio.w1600_h675;
                break;
        }
    }
    
    private void OnChangeHienThiPet(bool arg0)
    {
        // Assigning isOn, unlike SetIsOnWithoutNotify, fires the toggle's onValueChanged when the
        // value actually changes.
        _hienThiPet.isOn = arg0;
    }

    private void OnChangeHienThiBieuTuongGiaToc(bool arg0)
    {
        _hienThiBieuTuongGiaToc.isOn = arg0;
    }
    
    private void OnChangeHienThiBangten(bool arg0)
    {
        _hienThiBangTen.isOn = arg0;
    }

    private void OnChangeHienThiAura(bool arg0)
    {
        _hienThiAura.isOn = arg0;
    }
    
    private void OnChangeHienThiDiChuyenAnalog(bool arg0)
    {
        _hienThiDiChuyenAnalog.isOn = arg0;
    }

    private void OnChangeScreenRatio(Enum_ScreenRatio arg0)
    {
        _screenRatio.value = (int)arg0;
    }

    private void OnChangeToggleFullscreen(bool arg0)
    {
        _toggleFullscreen.isOn = arg0;
    }

    public override void Show()
    {
        gameObject.SetActive(true);

        _screenRatio.value = (int)OptionsManager.Instance.ScreenRatio;
        _hienThiPet.isOn = OptionsManager.Instance.HienThiPet;
        // The aura toggle shows the stored aura option; the name bar and clan icon toggles both show
        // one combined value that is true when any of the clan icon, name bar or analog options is on.
        bool powerSaveOn = OptionsManager.Instance.HienThiKhungGiaToc
                           || OptionsManager.Instance.HienThiKhungTen
                           || OptionsManager.Instance.HienThiDiChuyenAnalog;
        _hienThiAura.isOn = OptionsManager.Instance.HienThiAura;
        _hienThiBangTen.isOn = powerSaveOn;
        _hienThiBieuTuongGiaToc.isOn = powerSaveOn;

        _hienThiDiChuyenAnalog.isOn = OptionsManager.Instance.HienThiDiChuyenAnalog;
        
        // The ratio dropdown is locked only while the fullscreen mode is MaximizedWindow.
        _screenRatio.interactable = OptionsManager.Instance.CheDoToanManHinh != FullScreenMode.MaximizedWindow;

        // The toggle is on for any mode except Windowed, so FullScreenWindow or
        // ExclusiveFullScreen turn it on. It cannot be changed in the Windows editor.
        _toggleFullscreen.isOn = OptionsManager.Instance.CheDoToanManHinh != FullScreenMode.Windowed;
        _toggleFullscreen.interactable = Application.platform != RuntimePlatform.WindowsEditor;


        _windowOnly.SetActive(Application.platform == RuntimePlatform.WindowsEditor);
        // Sets the dropdown to the stored ratio through the chain of helpers below.
        ApplyScreenRatio(false);


        // As with the option events, assigning the slider values fires their listeners when the
        // values differ from the current ones.
        sliderMusic.value = OptionsManager.Instance.MusicVolume;
        sliderdSound.value = OptionsManager.Instance.SoundVolume;

        // Cập nhật nút đồ họa theo mode hiện tại khi mở popup
        RefreshDoHoaButtons(OptionsManager.Instance.DoHoaMode);
    }
    
    private void On_ChangeValueSound(float value)
    {
        sliderdSound.value = value;
    }
    private void On_ChangeValueMusic(float value)
    {
       sliderMusic.value = value;
    }

    void ApplyScreenRatio(bool set)
    {
        // Each step in this chain reads OptionsManager.ScreenRatio and writes it back unchanged,
        // so the stored ratio stays the same and the dropdown ends on its index.
        SetScreenRatio((int)OptionsManager.Instance.ScreenRatio);
        ReapplyScreenRatio();
    }

    void ReapplyScreenRatio()
    {
        SetScreenRatio((int)OptionsManager.Instance.ScreenRatio);
        SyncScreenRatioValue();
    }

    void SyncScreenRatioValue()
    {
        var _tempRatio = (int)OptionsManager.Instance.ScreenRatio;
        _screenRatio.value = _tempRatio;
        UpdateScreenRatioDropdown();
    }
    void UpdateScreenRatioDropdown()
    {
        _screenRatio.value = (int)OptionsManager.Instance.ScreenRatio;
    }
}
