using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Compact list entry for a player; every reference below is assigned on the prefab in the
/// Inspector.
/// </summary>
public class ItemUIInfoSmall : MonoBehaviour
{
	/// <summary>
	/// Private but serialized, so the prefab can assign it while other scripts cannot reach the
	/// button.
	/// </summary>
	[SerializeField]
	private Button btnClick;

	public Image avatar;

	public TextMeshProUGUI txtName;

	public TextMeshProUGUI txtGiaToc;

	public TextMeshProUGUI txtLevel;

	public GameObject onlineStatus;

	public GameObject flag;

	private long id;

	public void Setup(string name, string guildName, int level, bool online)
	{
		txtName.text = name;
		txtGiaToc.text = guildName;
		txtLevel.text = "" + level;
		onlineStatus.SetActive(online);
	}

	/// <summary>
	/// An id of -1 with empty texts blanks the entry (UiToDoi's empty slots).
	/// </summary>
	public void Setup(long idChar, string name, string guildName, int level, bool online)
	{
		id = idChar;
		Setup(name, guildName, level, online);
	}

	/// <summary>
	/// A party member: its texts, avatar and id.
	/// </summary>
	public void Setup(UnityEngine.Events.UnityAction unityAction1, PartyInfoCharacter playerProperties)
	{
		Setup(unityAction1, playerProperties.PlayerName, playerProperties.GuildName, playerProperties.PlayerLevel, playerProperties.PlayerIsOnline);
		id = playerProperties.PlayerId;
		GlobalValue.SetAvatarSprite(playerProperties.Avatar, avatar);
	}

	/// <summary>
	/// The click runs the action given (none when it is null).
	/// </summary>
	public void Setup(UnityEngine.Events.UnityAction unityAction1, string name, string guildName, int level, bool online)
	{
		Setup(name, guildName, level, online);
		btnClick.onClick.RemoveAllListeners();
		if (unityAction1 != null)
			btnClick.onClick.AddListener(unityAction1);
	}
}
