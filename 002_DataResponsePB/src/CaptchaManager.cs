/*
 * Drives a captcha panel that holds four captcha kinds as children of parent. Awake turns parent
 * on and hides every child. ShowRandomCaptcha then shows parent plus the one child chosen by
 * index, and subscribes CaptchaSuccess to that child's success event. On success the flag is set
 * and parent is closed. onConfim separately hands an entered code to the game server for checking.
 */
using UnityEngine;
using PeldeLia.VCaptcha;
using UnityEngine.UI;
using Cysharp.Threading.Tasks;

public class CaptchaManager : MonoBehaviour
{
    public Transform parent;
    public Button btnClose;
    // The question files of the math and reverse captchas ({"items":[{question, answer}]}).
    public TextAsset TextFileMath;
    public TextAsset TextFileReverse;

    private CaptchaCorrectImage _cacheCaptchaCorrectImage;
    private CaptchaSimpleCode _captchaSimpleCode;
    private CaptchaMath _captchaMath;
    private CaptchaReverse _captchaReverse;

    private bool success = false;
    /// <summary>
    /// Each of the four properties finds its component on first use and caches it; passing true
    /// lets GetComponentInChildren find inactive children, which matters because HideAllCaptchas
    /// leaves them all inactive.
    /// </summary>
    private CaptchaCorrectImage CaptchaCorrectImage
    {
        get
        {
            if (_cacheCaptchaCorrectImage == null)
            {
                _cacheCaptchaCorrectImage = parent.GetComponentInChildren<CaptchaCorrectImage>(true);
            }

            return _cacheCaptchaCorrectImage;
        }
    }

    private CaptchaSimpleCode CaptchaSimpleCode
    {
        get
        {
            if (_captchaSimpleCode == null)
            {
                _captchaSimpleCode = parent.GetComponentInChildren<CaptchaSimpleCode>(true);
            }

            return _captchaSimpleCode;
        }
    }

    private CaptchaMath CaptchaMath
    {
        get
        {
            if (_captchaMath == null)
            {
                _captchaMath = parent.GetComponentInChildren<CaptchaMath>(true);;
            }

            return _captchaMath;
        }
    }

    private CaptchaReverse CaptchaReverse
    {
        get
        {
            if (_captchaReverse == null)
            {
                _captchaReverse = parent.GetComponentInChildren<CaptchaReverse>(true);;
            }

            return _captchaReverse;
        }
    }

    private void Awake()
    {
        // Leaves parent active but every captcha child hidden until ShowRandomCaptcha picks one.
        parent.gameObject.SetActive(true);
        HideAllCaptchas();
    }

    private void HideAllCaptchas()
    {
        CaptchaCorrectImage.gameObject.SetActive(false);
        CaptchaSimpleCode.gameObject.SetActive(false);
        CaptchaMath.gameObject.SetActive(false);
        CaptchaReverse.gameObject.SetActive(false);
    }

    /// <summary>
    /// index 0 is the correct-image captcha, 1 simple code, 2 math and 3 reverse; any other index
    /// only shows the empty parent. value reaches Init for 0 and 1 and is ignored for 2 and 3.
    /// </summary>
    public void ShowRandomCaptcha(int index, string value)
    {
        Show(true);
        switch (index)
        {
            case 0:
                // Removing the handler before adding it keeps a single subscription, however often
                // this case runs, so one pass raises CaptchaSuccess once.
                CaptchaCorrectImage.OnCaptchaSuccess -= CaptchaSuccess;
                CaptchaCorrectImage.Init(this, value);
                CaptchaCorrectImage.gameObject.SetActive(true);
                CaptchaCorrectImage.OnCaptchaSuccess += CaptchaSuccess;
                break;
            case 1:
                CaptchaSimpleCode.OnCaptchaSuccess -= CaptchaSuccess;
                CaptchaSimpleCode.Init(this, value);
                CaptchaSimpleCode.gameObject.SetActive(true);
                CaptchaSimpleCode.OnCaptchaSuccess += CaptchaSuccess;
                break;
            case 2:
                CaptchaMath.OnCaptchaSuccess -= CaptchaSuccess;
                CaptchaMath.gameObject.SetActive(true);
                CaptchaMath.OnCaptchaSuccess += CaptchaSuccess;
                break;
            case 3:
                CaptchaReverse.OnCaptchaSuccess -= CaptchaSuccess;
                CaptchaReverse.gameObject.SetActive(true);
                CaptchaReverse.OnCaptchaSuccess += CaptchaSuccess;
                break;
        }
    }

    /// <summary>
    /// The value passed by the captcha is not used; any success just marks success and hides
    /// parent.
    /// </summary>
    public void CaptchaSuccess(string value)
    {
        success = true;
        CloseCaptcha();
    }

    /// <summary>
    /// Shows or hides the whole captcha parent.
    /// </summary>
    public void Show(bool show)
    {
        parent.gameObject.SetActive(show);
    }

    /// <summary>
    /// Sends the code the player entered to the game server for checking.
    /// </summary>
    public void onConfim(string code)
    {
        // Only sends the code; the server's answer is not handled in this class.
        NetworkManager.Instance.SendOut(new DataResponsePB.PBString { Value = code }, NetworkManager.GameServerTarget, CMDClient.CHECK_CAPTCHA);
    }

    public void CloseCaptcha()
    {
        parent.gameObject.SetActive(false);
    }

    /// <summary>
    /// Hides parent like CaptchaCorrect does after a pass, but leaves success unchanged.
    /// </summary>
    public void CloseByButton()
    {
        parent.gameObject.SetActive(false);
    }

    /// <summary>
    /// The captcha panel shakes each time this component is enabled before a success. Since success is
    /// never reset, there is no shake once any captcha has passed.
    /// </summary>
    void OnEnable()
    {
        if(!success)
        {
            DG.Tweening.ShortcutExtensions.DOShakeAnchorPos(parent.GetComponent<RectTransform>(), 0.25f);
        }
    }

    void OnDisable()
    {
    }
}
