/*
 * Runs a two-step password reset. Step 1 takes an email and asks AccountHandle to send an OTP; on
 * success, step 2 takes the OTP and the new password typed twice and asks AccountHandle to reset
 * it. Each request registers its result callback on AccountHandle before calling, and disables its
 * button until that callback runs. The callback shows a success string, or a message built from
 * the error code in the response. After a successful reset the panel returns to step 1 and, two
 * seconds later, hands over to the login panel.
 */
using Newtonsoft.Json;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ForgotPass : MonoBehaviour
{
    [Header("Bước 1 - Nhập Email")] [SerializeField]
    private GameObject panelStep1;

    [SerializeField] private TMP_InputField if_Email;
    [SerializeField] private Button btnSendOtp;

    [Header("Bước 2 - Nhập OTP & Mật khẩu mới")] [SerializeField]
    private GameObject panelStep2;

    [SerializeField] private TMP_InputField if_Otp;
    [SerializeField] private TMP_InputField if_NewPass;
    [SerializeField] private TMP_InputField if_ConfirmPass;
    [SerializeField] private Button btnConfirm;
    [SerializeField] private Button btnResendOtp;

    [Header("Điều hướng")] [SerializeField]
    private Button btnHome;

    [SerializeField] private Button btnActivePanelLogin;
    [SerializeField] private Button btnActivePanelRegister;

    /// <summary>
    /// Set only when the OTP request is sent; step 2 sends this value rather than the email field,
    /// which ShowStep1 clears.
    /// </summary>
    private string _pendingEmail;

    private void OnEnable()
    {
        // Runs on each enable, so reopening the panel always starts at step 1 with an empty email
        // field.
        ShowStep1();
    }

    private void Start()
    {
        Debug.LogError("VERSION ---> XX-A1");
        ShowStep1();

        if_Email.characterLimit = 100;
        // The OTP field takes at most 6 characters and each password field at most 15.
        if_Otp.characterLimit = 6;
        if_NewPass.characterLimit = 15;
        if_ConfirmPass.characterLimit = 15;

        // Listeners are added once here, not on enable, so showing the panel again does not stack
        // handlers.
        btnSendOtp.onClick.AddListener(OnClickSendOtp);
        btnConfirm.onClick.AddListener(OnClickConfirm);

        btnHome.onClick.AddListener(() =>
        {
            StartMenuManager.Instance.ActiveLoginPanel();
        });

        btnActivePanelLogin.onClick.AddListener(() => { StartMenuManager.Instance.ActiveLoginPanel(); });

        btnActivePanelRegister.onClick.AddListener(() => { StartMenuManager.Instance.ActiveRegisterPanel(); });
    }

    /// <summary>
    /// The panel's layout group lays out its steps only while enabled (StartMenuManager turns it
    /// off while the change-account panel is shown).
    /// </summary>
    public void EnableLayoutGroup()
    {
        GetComponent<LayoutGroup>().enabled = true;
    }

    public void DisableLayoutGroup()
    {
        GetComponent<LayoutGroup>().enabled = false;
    }

    private void ShowStep1()
    {
        panelStep1.SetActive(true);
        panelStep2.SetActive(false);
        if_Email.text = "";
        btnSendOtp.interactable = true;
    }

    #region Bước 1 - Gửi OTP

    private void OnClickSendOtp()
    {
        // Checks run in order and the first failure shows its notice and returns before any
        // request is made.
        if (string.IsNullOrEmpty(if_Email.text))
        {
            CanvasNotice.Instance.ShowTextNotice(StringConfig.MESS_EMAIL_EMPTY);
            return;
        }

        if (!MessageManager.Instance.EmailChecking(if_Email.text))
        {
            CanvasNotice.Instance.ShowTextNotice(StringConfig.MESS_EMAIL_INVALID);
            return;
        }

        btnSendOtp.interactable = false;
        _pendingEmail = if_Email.text;
        // The callback is registered before the request so the response is routed to this panel.
        AccountHandle.Instance.CallbackSendOtpForgotPass = OnSendOtpResult;
        AccountHandle.Instance.V1_SendOtp_ForgotPass(if_Email.text);
    }

    private void OnSendOtpResult(string response)
    {
        // Re-enabled whatever the outcome, so a failed send can be retried.
        btnSendOtp.interactable = true;
        if (ApiMessage.CheckAPIResponse(response))
        {
            CanvasNotice.Instance.ShowTextThongBao(StringConfig.MESS_OTP_FORGOT_SENDED);

            ShowStep2();
        }
        else
        {
            // On failure the response is read as a JsonError, and MessageManager.SetCodeError
            // turns its error.code into the text shown.
            var json = JsonConvert.DeserializeObject<JsonError>(response);
            CanvasNotice.Instance.ShowTextThongBao(MessageManager.Instance.SetCodeError(json.error.code));
        }
    }

    private void ShowStep2()
    {
        panelStep1.SetActive(false);
        panelStep2.SetActive(true);
    }

    #endregion

    #region Bước 2 - Xác nhận OTP & Đổi mật khẩu

    private void OnClickConfirm()
    {
        // Empty fields are reported first, then a mismatch, then the password rule, then the OTP
        // format. For example, mismatched passwords report MESS_PASS_NOTMATCH even when the OTP is
        // also malformed.
        if (string.IsNullOrEmpty(if_Otp.text))
        {
            CanvasNotice.Instance.ShowTextNotice(StringConfig.MESS_OTP_EMPTY);
            return;
        }

        if (string.IsNullOrEmpty(if_NewPass.text))
        {
            CanvasNotice.Instance.ShowTextNotice(StringConfig.MESS_PASS_EMPTY);
            return;
        }

        if (string.IsNullOrEmpty(if_ConfirmPass.text))
        {
            CanvasNotice.Instance.ShowTextNotice(StringConfig.MESS_PASSRE_EMPTY);
            return;
        }

        if (if_NewPass.text != if_ConfirmPass.text)
        {
            CanvasNotice.Instance.ShowTextNotice(StringConfig.MESS_PASS_NOTMATCH);
            return;
        }

        if (!MessageManager.Instance.PasswordChecking(if_NewPass.text))
        {
            CanvasNotice.Instance.ShowTextNotice(StringConfig.MESS_PASS_INVALID);
            return;
        }

        if (!MessageManager.Instance.OtpChecking(if_Otp.text))
        {
            CanvasNotice.Instance.ShowTextNotice(StringConfig.MESS_OTP_INVALID);
            return;
        }

        // Stays disabled until OnConfirmResult runs.
        btnConfirm.interactable = false;
        AccountHandle.Instance.CallbackResetPass = OnConfirmResult;
        AccountHandle.Instance.V1_ChangePass_ForgotPass(_pendingEmail, if_Otp.text, if_NewPass.text);
    }

    private void OnConfirmResult(string response)
    {
        btnConfirm.interactable = true;
        if (ApiMessage.CheckAPIResponse(response))
        {
            CanvasNotice.Instance.ShowTextThongBao(StringConfig.MESS_PASS_FORGOT_SUCCESS);
            // Calling OnEnable directly resets the panel to step 1 and clears the email field
            // while the success notice is shown.
            OnEnable();
            StartCoroutine(BackToLoginDelay());
        }
        else
        {
            var json = JsonConvert.DeserializeObject<JsonError>(response);
            CanvasNotice.Instance.ShowTextThongBao(MessageManager.Instance.SetCodeError(json.error.code));
        }
    }

    private System.Collections.IEnumerator BackToLoginDelay()
    {
        // Scaled time; if the panel is disabled during the wait, the coroutine stops and the
        // switch to login does not happen.
        yield return new WaitForSeconds(2f);
        StartMenuManager.Instance.ActiveLoginPanel();
    }

    #endregion
}
