/*
 * Runs a captcha panel on behalf of a CaptchaManager. Init links the manager, clears the error and
 * shows the code text. The confirm button hands the typed code to the manager's onConfim, and the
 * close button only hides the panel through Show(false). Both buttons go through the stored
 * manager, so Init must run before either is used.
 */
using UnityEngine;
using UnityEngine.UI;

public class CaptchaSimpleCode : MonoBehaviour
{
    private CaptchaManager _captchaManager;
    [SerializeField] public InputField inputField;
    [SerializeField] public Text codeText;
    [SerializeField] public RawImage imgCaptcha;
    [SerializeField] public Button btnConfirm;
    [SerializeField] public Text txtError;
    [SerializeField] public Button btnClose;

    /// <summary>
    /// Raised with the code when it is accepted.
    /// </summary>
    public event UnityEngine.Events.UnityAction<string> OnCaptchaSuccess;

    void Awake()
    {
        btnConfirm.onClick.AddListener(() => { Check(); });
        btnClose.onClick.AddListener(() => { Close(); });
    }

    public void Close()
    {
        _captchaManager.Show(false);
    }

    public void Check()
    {
        // An empty field keeps the panel open with an error and sends nothing; any other text,
        // even spaces, hides the panel and is passed on.
        if (inputField.text.Length <= 0)
        {
            ShowError("Bạn cần nhập mã xác thực");
            return;
        }

        _captchaManager.Show(false);
        _captchaManager.onConfim(inputField.text);
    }

    public void Init(CaptchaManager parent, string data)
    {
        txtError.text = "";
        _captchaManager = parent;

        // Empty data shows the error but does not stop Init; the code text is still set.
        if (data.Length <= 0)
        {
            ShowError("Không thể tải dữ liệu. Bạn vui lòng thử lại");
        }

        codeText.text = data;

        var imageBytes = System.Convert.FromBase64String("");
        var tex = new Texture2D(2, 2);
        tex.LoadImage(imageBytes);
        imgCaptcha.texture = tex;
    }

    private void ShowError(string msg)
    {
        txtError.text = $"<color='red'>{msg}</color>";
    }
}
