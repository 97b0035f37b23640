/*
 * A popup for changing the account password that also asks for the level-2 password.
 * Onclick_ChangeMk validates the fields in a fixed order and shows the message for the first
 * failure. Otherwise it hands the old and new passwords to GameManager.DoiMatKhau and closes.
 * Closing always returns to the account popup through uiManager, so Init must have set uiManager
 * before Close runs.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Networking;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Cysharp.Threading.Tasks;

public class PopupDoiMk : PopupBase
{
    public Button btnClose;
    [SerializeField] private TMP_InputField inputField_MkLv2;
    [SerializeField] private TMP_InputField inputField_MK;
    [SerializeField] private TMP_InputField inputField_NewMk;
    [SerializeField] private TMP_InputField inputField_AcecpNewMk;
    [SerializeField] private Button btnDoiMk;

    public override void Close()
    {
        Debug.Log("x ✒️ close popup login 2");
        uiManager.ShowPopupTaiKhoan();
        base.Close();
    }

    public override void Dispose()
    {

    }
    public override void Init(UiManager _uiManager)
    {
        uiManager = _uiManager;
        this.gameObject.SetActive(false);
        this.btnClose.onClick.AddListener(() =>
        {
            this.Close();
        });
        // Only the level-2 field is masked here; the other fields keep whatever content type the
        // scene gives them.
        this.inputField_MkLv2.contentType = TMP_InputField.ContentType.Password;
        this.btnDoiMk.onClick.AddListener(() =>
        {
            this.Onclick_ChangeMk();
        });
    }

    public override void Show()
    {
        this.gameObject.SetActive(true);
        Debug.Log("X ✒️ Show popupNhapaMKLv2 !!!!!");
    }

    /// <summary>
    /// Checks run in this order: level-2 length, old length, new differs from old, new length,
    /// confirmation match. Each failure shows one notice and returns without sending anything.
    /// </summary>
    public async void Onclick_ChangeMk()
    {
        string inputMkLv2 = inputField_MkLv2.text;
        string inputMk = inputField_MK.text;
        // The level-2 password is checked for length only and is not passed to DoiMatKhau.
        if (string.IsNullOrEmpty(inputMkLv2) || inputMkLv2.Length < 6)
        {
            CanvasNotice.Instance.ShowTextThongBao("Mật khẩu cấp 2 phải tối thiểu 6 kí tự");
            return;
        }
        if (string.IsNullOrEmpty(inputMk) || inputMk.Length < 6)
        {
            CanvasNotice.Instance.ShowTextThongBao("Mật khẩu cũ phải tối thiểu 6 kí tự");
            return;
        }
        string inputNewMk = inputField_NewMk.text;
        string inputAcceptNewMk = inputField_AcecpNewMk.text;
        // The comparison is exact and case-sensitive, so "Abcdef" counts as different from
        // "abcdef".
        if (inputNewMk == inputMk)
        {
            CanvasNotice.Instance.ShowTextThongBao("Mật khẩu mới phải khác mật khẩu cũ");
            return;
        }
        if (string.IsNullOrEmpty(inputNewMk) || inputNewMk.Length < 6)
        {
            CanvasNotice.Instance.ShowTextThongBao("Mật khẩu mới phải tối thiểu 6 kí tự");
            return;
        }
        // Matching the confirmation is a client-side check only.
        if (inputNewMk != inputAcceptNewMk)
        {
            string msgStr = "Xác nhận mật khẩu sai";
            CanvasNotice.Instance.ShowTextThongBao(msgStr);
            return;
        }
        // The popup closes straight after this call; nothing here waits for or reads a result.
        GameManager.Instance.DoiMatKhau(inputMk, inputNewMk);
        Debug.Log("jsonMsg.data chinh mk: ");
        this.Close();
    }
}
