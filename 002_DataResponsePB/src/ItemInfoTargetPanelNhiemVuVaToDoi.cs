/*
 * Holds the name and level labels, icon, HP bar image and flag object of one party entry.
 * UpdateInfoToDOi receives a PartyInfoCharacter and a character type for it.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ItemInfoTargetPanelNhiemVuVaToDoi : MonoBehaviour
{
	private bool IsInit;

	[SerializeField]
	private TextMeshProUGUI ToDoiName;

	[SerializeField]
	private TextMeshProUGUI ToDoiLevel;

	[SerializeField]
	private Image ToDoiIcon;

	[SerializeField]
	private Image ToDoiHpBar;

	[SerializeField]
	private GameObject FlagObj;

	public void UpdateInfoToDOi(PartyInfoCharacter partyInfo, int typecharacter)
	{
	}

	public void Dispose()
	{
	}

	private void SetColortext(bool IsMe)
	{
	}
}
