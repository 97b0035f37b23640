/*
 * Runs the login scene: on start it either logs in again from values saved in PlayerPrefs or shows
 * the login panel, and it switches which panel is visible (login, register, forgot password,
 * server list, character creation). Login requests are JSON objects with the same fields, handed
 * to NetworkController.ChooseServerAndLogin; the server comes either from a chosen ServerInfo or
 * from a saved string. Saved credentials and the last server sit under keys made by GetMd5Hash
 * from fixed names, so Start, SaveAccount, StopAutoLogin and WaitClearCache must hash the same
 * names to find each other's values. _serverInfo and checkSellectSever carry the chosen server
 * between Start, SellectServer, JoinGame and SaveAccount.
 */
using System;
using System.Collections;
using System.Text;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using JalnoVia.DesignPattern;

public partial class StartMenuManager : Singleton<StartMenuManager>
{
	/// <summary>
	/// Decides how the scene opens. A saved account id means a repeat login; with no saved id, the
	/// login panel is shown empty.
	/// </summary>
	private void Start()
	{
		if (PlayerPrefs.HasKey("account_id"))
		{
			Debug.LogError("AutoLogin");
			// When dataRequire is "changeAccount", the saved id is sent straight to the server.
			// Otherwise AutoLogin replays the saved user name and password.
			if (this.dataRequire == "changeAccount")
			{
				int @int = PlayerPrefs.GetInt("account_id");
				NetworkController.Instance.SetAccountId(@int);
				NetworkController.Instance.SendAccessGameNew(@int, 0UL);
			}
			else
			{
				this.AutoLogin();
			}
			// The id is removed after it is read, so it drives only this one start; SaveAccount
			// writes it again after the next successful login.
			PlayerPrefs.DeleteKey("account_id");
			this.dataUserName = "changeAccount";
		}
		else
		{
			this.panelLogin.gameObject.SetActive(true);
			this.panelLogin.CleanInput();
		}
		// Runs before the server check below, so login data it clears is already gone when that
		// check reads the keys.
		this.StopAutoLogin();
		// All three hashed keys must exist to restore the last server; if any is missing, the
		// server button shows its default text and JoinGame opens the server list instead.
		if (PlayerPrefs.HasKey(this.GetMd5Hash("IdUserName")) && PlayerPrefs.HasKey(this.GetMd5Hash("pass")) && PlayerPrefs.HasKey(this.GetMd5Hash("lastServer")))
		{
			this.checkSellectSever = true;
			string key = this.GetMd5Hash("lastServer");
			this._serverInfo = global::Newtonsoft.Json.JsonConvert.DeserializeObject<ServerInfo>(PlayerPrefs.GetString(key));
			this.SetServerName(this._serverInfo);
			return;
		}
		this.checkSellectSever = false;
		this.SetServerName(null);
	}

	public void SetDataUserNameLogin(string userName)
	{
		this.dataUserName = userName;
	}

	public string GetMD5UserName()
	{
		return this.GetMd5Hash("IdUserName");
	}

	public string GetPasswordMD5()
	{
		return this.GetMd5Hash("pass");
	}

	/// <summary>
	/// Hashes the UTF-8 bytes of input and writes each of the 16 bytes as two upper-case hex
	/// digits, giving a 32-character string. The same input always gives the same string, so it can
	/// serve as a stable PlayerPrefs key.
	/// </summary>
	private string GetMd5Hash(string input)
	{
		string text;
		using (global::System.Security.Cryptography.MD5 md = global::System.Security.Cryptography.MD5.Create())
		{
			byte[] bytes = Encoding.UTF8.GetBytes(input);
			byte[] array = md.ComputeHash(bytes);
			StringBuilder stringBuilder = new StringBuilder();
			for (int i = 0; i < array.Length; i++)
			{
				stringBuilder.Append(array[i].ToString("X2"));
			}
			text = stringBuilder.ToString();
		}
		return text;
	}

	/// <summary>
	/// Reads the saved user name and password under their hashed keys. Only when both are non-empty
	/// does it pass them to the login panel; otherwise it just shows the panel.
	/// </summary>
	private void AutoLogin()
	{
		string @string = PlayerPrefs.GetString(this.GetMd5Hash("IdUserName"));
		string string2 = PlayerPrefs.GetString(this.GetMd5Hash("pass"));
		if (!string.IsNullOrEmpty(@string) && !string.IsNullOrEmpty(string2))
		{
			this.panelLogin.AutoLogin(@string, string2);
			return;
		}
		this.panelLogin.gameObject.SetActive(true);
	}

	/// <summary>
	/// The join button and the other scene buttons get their listeners here only when
	/// "lastJoinServer" is saved; SetButtons is not called from anywhere else in this class.
	/// </summary>
	private void OnEnable()
	{
		if (PlayerPrefs.HasKey("lastJoinServer"))
		{
			this.btnJoinGame.gameObject.SetActive(true);
			this.btnJoinGame.gameObject.GetComponent<Button>().onClick.AddListener(delegate
			{
				this.JoinLogin();
			});
			this.SetButtons();
		}
	}

	/// <summary>
	/// Clears the join button's listeners, including the ones added in OnEnable and
	/// SetButtonJoinGame, when this object is destroyed.
	/// </summary>
	private void OnDestroy()
	{
		if (this.btnJoinGame != null)
		{
			Button component = this.btnJoinGame.gameObject.GetComponent<Button>();
			if (component != null)
			{
				component.onClick.RemoveAllListeners();
			}
		}
	}

	/// <summary>
	/// name is either "-1" or a 1-based position in the server list: "3" shows listServer[2]'s
	/// name. Each call adds one more ConnectServerSuccess listener to the button.
	/// </summary>
	public void SetButtonJoinGame(string name)
	{
		this.btnJoinGame.GetComponent<Button>().onClick.AddListener(delegate
		{
			this.ConnectServerSuccess();
		});
		Transform transform = this.btnJoinGame.transform.Find("Text (Legacy)");
		// For "-1" the button is turned off, shows a fixed text, and its label is moved 30 units
		// left of the button; the other branch puts the label back on the button.
		if (name == "-1")
		{
			this.btnJoinGame.enabled = false;
			transform.GetComponent<Text>().text = "Ngưng cung cấp dịch vụ";
			transform.position = new Vector3(this.btnJoinGame.transform.position.x - 30f, this.btnJoinGame.transform.position.y, this.btnJoinGame.transform.position.z);
		}
		else
		{
			this.btnJoinGame.enabled = true;
			transform.GetComponent<Text>().text = this.panelSelectServer.listServer[int.Parse(name) - 1].serverName;
			transform.position = new Vector3(this.btnJoinGame.transform.position.x, this.btnJoinGame.transform.position.y, this.btnJoinGame.transform.position.z);
		}
		this.btnJoinGame.gameObject.SetActive(true);
	}

	/// <summary>
	/// Builds the server button's label. A null info means no server is chosen yet. A closed server
	/// replaces the label and makes the button non-interactable.
	/// </summary>
	public void SetServerName(ServerInfo info)
	{
		string text = string.Empty;
		bool interactable = true;
		if (info == null)
		{
			text = "Chọn\nmáy chủ";
		}
		else
		{
			// Ids with more than two digits show bare (id 123 gives "...\n\n123"); shorter ids get
			// a word before them (id 7 gives "...\n\nmáy chủ 7").
			if (info.id.ToString().Length > 2)
			{
				text = "\n" + info.serverName + "\n\n" + info.id;
			}
			else
			{
				text = "\n" + info.serverName + "\n\nmáy chủ " + info.id;
			}
			if (!info.IsOpen())
			{
				interactable = false;
				text = "Ngưng\ncung cấp\ndịch vụ";
			}
		}
		this.txtServer.text = text;
		this.btnServer.interactable = interactable;
	}

	/// <summary>
	/// Forgets the saved login when the stored day and today's day of the month are 30 or more
	/// apart: stored 1, today 31 gives |31 - 1| = 30, so the account id, hashed user name, hashed
	/// password and last join server are all deleted.
	/// </summary>
	private void StopAutoLogin()
	{
		if (PlayerPrefs.HasKey("TimeActionPlayGame"))
		{
			int key = this.GetMd5Hash("TimeActionPlayGame").GetHashCode();
			float @float = PlayerPrefs.GetFloat(key.ToString());
			if (Mathf.Abs((float)DateTime.Now.Day - @float) >= 30f)
			{
				PlayerPrefs.DeleteKey("account_id");
				PlayerPrefs.DeleteKey(this.GetMd5Hash("IdUserName"));
				PlayerPrefs.DeleteKey(this.GetMd5Hash("pass"));
				PlayerPrefs.DeleteKey("lastJoinServer");
			}
		}
	}

	public void JoinLogin()
	{
		this.panelLogin.OnClickLogin();
		this.btnJoinGame.gameObject.SetActive(false);
	}

	/// <summary>
	/// Checks the login panel's input before sending: empty user name or password, or a password
	/// shorter than 6 characters ("abc12" has 5), shows a notice and sends nothing.
	/// </summary>
	public void ConnectLogin()
	{
		string userName = this.panelLogin.userName;
		string text = this.panelLogin.password;
		bool isRemmember = this.panelLogin.isRemmember;
		// The server value is read from the plain key "lastServer", not from the hashed key that
		// Start and SaveAccount use.
		string lastServer = PlayerPrefs.GetString("lastServer");
		if (userName.Length <= 0 || text.Length <= 0)
		{
			CanvasNotice.Instance.ShowTextNotice("Tài khoản hoặc Mật khẩu trống!");
			return;
		}
		if (text.Length < 6)
		{
			CanvasNotice.Instance.ShowTextNotice("Mật khẩu+phải có ít nhất 6 kí tự!");
			return;
		}
		global::Newtonsoft.Json.Linq.JObject jobject = new global::Newtonsoft.Json.Linq.JObject();
		jobject["cm"] = "login";
		jobject["platform"] = "android";
		jobject["clientVersion"] = 801;
		jobject["subDevice"] = SystemInfo.deviceType.ToString();
		jobject["userName"] = userName;
		jobject["password"] = text;
		jobject["rememPass"] = isRemmember;
		jobject["server"] = lastServer;
		jobject["macAddr"] = SystemInfo.deviceUniqueIdentifier;
		NetworkController.Instance.ChooseServerAndLogin(jobject);
	}

	/// <summary>
	/// Stores the chosen server and marks one as chosen before building the request, so SaveAccount
	/// and JoinGame see it even if the login later fails. Unlike ConnectLogin, it does not check
	/// the input.
	/// </summary>
	public void SellectServer(ServerInfo serverInfo)
	{
		this._serverInfo = serverInfo;
		string userName = this.panelLogin.userName;
		string text = this.panelLogin.password;
		bool isRemmember = this.panelLogin.isRemmember;
		this.checkSellectSever = true;
		global::Newtonsoft.Json.Linq.JObject jobject = new global::Newtonsoft.Json.Linq.JObject();
		jobject["cm"] = "login";
		jobject["platform"] = "android";
		jobject["clientVersion"] = 801;
		jobject["subDevice"] = SystemInfo.deviceType.ToString();
		jobject["userName"] = userName;
		jobject["password"] = text;
		jobject["rememPass"] = isRemmember;
		jobject["server"] = serverInfo.id;
		jobject["macAddr"] = SystemInfo.deviceUniqueIdentifier;
		NetworkController.Instance.ChooseServerAndLogin(jobject);
	}

	/// <summary>
	/// Sends the same request as ConnectLogin with no input checks, using the plain "lastServer"
	/// value as the server.
	/// </summary>
	public void ConnectServerSuccess()
	{
		NetworkController.Instance.ChooseServerAndLogin(new global::Newtonsoft.Json.Linq.JObject
		{
			{
				"cm",
				"login"
			},
			{
				"platform",
				"android"
			},
			{
				"clientVersion",
				801
			},
			{
				"subDevice",
				SystemInfo.deviceType.ToString()
			},
			{
				"userName",
				this.panelLogin.userName
			},
			{
				"password",
				this.panelLogin.password
			},
			{
				"rememPass",
				this.panelLogin.isRemmember
			},
			{
				"server",
				PlayerPrefs.GetString("lastServer")
			},
			{
				"macAddr",
				SystemInfo.deviceUniqueIdentifier
			}
		});
	}

	public void ActiceButtonJoinGame()
	{
		base.StartCoroutine(this.DelayButton());
	}

	public void ActiveButtonObj()
	{
		DOTweenModuleUI.DOShakeAnchorPos(this.Buttons.GetComponent<RectTransform>(), 0.5f, new Vector3(0f, 50f));
	}

	/// <summary>
	/// Without a chosen server it only opens the server list; with one, it checks the input the
	/// same way as ConnectLogin before logging in.
	/// </summary>
	public void JoinGame()
	{
		if (!this.checkSellectSever)
		{
			this.panelSelectServer.ShowListSever();
		}
		else
		{
			string userName = this.panelLogin.userName;
			string text = this.panelLogin.password;
			bool isRemmember = this.panelLogin.isRemmember;
			this.checkSellectSever = true;
			if (userName.Length <= 0 || text.Length <= 0)
			{
				CanvasNotice.Instance.ShowTextNotice("Tài khoản hoặc Mật khẩu trống!");
				return;
			}
			if (text.Length < 6)
			{
				CanvasNotice.Instance.ShowTextNotice("Mật khẩu+phải có ít nhất 6 kí tự!");
				return;
			}
			// The server was chosen before (the last one, restored in Start): log in to it.
			this.SellectServer(this._serverInfo);
		}
	}

	/// <summary>
	/// Disables the join button and flattens it to zero height for one second, then restores it, so
	/// it cannot be pressed twice in that time.
	/// </summary>
	private IEnumerator DelayButton()
	{
		this.btnJoinGame.enabled = false;
		this.btnJoinGame.transform.localScale = new Vector2(this.btnJoinGame.transform.localScale.x, 0f);
		yield return new WaitForSeconds(1f);
		this.btnJoinGame.enabled = true;
		this.btnJoinGame.transform.localScale = new Vector2(this.btnJoinGame.transform.localScale.x, 1f);
		yield break;
	}

	public void DisableAllPanel()
	{
		this.panelLogin.gameObject.SetActive(false);
		this.panelForgotPass.gameObject.SetActive(false);
		this.panelRigister.gameObject.SetActive(false);
		this.panelSelectServer.gameObject.SetActive(false);
	}

	public void BackToMain()
	{
		DOTweenModuleUI.DOShakeAnchorPos(this.Buttons.GetComponent<RectTransform>(), 0.5f, new Vector3(0f, 50f));
	}

	/// <summary>
	/// A non-zero "UidLast" means the account already has a saved character id, so the game is
	/// joined at once; zero or missing means the character-creation panel opens.
	/// </summary>
	public void LoginServerSuccess()
	{
		if (PlayerPrefs.GetInt("UidLast") != 0)
		{
			NetworkController.Instance.JoinGameResquest();
			return;
		}
		this.panelLogin.gameObject.SetActive(false);
		this.panelSelectServer.gameObject.SetActive(false);
		this.panelCreateCharacter.gameObject.SetActive(true);
	}

	public void LoginSuccessNotChar()
	{
		this.panelLogin.gameObject.SetActive(false);
		this.panelRigister.gameObject.SetActive(false);
		this.panelSelectServer.gameObject.SetActive(false);
		this.panelCreateCharacter.gameObject.SetActive(true);
	}

	public void ClearCache()
	{
		base.StartCoroutine(this.WaitClearCache());
	}

	/// <summary>
	/// Shows only the login panel when it and the server list are both shown or both hidden, then
	/// deletes every saved login key, including the hashed last server, and resets the server
	/// button to its unchosen state.
	/// </summary>
	private IEnumerator WaitClearCache()
	{
		if (this.txtLogin.gameObject.activeInHierarchy)
		{
			this.txtLogin.gameObject.SetActive(false);
		}
		if (this.panelLogin.gameObject.activeInHierarchy == this.panelSelectServer.gameObject.activeInHierarchy)
		{
			this.panelLogin.gameObject.SetActive(true);
			this.panelSelectServer.gameObject.SetActive(false);
		}
		this.StopAutoLogin();
		PlayerPrefs.DeleteKey("account_id");
		PlayerPrefs.DeleteKey(this.GetMd5Hash("pass"));
		PlayerPrefs.DeleteKey(this.GetMd5Hash("IdUserName"));
		PlayerPrefs.DeleteKey("lastJoinServer");
		PlayerPrefs.DeleteKey(this.GetMd5Hash("lastServer"));
		this.btnJoinGame.gameObject.SetActive(false);
		this.checkSellectSever = false;
		this.SetServerName(null);
		yield return null;
		// Set one frame after the keys are deleted; Start reads this value to choose between
		// sending the saved id and AutoLogin.
		this.dataRequire = "changeAccount";
	}

	/// <summary>
	/// Keeps the account that logged in through the server list, and its server, for the next
	/// start, which logs in with them by itself (Start, AutoLogin).
	/// </summary>
	public void SaveAccount()
	{
		if (this._serverInfo == null)
		{
			return;
		}
		// The game server sends no account id: the client's own (NetworkController.AccountId) is kept.
		PlayerPrefs.SetInt("account_id", NetworkController.AccountId);
		PlayerPrefs.SetString(this.GetMD5UserName(), this.panelLogin.userName);
		PlayerPrefs.SetString(this.GetPasswordMD5(), this.panelLogin.password);
		PlayerPrefs.SetString(this.GetMd5Hash("lastServer"), global::Newtonsoft.Json.JsonConvert.SerializeObject(this._serverInfo));
	}

	public void AutoLoginFail()
	{
	}

	public void ActiveCreateCharacterPanel()
	{
		this.DisableAllPanel();
		this.panelCreateCharacter.gameObject.SetActive(true);
	}

	public void ActiveLoginPanel()
	{
		this.DisableAllPanel();
		this.panelLogin.gameObject.SetActive(true);
	}

	public void ActiveForgotPassPanel()
	{
		this.DisableAllPanel();
		this.panelForgotPass.gameObject.SetActive(true);
	}

	public void ActiveRegisterPanel()
	{
		this.DisableAllPanel();
		this.panelRigister.gameObject.SetActive(true);
	}

	public void ActiveServerPanel()
	{
		Debug.LogError("ActiveServerPanel");
		this.DisableAllPanel();
		this.panelSelectServer.gameObject.SetActive(true);
		this.panelSelectServer.ActiveGroup();
	}

	/// <summary>
	/// Toggles the change-account panel; the forgot-password panel's layout group is turned off
	/// while the change-account panel is open and back on when it closes.
	/// </summary>
	public void ActiveChangeAccount()
	{
		if (this.panelChangeAccount.gameObject.activeInHierarchy)
		{
			this.panelChangeAccount.SetActive(false);
			this.panelForgotPass.EnableLayoutGroup();
			return;
		}
		this.panelChangeAccount.SetActive(true);
		this.panelForgotPass.DisableLayoutGroup();
	}

	public Login GetPanelLogin()
	{
		return this.panelLogin;
	}

	/// <summary>
	/// Points the login scene's buttons at their panels.
	/// </summary>
	private void SetButtons()
	{
		this.btnLogin.onClick.AddListener(new UnityEngine.Events.UnityAction(this.ActiveLoginPanel));
		this.btnServer.onClick.AddListener(new UnityEngine.Events.UnityAction(this.ActiveServerPanel));
		this.btnClearCache.onClick.AddListener(new UnityEngine.Events.UnityAction(this.ClearCache));
		this.btnForgotPass.onClick.AddListener(new UnityEngine.Events.UnityAction(this.ActiveForgotPassPanel));
		this.btnRegister.onClick.AddListener(new UnityEngine.Events.UnityAction(this.ActiveRegisterPanel));
		this.btnChangeAccount.onClick.AddListener(new UnityEngine.Events.UnityAction(this.ActiveChangeAccount));
		this.btnHoTro.onClick.AddListener(delegate
		{
			Application.OpenURL(this.linkHoTro);
		});
	}

	public void ActiveSelectLogin()
	{
		this.selectLogin.gameObject.SetActive(true);
	}

	[Header("Panels")]
	[SerializeField]
	private Login panelLogin;

	[SerializeField]
	private Rigister panelRigister;

	[SerializeField]
	private PanelSelectServer panelSelectServer;

	[SerializeField]
	private CreateCharacterController panelCreateCharacter;

	[SerializeField]
	private ForgotPass panelForgotPass;

	[SerializeField]
	private SelectLogin selectLogin;

	[SerializeField]
	private GameObject panelChangeAccount;

	[Header("Buttons")]
	[SerializeField]
	private Button btnJoinGame;

	[SerializeField]
	private Button btnLogin;

	[SerializeField]
	private Button btnServer;

	[SerializeField]
	private Button btnClearCache;

	[SerializeField]
	private Button btnForgotPass;

	[SerializeField]
	private Button btnRegister;

	[SerializeField]
	private Button btnChangeAccount;

	public Button btnHoTro;

	public string linkHoTro;

	public GameObject Buttons;

	[SerializeField]
	private Text txtServer;

	[SerializeField]
	private GameObject txtAutoLogin;

	public Text txtLogin;

	/// <summary>
	/// Null until Start restores it from JSON or SellectServer sets it; while null, SaveAccount
	/// writes nothing.
	/// </summary>
	private ServerInfo _serverInfo;

	/// <summary>
	/// True once a server is known, from Start's restore or from SellectServer; JoinGame opens the
	/// server list while it is false.
	/// </summary>
	private bool checkSellectSever;

	private string dataRequire;

	private string dataUserName;
}
