/*
 * A popup for an NPC chat panel that holds Inspector-assigned references to a Spine skeleton, name
 * and chat text, action buttons and two grouped sets of quest controls, plus private state for the
 * current chat and NPC. Its lifecycle only stores the UiManager in Init and toggles the GameObject
 * in Show and Close. DoiQuaSuKien and ListItemRequire are plain data holders with public fields
 * and parameterless constructors.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PopupNpcChat1 : PopupBase
{
	private int currentChatCount;
	private NpcChatDataJson currentChatDataJson;

	[SerializeField]
	protected Spine.Unity.SkeletonAnimation _spine;

	[SerializeField]
	private Image _imageNpc;

	[SerializeField]
	private TMPro.TextMeshProUGUI txtNpcName;

	[SerializeField]
	private TMPro.TextMeshProUGUI txtNpcChat;

	[SerializeField]
	private Button btnChangeChat;

	[SerializeField]
	private Button[] BtnActions;

	[SerializeField]
	private Button _btnDongNhiemVuDaily;

	[Header("NhiemVu")]
	[SerializeField]
	private GameObject _chatNhiemVu;

	[SerializeField]
	private TMPro.TextMeshProUGUI _txtNpcChatNhiemVu;

	[SerializeField]
	private Button _btnChapNhanNhiemVu;

	[SerializeField]
	private GameObject _nhanNv;

	[SerializeField]
	private GameObject _traNv;

	[Header("NhiemVuDaily")]
	[SerializeField]
	private GameObject _chatNhiemVuDaily;

	[SerializeField]
	private Button _btnNhanNhiemVuDaily;

	[SerializeField]
	private Button _btnTraNhiemVuDaily;

	[SerializeField]
	private Button _btnHuyNhiemVuDaily;

	[SerializeField]
	private Button _btnDiLamNhiemVuDaily;

	[Header("Button tất cả nhiệm vụ")]
	[SerializeField]
	private GameObject _btnListAllMission;

	[SerializeField]
	private Sprite _DefaultIcon;

	[SerializeField]
	private Sprite[] _sprites;

	private List<DoiQuaSuKien> doiQuaSuKiensJson;

	private int _idTargetCurrent;

	private int _idQuaCurrent;

	private string defaultChat;

	private bool npcHaveQuest;
	private bool haveNpcTalkChat;
	private string npcTalkChat;

	private bool isMatchNpc;

	private int idNpcCurrent;

	/// <summary>
	/// Init is the only place here that assigns uiManager, so it must run before anything relies on
	/// that reference.
	/// </summary>
	public override void Init(UiManager _uiManager) { uiManager = _uiManager; }
	/// <summary>
	/// Show and Close only toggle the GameObject, so the private fields keep their values from one
	/// opening to the next.
	/// </summary>
	public override void Show() { gameObject.SetActive(true); }
	public override void Close() { gameObject.SetActive(false); }
	public override void Dispose() { }
}

public class DoiQuaSuKien
{
	public int id;
	public int targetItem;
	public string tien;
	public ListItemRequire[] listItemRequire;

	public DoiQuaSuKien() { }
}

public class ListItemRequire
{
	public int id;
	public int infoId;
	public int number;

	public ListItemRequire() { }
}
