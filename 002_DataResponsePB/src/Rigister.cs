using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The sign-up screen: a new account's name and password (typed twice) under Login's rules, sent to
/// the game server as a login with "cm" "register"; the server's refusal comes back as
/// REGISTER_FAIL (GameSocketHandler.RegisterFail), a new account goes on as a login does.
/// </summary>
public class Rigister : MonoBehaviour {
	[SerializeField]
	private TMP_Text _txtStatus;

	[Header("Register")]
	[SerializeField]
	private TMP_InputField userReg;
	[SerializeField]
	private TMP_InputField passReg;
	[SerializeField]
	private TMP_InputField passReg2;
	[SerializeField]
	private Button btnReg;
	[SerializeField]
	private Button btnHome;
	[SerializeField]
	private Button btnActivePanelLogin;
	[SerializeField]
	private Button btnActivePanelForgotPass;

	[Header("Register Options")]
	[SerializeField]
	private Toggle checkSever2;
	[SerializeField]
	private int characterLimitUser;
	[SerializeField]
	private int characterLimitPass;

	[Header("Show Password")]
	[SerializeField]
	private Button _hidePass1;
	[SerializeField]
	private GameObject _imgShowPass1;
	/// <summary>
	/// Serialized, so the value set in the Inspector is the starting state of the first password
	/// field's visibility.
	/// </summary>
	[SerializeField]
	private bool _showPass1;
	[SerializeField]
	private Button _hidePass2;
	[SerializeField]
	private GameObject _imgShowPass2;
	[SerializeField]
	private bool _showPass2;

	private void Start()
	{
		userReg.characterLimit = characterLimitUser;
		passReg.characterLimit = characterLimitPass;
		passReg2.characterLimit = characterLimitPass;

		btnReg.onClick.AddListener(OnClickRegister);
		btnHome.onClick.AddListener(() => { StartMenuManager.Instance.ActiveLoginPanel(); });
		btnActivePanelLogin.onClick.AddListener(() => { StartMenuManager.Instance.ActiveLoginPanel(); });
		btnActivePanelForgotPass.onClick.AddListener(() => { StartMenuManager.Instance.ActiveForgotPassPanel(); });
	}

	private void OnClickRegister()
	{
		if (string.IsNullOrEmpty(userReg.text))
		{
			CanvasNotice.Instance.ShowTextNotice(StringConfig.MESS_LOG_EMPTY);
			return;
		}
		if (string.IsNullOrEmpty(passReg.text))
		{
			CanvasNotice.Instance.ShowTextNotice(StringConfig.MESS_PASS_EMPTY);
			return;
		}
		if (string.IsNullOrEmpty(passReg2.text))
		{
			CanvasNotice.Instance.ShowTextNotice(StringConfig.MESS_PASSRE_EMPTY);
			return;
		}
		if (!MessageManager.Instance.UsernameChecking(userReg.text))
		{
			CanvasNotice.Instance.ShowTextNotice(StringConfig.MESS_USER_INVALID);
			return;
		}
		if (passReg.text != passReg2.text)
		{
			CanvasNotice.Instance.ShowTextNotice(StringConfig.MESS_PASS_NOTMATCH);
			return;
		}
		if (!MessageManager.Instance.PasswordChecking(passReg.text))
		{
			CanvasNotice.Instance.ShowTextNotice(StringConfig.MESS_PASS_INVALID);
			return;
		}
		// The sources name no register request: it goes to the game server as the login request,
		// its command ("cm") "register" in place of "login".
		NetworkController.Instance.ChooseServerAndLogin(new Newtonsoft.Json.Linq.JObject
		{
			{ "cm", "register" },
			{ "platform", "android" },
			{ "clientVersion", 801 },
			{ "subDevice", SystemInfo.deviceType.ToString() },
			{ "userName", userReg.text },
			{ "password", passReg.text },
			{ "macAddr", SystemInfo.deviceUniqueIdentifier }
		});
	}
}

/// <summary>
/// Public fields are set in the Inspector; the class defines no methods.
/// </summary>
public class SelectLogin : MonoBehaviour {
	public Button btnClose;
	public Button btnChoiNgay;
	public Button btnFb;
	public Button btnDangKy;
	public Button btnDangNhap;
	public Button btnQuenPass;
	public Toggle toggleDieuKhoan;
}
