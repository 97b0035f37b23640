using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Networking;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Cysharp.Threading.Tasks;

/// <summary>
/// Popup for changing the account password; the second-level password must be supplied alongside
/// the old one before the request is sent.
/// </summary>
public class PopupDoiMk : PopupBase
{
    public Button btnClose;
    [SerializeField] private TMP_InputField inputField_MkLv2;
    [SerializeField] private TMP_InputField inputField_MK;
    [SerializeField] private TMP_InputField inputField_NewMk;
    [SerializeField] private TMP_InputField inputField_AcecpNewMk;
    [SerializeField] private Button btnDoiMk;

    /// <summary>
    /// Closing returns to the auth popup rather than just hiding, so both cancel and a successful
    /// change land there.
    /// </summary>
    public override void Close()
    {
        Debug.Log("x ✒️ close popup login 2");
        GameManager.Instance.ShowPopupAuth();
        this.Hide();
    }

    public override void Dispose()
    {

    }
    public override void Init(UiManager _uiManager)
    {
        _canvasPopup = GameManager.Instance.Canvas;
        uiManager = _uiManager;
        this.gameObject.SetActive(false);
        this.btnClose.onClick.AddListener(() =>
        {
            this.Close();
        });
        // Only the second-level field is forced to password mode here; the other fields keep
        // whatever content type the prefab sets.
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
    /// Checks run in a fixed order and stop at the first failure, so only one message box shows per
    /// click.
    /// </summary>
    public async void Onclick_ChangeMk()
    {
        string inputMkLv2 = inputField_MkLv2.text;
        string inputMk = inputField_MK.text;
        if (string.IsNullOrEmpty(inputMkLv2) || inputMkLv2.Length < 6)
        {
            var msg =  MsgBox.Create();
            msg.SetMessage("Mật khẩu cấp 2 phải tối thiểu 6 kí tự");
            msg.isShow = true;
            return;
        }
        if (string.IsNullOrEmpty(inputMk) || inputMk.Length < 6)
        {
            var msg =  MsgBox.Create();
            msg.SetMessage("Mật khẩu cũ phải tối thiểu 6 kí tự");
            msg.isShow = true;
            return;
        }
        string inputNewMk = inputField_NewMk.text;
        string inputAcceptNewMk = inputField_AcecpNewMk.text;
        // This comparison runs before the length check, so an empty old and new password would
        // never reach it: the old one was already rejected above.
        if (inputNewMk == inputMk)
        {
            var msg =  MsgBox.Create();
            msg.SetMessage("Mật khẩu mới phải khác mật khẩu cũ");
            msg.isShow = true;
            return;
        }
        if (string.IsNullOrEmpty(inputNewMk) || inputNewMk.Length < 6)
        {
            var msg =  MsgBox.Create();
            msg.SetMessage("Mật khẩu mới phải tối thiểu 6 kí tự");
            msg.isShow = true;
            return;
        }
        // Matching the confirmation here is a client-side check; the confirmation is still sent so
        // the server can repeat it.
        if (inputNewMk != inputAcceptNewMk)
        {
            string msgStr = "Xác nhận mật khẩu sai";
            var msgShow = MsgBox.Create();
            msgShow.SetMessage(msgStr);
            msgShow.isShow = true;
            return;
        }
        var obj = new
        {
            Token = PlayerInfo.MyAccountInfo.Token,
            AccountId = PlayerInfo.MyAccountInfo.UserId,
            PasswordLv2 = inputMkLv2,
            OldPassword = inputMk,
            NewPassword = inputNewMk,
            ConfirmNewPassword = inputAcceptNewMk
        };
        // The endpoint depends on RestCheat.IsPlatformBase(): the "small" base with the MG path
        // when false, the api base with the Admin path when true.
        MessageSend messageSend = new MessageSend(!RestCheat.IsPlatformBase() ? NetWorkProtocol.WEB.small + "MG/EditPassword" : NetWorkProtocol.WEB.api + "Admin/EditPassword", true, obj, true);
        Talnetix.MessageClient resMessCodes = await NetworkManager.RequestAPI(messageSend);
        // On error the popup stays open with the inputs intact so the user can retry.
        if (resMessCodes.HasError())
        {
            CommonUI.ShowMsg(resMessCodes.DebugMessage(), resMessCodes.mess, "OK");
        }
        else
        {
            Debug.Log("jsonMsg.data chinh mk: ");
            this.Close();
        }
    }
}
