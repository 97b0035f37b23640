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
	}

	public void Setup(long idChar, string name, string guildName, int level, bool online)
	{
	}

	public void Setup(UnityEngine.Events.UnityAction unityAction1, PartyInfoCharacter playerProperties)
	{
	}

	public void Setup(UnityEngine.Events.UnityAction unityAction1, string name, string guildName, int level, bool online)
	{
	}
}
