/*
 * Validates the typed username and password, locks the form, and hands off to
 * StartMenuManager.JoinGame. Failure comes back through LoginFail, which unlocks the form and maps
 * the server's error code to a notice. Other code reads the typed credentials and the
 * remember-account state through userName, password and isRemmember. AutoLogin fills the fields
 * and takes the same path as a click. A separate button toggles whether the password is shown as
 * plain text.
 */
using System.Collections;
using TMPro;
using JalnoVia.DesignPattern;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Login : MonoBehaviour
{
    [Header("Login")] [SerializeField] private TMP_InputField userLogin;
    [SerializeField] private TMP_InputField passLogin;
    [SerializeField] private Button btnLogin;

    [SerializeField] private Button btnForgotPass;
    [SerializeField] private Button btnActivePanelRigister;
    [SerializeField] private Button btnHome;

    /// <summary>
    /// Applied to the input fields in Start; for TMP_InputField a limit of 0 means no limit.
    /// </summary>
    [SerializeField] private int characterLimitUser;
    [SerializeField] private int characterLimitPass;

    [SerializeField] private Button _hidePass;
    [SerializeField] private GameObject _imgShowPass;
    /// <summary>
    /// Only read when _hidePass is clicked, so until then the password field keeps its own content
    /// type.
    /// </summary>
    [SerializeField] private bool _showPass;
    
    [SerializeField] private Toggle _toggleSaveAccount;
    private bool _isSaveAccount;

    private void OnEnable()
    {
        // Click handlers are added here rather than in Start, so they pair with the removal in
        // OnDisable.
        btnLogin.onClick.AddListener(OnClickLogin);
        
        btnHome.onClick.AddListener(OnClickHomepage);
        
        btnActivePanelRigister.onClick.AddListener(delegate { StartMenuManager.Instance.ActiveRegisterPanel(); });
        btnForgotPass.onClick.AddListener(delegate { StartMenuManager.Instance.ActiveForgotPassPanel();; });
    }

    private void OnDisable()
    {
        // Listeners are added on each enable and removed on disable, so the buttons keep one
        // handler each however often the panel is shown.
        btnHome.onClick.RemoveAllListeners();
        btnActivePanelRigister.onClick.RemoveAllListeners();
        btnLogin.onClick.RemoveAllListeners();
        btnForgotPass.onClick.RemoveAllListeners();
    }

    private void Start()
    {
        _hidePass.onClick.AddListener(() =>
        {
            // Each click flips the flag and applies it at once.
            _showPass = !_showPass;
            ShowPass();
        });
        
        
        userLogin.characterLimit = characterLimitUser;
        passLogin.characterLimit = characterLimitPass;
    }

    private void ShowPass()
    {
        // Standard shows the typed characters and Password masks them; the eye image is visible
        // while the text is shown.
        passLogin.contentType = _showPass ? TMP_InputField.ContentType.Standard : TMP_InputField.ContentType.Password;
        _imgShowPass.SetActive(_showPass);
        passLogin.textComponent.font = passLogin.placeholder.GetComponent<TextMeshProUGUI>().font;
    }

    #region Send request

    public void OnClickLogin()
    {
        // Empty checks come before format checks, and the first failure shows its notice and
        // returns without locking the form.
        if (string.IsNullOrEmpty(userLogin.text))
        {
            CanvasNotice.Instance.ShowTextNotice(StringConfig.MESS_LOG_EMPTY);
            return;
        }

        if (string.IsNullOrEmpty(passLogin.text))
        {
            CanvasNotice.Instance.ShowTextNotice(StringConfig.MESS_PASS_EMPTY);
            return;
        }

        if (!MessageManager.Instance.UsernameChecking(userLogin.text))
        {
            CanvasNotice.Instance.ShowTextNotice(StringConfig.MESS_USER_INVALID);
            return;
        }

        if (!MessageManager.Instance.PasswordChecking(passLogin.text))
        {
            CanvasNotice.Instance.ShowTextNotice(StringConfig.MESS_PASS_INVALID);
            return;
        }

        // Besides turning off the buttons, DeactiveInput drops focus from both fields and makes
        // them read-only, so they cannot change during the request.
        DeactiveInput();

        // Only LoginFail (from GameSocketHandler.LoginFail) unlocks the inputs, so a result that
        // never reaches it leaves them locked. The login goes to the game server once a server is
        // chosen from the list.
        StartMenuManager.Instance.JoinGame();
    }

    public void LoginFail(string msg)
    {
        // ActiveInput re-enables the fields, and TurnOnBtn the buttons turned off in DeactiveInput.
        ActiveInput();
        // Zero delay, so the buttons come back through the coroutine rather than inside this call.
        StartCoroutine(TurnOnBtn(0f));
        // msg is a server error code: the listed codes get fixed messages, with two codes sharing
        // the lock message, and any other code goes through MessageManager.SetCodeError.
        switch (msg)
        {
            //AC_WRONG_PASSWORD
            case "PLAY_AC_012":
                CanvasNotice.Instance.ShowTextThongBao(StringConfig.MESS_PASS_INVALID1);
                break;
            //AC_NOT_FOUND
            case "PLAY_AC_011":
                CanvasNotice.Instance.ShowTextThongBao(StringConfig.MESS_ACC_NOTFOUND);
                break;
            //AC_LOCK
            case "PLAY_AC_024":
            case "PLAY_AC_008":
                CanvasNotice.Instance.ShowTextThongBao(StringConfig.MESS_LOCK);
                break;
            default:
                CanvasNotice.Instance.ShowTextThongBao(MessageManager.Instance.SetCodeError(msg));
                break;
        }
    }

    #endregion

    #region Local Process UI

    private void DeactiveInput()
    {
        btnHome.interactable = false;
        btnActivePanelRigister.interactable = false;
        btnForgotPass.interactable = false;
        btnLogin.interactable = false;

        userLogin.interactable = false;
        userLogin.DeactivateInputField();
        userLogin.readOnly = true;
        passLogin.interactable = false;
        passLogin.DeactivateInputField();
        passLogin.readOnly = true;
    }

    /// <summary>
    /// Undoes the button half of DeactiveInput after time seconds; ActiveInput undoes the field
    /// half.
    /// </summary>
    private IEnumerator TurnOnBtn(float time)
    {
        yield return new WaitForSeconds(time);
        btnHome.interactable = true;
        btnActivePanelRigister.interactable = true;
        btnForgotPass.interactable = true;
        btnLogin.interactable = true;
    }

    private void ActiveInput()
    {
        userLogin.interactable = true;
        userLogin.readOnly = false;
        passLogin.interactable = true;
        passLogin.readOnly = false;
    }

    private void OnClickHomepage()
    {
    }

    #endregion


    #region Update on Input changed

    /// <summary>
    /// Clears both fields and adds end-of-edit validators. Listeners are added, not replaced, so
    /// each call attaches another pair.
    /// </summary>
    public void CleanInput()
    {
        userLogin.text = "";
        passLogin.text = "";

        userLogin.onEndEdit.AddListener((text) =>
        {
            if (string.IsNullOrEmpty(text))
            {
                CanvasNotice.Instance.ShowTextNotice(StringConfig.MESS_LOG_EMPTY);
                return;
            }

            if (!MessageManager.Instance.UsernameChecking(text))
            {
                CanvasNotice.Instance.ShowTextNotice(StringConfig.MESS_USER_INVALID);
                return;
            }
        });

        passLogin.onEndEdit.AddListener((text) =>
        {
            // An empty password ends editing silently, unlike an empty username, which shows a
            // notice.
            if (string.IsNullOrEmpty(text)) return;
            if (!MessageManager.Instance.PasswordChecking(text))
            {
                CanvasNotice.Instance.ShowTextNotice(StringConfig.MESS_PASS_INVALID);
                return;
            }
        });
    }
    #endregion


    #region Checkbox

    /// <summary>
    /// Read by other code that saves or sends the account; these return the live field text, not a
    /// copy taken at login.
    /// </summary>
    public string userName => userLogin.text;

    public string password => passLogin.text;

    public bool isRemmember => _isSaveAccount;

    /// <summary>
    /// Logs in with the saved account, as if typed in and sent. It is sent on the next frame, once
    /// StartMenuManager.Start has restored the last server the login goes to.
    /// </summary>
    public void AutoLogin(string user, string pass)
    {
        userLogin.text = user;
        passLogin.text = pass;
        UnityMainThreadDispatcher.Instance().Enqueue(OnClickLogin);
    }

    /// <summary>
    /// Wired to the toggle's value change so _isSaveAccount follows the checkbox.
    /// </summary>
    public void ToggleValueChanged()
    {
        _isSaveAccount = _toggleSaveAccount.isOn;
    }
    #endregion

}
