using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds only serialized references and settings for the sign-up screen; this class defines no
/// methods, so any behaviour tied to these fields lives elsewhere.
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
