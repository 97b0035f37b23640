/*
 * Shows a companion's stats and lets the player pick one of five modes. ShowInfo stores the
 * DeTuData, casts its integer state to Enum_StateDeTu and refreshes the buttons and text. Each
 * mode button sets the current state, writes it back into the stored data's state field,
 * recomputes the text and plays a sound. Stats come from DataLocalManager's info for the data's
 * id, combining the always-present stats with the per-mode entry chosen by the state's integer
 * value.
 */
using DG.Tweening;
using Newtonsoft.Json;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PopupInfoDeTu : PopupBase
{
    // === UI Fields ===
    [SerializeField] private Sprite _spriteOn, _spriteOff;
    [SerializeField] private TextMeshProUGUI txtSucManh;
    [SerializeField] private TextMeshProUGUI txtAtk;
    [SerializeField] private TextMeshProUGUI txtHP;
    [SerializeField] private TextMeshProUGUI txtKI;
    [SerializeField] private Button btnDitheo;
    [SerializeField] private Button btnVenha;
    [SerializeField] private Button btnHopthe;
    [SerializeField] private Button btnBaove;
    [SerializeField] private Button btnTancong;
    [SerializeField] private Button btnClose;
    [SerializeField] private CanvasGroup cvsgroup;

    // === Current State ===
    private DeTuData currentDetuData;
    /// <summary>
    /// Its integer value indexes infoDeTu.baseStats, so every mode must have an entry there.
    /// </summary>
    private Enum_StateDeTu _currentState;

    public override void Close()
    {
        gameObject.SetActive(false);
    }

    public override void Dispose() { }

    // === Init ===
    public override void Init(UiManager _uiManager)
    {
        base.Init(_uiManager);

        // ⚙️ add sự kiện 1 lần (tránh bị addListener nhiều lần)
        btnDitheo.onClick.AddListener(Onclick_SetUeThoFollow);
        btnVenha.onClick.AddListener(Onclick_SetUeThoVeNha);
        btnHopthe.onClick.AddListener(Onclick_SetUeThoHopThe);
        btnBaove.onClick.AddListener(Onclick_SetUeThoDef);
        btnTancong.onClick.AddListener(Onclick_SetUeThoAtk);
        btnClose.onClick.AddListener(Close);

        // With From, the fade starts at alpha 1 and tweens to the group's current alpha.
        cvsgroup.DOFade(1, 0.5f).From();
    }

    // === Show popup ===
    public override void Show()
    {
        transform.SetAsLastSibling();
        gameObject.SetActive(true);
        // With From, the tween starts at scale 1 and ends at the transform's current scale.
        transform.DOScale(1, 0.1f).From();
    }

    // === Show info from data ===
    public void ShowInfo(DeTuData data)
    {
        currentDetuData = data;

        // Map state đúng
        _currentState = (Enum_StateDeTu)data.state;
        // Refreshing the buttons here first means they still match the mode when SetupDataUeTho
        // returns early on missing data.
        SetStateAndRefresh(_currentState);
        SetupDataUeTho();
    }

    // === Setup text + button state ===
    private void SetupDataUeTho()
    {
        if (currentDetuData == null)
        {
            Debug.LogWarning("⚠️ currentDetuData null khi setup detu");
            return;
        }

        var infoDeTu = DataLocalManager.instance.GetInfoDeTu(currentDetuData.id);
        if (infoDeTu == null)
        {
            Debug.LogWarning($"⚠️ Info detu id={currentDetuData.id} null");
            return;
        }

        var always = infoDeTu.baseStatAlwaysHave;
        // The mode's stats are picked by the state's integer value.
        var state = infoDeTu.baseStats[(int)_currentState];
        // ⚙️ cập nhật text dùng DataLocalManager.instance
        txtSucManh.text = $"Sức mạnh: {currentDetuData.GetChiSo(PlayerStats.POWER):N0}";
        // Example: mode atk 5 and always atk 3 show 10 + 5 + 3 = 18; N0 prints no decimals and
        // groups thousands by the current culture.
        txtAtk.text = $"Atk: {(10f + state.atk + always.atk):N0}";
        // Example: mode hp 2 and always hp 3 show (5 + 2 + 3) * 10 = 100.
        txtHP.text = $"HP: {(5f + state.hp + always.hp) * 10f:N0}";
        // KI has no base offset and no multiplier.
        txtKI.text = $"KI: {state.ki + always.ki:N0}";

        Debug.Log($"✅ Detu mode: {_currentState.ToString()}");
        // ⚙️ Refresh button UI
        RefreshModeButtons();
}

    // === Refresh UI button ===
    private void RefreshModeButtons()
    {
        btnTancong.image.sprite = (_currentState == Enum_StateDeTu.TAN_CONG) ? _spriteOn : _spriteOff;

        btnBaove.image.sprite = (_currentState == Enum_StateDeTu.BAO_VE) ? _spriteOn : _spriteOff;

        // These three buttons are checked with Unity's object truth test, so they may be left
        // unassigned; attack and defend are used without a check.
        if (btnDitheo)
        {
            btnDitheo.image.sprite = (_currentState == Enum_StateDeTu.DI_THEO) ? _spriteOn : _spriteOff;
        }

        if (btnVenha)
        {
            btnVenha.image.sprite = (_currentState == Enum_StateDeTu.VE_NHA) ? _spriteOn : _spriteOff;
        }

        if (btnHopthe)
        {
            btnHopthe.image.sprite = (_currentState == Enum_StateDeTu.HOP_THE) ? _spriteOn : _spriteOff;
        }
    }

    /// <summary>
    /// Clears the sprite and sets the color tint: white and greys when not selected, greens when
    /// selected.
    /// </summary>
    private void SetButtonSprite(Button btn, bool selected)
    {
        ColorBlock colors = btn.colors;

        Image img = btn.image;

        if (!selected)
        {
            img.sprite = null;
            colors.normalColor = Color.white;
            colors.highlightedColor = new Color(0.9f, 0.9f, 0.9f, 1f); // nhạt hơn nếu hover
            colors.pressedColor = new Color(0.8f, 0.8f, 0.8f, 1f);     // khi click
            colors.selectedColor = new Color(0.9f, 0.9f, 0.9f, 1f);
            colors.disabledColor = new Color(0.4f, 0.4f, 0.4f, 0.5f);

            btn.colors = colors;
        }
        else
        {
            img.sprite = null;
            colors.normalColor = Color.green;
            colors.highlightedColor = new Color(0f, 0.8f, 0f, 1f); 
            colors.pressedColor = new Color(0f, 0.6f, 0f, 1f);     
            colors.selectedColor = new Color(0f, 0.8f, 0f, 1f); 
            colors.disabledColor = new Color(0f, 0.4f, 0f, 0.5f);
            btn.colors = colors;
        }
    }

    // === Helper: set & refresh ===
    private void SetStateAndRefresh(Enum_StateDeTu state)
    {
        _currentState = state;
        RefreshModeButtons();
    }
    // === Button handlers ===
    private void Onclick_SetUeThoAtk()
    {
        _currentState = Enum_StateDeTu.TAN_CONG;
        // Changes the state on the stored data object, so anything that shares that object sees
        // the new mode.
        if (currentDetuData != null) currentDetuData.state = (int)Enum_StateDeTu.TAN_CONG;
        // Recomputes stats for the new mode and refreshes the buttons.
        SetupDataUeTho();
        AudioManager.PlayEventSound_Static(19);
    }

    private void Onclick_SetUeThoDef()
    {
        _currentState = Enum_StateDeTu.BAO_VE;
        if (currentDetuData != null) currentDetuData.state = (int)Enum_StateDeTu.BAO_VE;
        SetupDataUeTho();
        AudioManager.PlayEventSound_Static(19);
    }

    private void Onclick_SetUeThoFollow()
    {
        _currentState = Enum_StateDeTu.DI_THEO;
        if (currentDetuData != null) currentDetuData.state = (int)Enum_StateDeTu.DI_THEO;
        SetupDataUeTho();
        AudioManager.PlayEventSound_Static(19);
    }

    private void Onclick_SetUeThoHopThe()
    {
        _currentState = Enum_StateDeTu.HOP_THE;
        if (currentDetuData != null) currentDetuData.state = (int)Enum_StateDeTu.HOP_THE;
        SetupDataUeTho();
        AudioManager.PlayEventSound_Static(19);
    }

    private void Onclick_SetUeThoVeNha()
    {
        _currentState = Enum_StateDeTu.VE_NHA;
        if (currentDetuData != null) currentDetuData.state = (int)Enum_StateDeTu.VE_NHA;
        SetupDataUeTho();
        AudioManager.PlayEventSound_Static(19);
    }
}
