/*
 * A popup for changing the level-2 password. Onclick_ChangeMk checks the current value, the new
 * value and the confirmation, and shows the message for the first failure. Otherwise it passes the
 * current and new values to GameManager.DoiMatKhauLv2 and closes. Closing returns to the account
 * popup via uiManager, which Init sets.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Networking;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Cysharp.Threading.Tasks;

public class PopupDoiMKLv2 : PopupBase
{
    [SerializeField] private TMP_InputField inputField_MK;
    [SerializeField] private TMP_InputField inputField_NewMk;
    [SerializeField] private TMP_InputField inputField_AcecpNewMk;
    [SerializeField] private Button btnDoiMk;
    [SerializeField] private Button btnClose;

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
        // inputField_MK holds the current level-2 password and is masked here.
        this.inputField_MK.contentType = TMP_InputField.ContentType.Password;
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

    public async void Onclick_ChangeMk()
    {
        string inputMk = inputField_MK.text;
        // The current value must be at least 6 characters long; null, empty and shorter values
        // stop here.
        if (string.IsNullOrEmpty(inputMk) || inputMk.Length < 6)
        {
            CanvasNotice.Instance.ShowTextThongBao("Mật khẩu mới phải tối thiểu 6 kí tự");
            return;
        }
        string inputNewMk = inputField_NewMk.text;
        string inputAcceptNewMk = inputField_AcecpNewMk.text;
        // The order matches the account password popup: the new value must differ, then meet the
        // length, then match the confirmation.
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
        if (inputNewMk != inputAcceptNewMk)
        {
            string msgStr = "Xác nhận mật khẩu sai";
            CanvasNotice.Instance.ShowTextThongBao(msgStr);
            return;
        }
        // The popup closes straight after this call; nothing here waits for or reads a result.
        GameManager.Instance.DoiMatKhauLv2(inputMk, inputNewMk);
        Debug.Log("jsonMsg.data chinh mk lv2: ");
        this.Close();
    }
}
