using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Party list row with member count and a join request button.
/// </summary>
public class ItemToDoi : MonoBehaviour
{
	[SerializeField]
	private TextMeshProUGUI txtName;

	[SerializeField]
	private TextMeshProUGUI MemberValue;

	[SerializeField]
	private TextMeshProUGUI txtXinVao;

	[SerializeField]
	private Button btnReqJoin;

	/// <summary>
	/// Upper bound shown in the member count.
	/// </summary>
	private int _maxMember;

	/// <summary>
	/// Party id sent with the join request.
	/// </summary>
	private long idToDoi;

	private void Start()
	{
		btnReqJoin.onClick.AddListener(OnclickReqJoin);
	}

	/// <summary>
	/// Asks to join this row's party (PLAYER_XIN_JOIN_TO_DOI with its id).
	/// </summary>
	private void OnclickReqJoin()
	{
		NetworkManager.Instance.SendOut(new DataResponsePB.PBLong { Value = idToDoi }, NetworkManager.GameServerTarget, CMDClient.PLAYER_XIN_JOIN_TO_DOI);
	}

	/// <summary>
	/// Shows another party in this row: its master's name; its id is kept for the join request.
	/// </summary>
	public void Setup(DataResponsePB.ToDoiShortPB toDoiShortPB)
	{
		idToDoi = toDoiShortPB.Id;
		txtName.text = toDoiShortPB.nameMaster;
	}

	// Member-slot use in UiToDoi: frameInfo is the empty-slot frame, txtBlockInfo the blocked label.
	public TextMeshProUGUI txtBlockInfo;

	public GameObject frameInfo;

	public void Show()
	{
		gameObject.SetActive(true);
	}

	/// <summary>
	/// Shows a party member (by name) in this slot.
	/// </summary>
	public void SetData(string playerName)
	{
		frameInfo.SetActive(false);
		txtName.text = playerName;
	}

	public void Dispose()
	{
		btnReqJoin.onClick.RemoveAllListeners();
	}
}
